using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WinSoftware
{
    /// <summary>
    /// Program name, version and copyright.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            // A non-null GlobalOptions.ProjectVersion takes precedence; otherwise the executing
            // assembly's own version is shown.
            System.Version version = Tordalio.GlobalOptions.ProjectVersion ?? assembly.GetName().Version;

            Text = "About TORDALIO";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);

            Label info = new Label
            {
                Location = new Point(16, 16),
                Size = new Size(330, 80),
                Text = "TORDALIO Software\nCompressor selection\n\nVersion " + version + (copyright != null ? "\n" + copyright.Copyright : "")
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 110) };
            Controls.Add(info);
            Controls.Add(ok);
            // Enter and Escape both press the OK button, so either one closes the dialog with
            // DialogResult.OK.
            AcceptButton = CancelButton = ok;
        }
    }
}

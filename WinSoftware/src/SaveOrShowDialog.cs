using System.Drawing;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// Asks whether an exported file is opened, saved, or saved and opened.
    /// </summary>
    public class SaveOrShowDialog : Form
    {
        /// <summary>
        /// Open is preselected. The three buttons share one container, so checking one unchecks the
        /// others.
        /// </summary>
        private readonly RadioButton radioOpen = new RadioButton { AutoSize = true, Checked = true };
        private readonly RadioButton radioSave = new RadioButton { AutoSize = true };
        private readonly RadioButton radioSaveOpen = new RadioButton { AutoSize = true };

        /// <summary>The file is written to a place the user chooses.</summary>
        public bool SaveFile
        {
            // Both save choices count here. Save-and-open makes SaveFile and OpenFile both true.
            get { return radioSave.Checked || radioSaveOpen.Checked; }
        }

        /// <summary>The file is opened with its program after writing.</summary>
        public bool OpenFile
        {
            get { return radioOpen.Checked || radioSaveOpen.Checked; }
        }

        public SaveOrShowDialog(UserData user)
        {
            Text = user.GetToken("WIN_SaveOrShow", "Export");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The fixed client size fits the positions below, so the dialog cannot be resized.
            ClientSize = new Size(300, 140);

            radioOpen.Text = user.GetToken("WIN_OpenFile", "Open file");
            radioSave.Text = user.GetToken("WIN_SaveFile", "Save file");
            radioSaveOpen.Text = user.GetToken("WIN_SaveAndOpenFile", "Save and open file");
            radioOpen.Location = new Point(16, 12);
            radioSave.Location = new Point(16, 38);
            radioSaveOpen.Location = new Point(16, 64);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(124, 104) };
            Button cancel = new Button { Text = user.GetToken("WIN_Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(210, 104) };
            Controls.AddRange(new Control[] { radioOpen, radioSave, radioSaveOpen, ok, cancel });
            // Enter and Esc close the dialog with the DialogResult of these buttons.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

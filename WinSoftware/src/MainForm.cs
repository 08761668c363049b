using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// Main window: opens a project window for the default module at the start,
    /// and a new project window for each module chosen from its list. Closing it ends the program.
    /// </summary>
    public class MainForm : Form
    {
        private readonly FlowLayoutPanel modules = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };

        /// <summary>The one main window of the program.</summary>
        public static MainForm Main { get; private set; }

        public MainForm()
        {
            Main = this;
            Text = "TORDALIO";
            ClientSize = new Size(280, 420);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Controls.Add(modules);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // This manager only lists the modules and names the default module; each project
            // window gets its own manager.
            CalculationManager calcMan = new CalculationManager(Program.MyUser);
            calcMan.Reset();   // default module
            foreach (KeyValuePair<enModulID, string> m in calcMan.CurrentCalculation.GetListOfCalcModules())
            {
                // TORNEVAN is listed only when the user has it enabled.
                if (Program.MyUser.EnableTORNEVAN || m.Key != enModulID.TORNEVAN)
                {
                    // The click handler captures this local copy, so each button opens its own
                    // module.
                    enModulID module = m.Key;
                    Button button = new Button { Text = m.Value, Width = 250, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
                    button.Click += (s, a) => OpenNewProject(module);
                    modules.Controls.Add(button);
                }
            }

            OpenNewProject(calcMan.CurrentCalculation.InheritedModule);    // as the others: the module's defaults in the user's units
        }

        /// <summary>Opens a new project window with a calculation of the given module.</summary>
        public ProjectForm OpenNewProject(enModulID module)
        {
            // A new manager for every window, so each project window has its own calculation.
            CalculationManager calcMan = new CalculationManager(Program.MyUser);
            calcMan.SetCurrentModule(module, true);     // reset: the rows get the module's defaults
            return OpenProject(calcMan);
        }

        private ProjectForm OpenProject(CalculationManager calcMan)
        {
            ProjectForm form = new ProjectForm(calcMan);
            // Show is modeless, so several project windows can be open at once.
            form.Show();
            form.BringToFront();
            return form;
        }
    }
}

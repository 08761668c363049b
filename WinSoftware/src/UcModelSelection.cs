/*
 * Holds a drop-down list of modules, each a ComboBoxItem tagged with an enModulID, and keeps the
 * chosen id in selectedModule. Both a user's choice and the SelectedModule setter end in
 * SetModule, which raises ModuleChanged only when the id differs from the stored one. The filling
 * flag keeps the SelectedIndexChanged handler quiet while the setter or Clear changes the list, so
 * a programmatic change raises the event at most once.
 */
using System;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// Choice of the calculation module. ModuleChanged is raised when the selected module changes,
    /// by the user or by setting SelectedModule.
    /// </summary>
    public class UcModelSelection : UserControl
    {
        private readonly ComboBox comboModules = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private enModulID selectedModule;
        private bool filling;

        public event EventHandler ModuleChanged;

        public UcModelSelection()
        {
            Height = comboModules.Height + 8;
            Padding = new Padding(0, 2, 0, 6);
            Controls.Add(comboModules);
            comboModules.SelectedIndexChanged += ComboModules_SelectedIndexChanged;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The list drops down as wide as the control, at least 1 pixel.
            comboModules.DropDownWidth = Math.Max(1, Width);
        }

        public enModulID SelectedModule
        {
            get { return selectedModule; }
            set
            {
                filling = true;
                // An id that no item carries leaves the list's selection as it is, but SetModule
                // still stores it and may raise ModuleChanged.
                foreach (ComboBoxItem<enModulID> item in comboModules.Items)
                {
                    if (item.Tag == value)
                    {
                        comboModules.SelectedItem = item;
                    }
                }
                filling = false;
                SetModule(value);
            }
        }

        public void Clear()
        {
            filling = true;
            // Clearing does not reset selectedModule, so selecting the same id again after
            // refilling raises no event.
            comboModules.Items.Clear();
            filling = false;
        }

        public void AddModel(string title, enModulID module)
        {
            // Adding an item selects nothing; the owner selects through SelectedModule.
            comboModules.Items.Add(new ComboBoxItem<enModulID>(title, module));
        }

        private void ComboModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<enModulID> item = comboModules.SelectedItem as ComboBoxItem<enModulID>;
            if (!filling && item != null)
            {
                SetModule(item.Tag);
            }
        }

        private void SetModule(enModulID module)
        {
            if (module != selectedModule)
            {
                selectedModule = module;
                if (ModuleChanged != null)
                {
                    ModuleChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}

/*
 * Edits the GlobalOptions of one UserData. The constructor loads every option into a combo box,
 * text box or check box, and the OK click runs Apply, which writes all of them back and, only with
 * persist, calls Store. Store is public and static, so options can be saved without the form, and
 * it also copies them to Program.MyUser when that is a different user. Labels sit at x 16 and
 * controls at x 150 on a shared 29 pixel row grid.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// The user's options: language, unit system, country, PDF head lines, CSV separator and calculation options.
    /// OK writes them to the user's options and, when persist is set, to the registry and user.options.
    /// </summary>
    public class OptionsForm : Form
    {
        /// <summary>
        /// Same order as the three entries in comboCsvSeparator, so the selected index maps
        /// straight to the separator string.
        /// </summary>
        private static readonly string[] Separators = { ";", ",", "\t" };

        private readonly UserData user;
        private readonly bool persist;
        private readonly ComboBox comboLanguage = NewCombo(0);
        private readonly ComboBox comboUnitSystem = NewCombo(1);
        private readonly ComboBox comboCountry = NewCombo(2);
        private readonly ComboBox comboCsvSeparator = NewCombo(3);
        private readonly TextBox textHdr1 = NewText(4);
        private readonly TextBox textHdr2 = NewText(5);
        private readonly TextBox textHdr3 = NewText(6);
        /// <summary>
        /// The check boxes sit below the seventh row, which starts at y = 186.
        /// </summary>
        private readonly CheckBox checkHeatLoss = new CheckBox { AutoSize = true, Location = new Point(16, 222) };
        private readonly CheckBox checkSubcooler = new CheckBox { AutoSize = true, Location = new Point(16, 248) };

        public OptionsForm(UserData user, bool persist)
        {
            this.user = user;
            this.persist = persist;
            GlobalOptions o = user.Options;
            Text = user.GetToken("WIN_Options", "Options");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(430, 320);

            string[] labels = { user.GetToken("WIN_Language", "Language"), user.GetToken("WIN_UnitSystem", "Unit system"),
                user.GetToken("WIN_Country", "Country"), user.GetToken("WIN_CSVSeparator", "CSV separator"),
                user.GetToken("WIN_Headline", "Head line") + " 1", user.GetToken("WIN_Headline", "Head line") + " 2", user.GetToken("WIN_Headline", "Head line") + " 3" };
            for (int i = 0; i < labels.Length; i++)
            {
                // Each label sits 3 pixels lower than the control on its row; for example, row 1
                // is at 44 beside the combo at 41.
                Controls.Add(new Label { AutoSize = true, Location = new Point(16, 15 + i * 29), Text = labels[i] });
            }

            foreach (KeyValuePair<string, string> l in o.GetLanguageList(o.Lang))
            {
                comboLanguage.Items.Add(new ComboBoxItem<string>(l.Value, l.Key));
            }
            // FindItem returns null when no entry has the current tag, which leaves the box
            // without a selection; Apply then keeps the old language. The country box at 678 works
            // the same way.
            comboLanguage.SelectedItem = FindItem(comboLanguage, o.Lang.ToString());
            comboUnitSystem.Items.Add(new ComboBoxItem<enUnitSystem>(user.GetToken("WIN_UnitSI", "SI (metric)"), enUnitSystem.SI));
            comboUnitSystem.Items.Add(new ComboBoxItem<enUnitSystem>(user.GetToken("WIN_UnitIP", "IP (imperial)"), enUnitSystem.IP));
            // Any unit system other than IP shows as SI.
            comboUnitSystem.SelectedIndex = o.UnitSystem == enUnitSystem.IP ? 1 : 0;
            foreach (CountryList.CountryData c in o.GetCountryList(o.Lang).Data)
            {
                comboCountry.Items.Add(new ComboBoxItem<string>(c.Name, c.Code));
            }
            comboCountry.SelectedItem = FindItem(comboCountry, o.CountryCode);
            comboCsvSeparator.Items.AddRange(new object[] { "; (semicolon)", ", (comma)", "Tab" });
            // IndexOf gives -1 for an unknown separator, and Math.Max turns that into the
            // semicolon, which OK then stores.
            comboCsvSeparator.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(Separators, o.CSVSeparator));
            textHdr1.Text = o.OutputHeadLine1;
            textHdr2.Text = o.OutputHeadLine2;
            textHdr3.Text = o.OutputHeadLine3;
            checkHeatLoss.Text = user.GetToken("WIN_CalcWithHeatLoss", "Calculate with heat loss in the suction line");
            checkHeatLoss.Checked = o.CalcWithHeatLoss;
            checkSubcooler.Text = user.GetToken("WIN_IncludeSubcooler", "Include subcooler (water-cooled condenser)");
            checkSubcooler.Checked = o.IncludeSubcooler;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(256, 284) };
            Button cancel = new Button { Text = user.GetToken("WIN_Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(340, 284) };
            ok.Click += (s, e) => Apply();
            Controls.AddRange(new Control[] { comboLanguage, comboUnitSystem, comboCountry, comboCsvSeparator, textHdr1, textHdr2, textHdr3,
                checkHeatLoss, checkSubcooler, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Apply()
        {
            GlobalOptions o = user.Options;
            // With no selection, lang and country stay null and those two options are kept.
            ComboBoxItem<string> lang = comboLanguage.SelectedItem as ComboBoxItem<string>;
            if (lang != null)
            {
                o.Lang = Converter.Lang(lang.Tag);
            }
            // The unit system box was given a selection in the constructor, and as a drop-down
            // list it cannot be emptied by the user, so the cast always gets an item.
            o.UnitSystem = ((ComboBoxItem<enUnitSystem>)comboUnitSystem.SelectedItem).Tag;
            ComboBoxItem<string> country = comboCountry.SelectedItem as ComboBoxItem<string>;
            if (country != null)
            {
                o.CountryCode = country.Tag;
            }
            // For the same reason the index is 0 to 2, which stays within Separators.
            o.CSVSeparator = Separators[comboCsvSeparator.SelectedIndex];
            o.OutputHeadLine1 = textHdr1.Text;
            o.OutputHeadLine2 = textHdr2.Text;
            o.OutputHeadLine3 = textHdr3.Text;
            o.CalcWithHeatLoss = checkHeatLoss.Checked;
            o.IncludeSubcooler = checkSubcooler.Checked;
            // Without persist, the changes live only in this user's options in memory.
            if (persist)
            {
                Store(user);
            }
        }

        /// <summary>Writes the user's options to the registry and user.options; later windows start with them.</summary>
        public static void Store(UserData user)
        {
            // Copies each option onto a new RegistryData, then saves the user's settings.
            GlobalOptions o = user.Options;
            RegistryData registry = new RegistryData();
            registry.Language = o.Lang;
            registry.UnitSystem = o.UnitSystem;
            registry.CountryCode = o.CountryCode;
            registry.OutputHeadline1 = o.OutputHeadLine1;
            registry.OutputHeadline2 = o.OutputHeadLine2;
            registry.OutputHeadline3 = o.OutputHeadLine3;
            registry.CSVSeparator = o.CSVSeparator;
            registry.CalculateWithHeatLoss = o.CalcWithHeatLoss;
            registry.CalculateIncludeSubcooler = o.IncludeSubcooler;
            user.SaveUserSettings();
            // Skipped when Program.MyUser is null or is the user just saved; otherwise it receives
            // a copy of these options.
            if (Program.MyUser != null && Program.MyUser != user)
            {
                Program.MyUser.CopyOptions(user);
            }
        }

        /// <summary>
        /// Linear search by tag using string ==, which compares values; returns null when nothing
        /// matches. The foreach casts every item, so it suits only boxes filled with
        /// ComboBoxItem&lt;string&gt;.
        /// </summary>
        private static object FindItem(ComboBox box, string tag)
        {
            foreach (ComboBoxItem<string> item in box.Items)
            {
                if (item.Tag == tag)
                {
                    return item;
                }
            }
            return null;
        }

        private static ComboBox NewCombo(int row)
        {
            // Static so that the field initializers can call it. Row 3 gives y = 12 + 3 × 29 = 99,
            // and NewText uses the same grid.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(150, 12 + row * 29), Width = 260 };
        }

        private static TextBox NewText(int row)
        {
            return new TextBox { Location = new Point(150, 12 + row * 29), Width = 260 };
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tordalio;
using Tordalio.Accessories;

namespace WinSoftware
{
    /// <summary>
    /// Accessory mode: one page per accessory of the calculation with the accessory type chosen for each compressor.
    /// DoCalculation calculates the shown accessory and hands its result to the calculation's output (ResultChanged).
    /// </summary>
    public class UcAccList : UserControl
    {
        private readonly TabControl pages = new TabControl { Dock = DockStyle.Fill };
        private readonly Button buttonCalculate = new Button { Dock = DockStyle.Bottom, Height = 28 };
        /// <summary>
        /// Null until Init; DoCalculation does nothing before that.
        /// </summary>
        private CalculationBase calculation;

        /// <summary>An accessory was calculated: the result of its first compressor (null if it has none).</summary>
        public event EventHandler<AccessoryCompressor> ResultChanged;

        public UcAccList()
        {
            Controls.Add(pages);
            Controls.Add(buttonCalculate);
            buttonCalculate.Click += (s, e) => DoCalculation();
        }

        public void Init(CalculationBase calc)
        {
            calculation = calc;
            buttonCalculate.Text = calc.User.GetToken("WIN_Calculate", "Calculate");
            pages.TabPages.Clear();
            foreach (AccessoryBase acc in calc.Accessories)
            {
                // Hidden accessories get no page, so they cannot be calculated from here.
                if (!acc.IsVisible)
                {
                    continue;
                }
                // The compressor list is refreshed before the page builds one combo per compressor
                // from it.
                acc.UpdateCompressorList();
                // The accessory is kept in the page's Tag, where DoCalculation reads it back.
                TabPage page = new TabPage { Tag = acc, AutoScroll = true };
                FillPage(page, acc);
                pages.TabPages.Add(page);
            }
        }

        /// <summary>
        /// The page of an accessory: the options its class offers (oil cooler type and temperature, oil separator design,
        /// inverter enclosure class), then a type combo per compressor.
        /// </summary>
        private void FillPage(TabPage page, AccessoryBase acc)
        {
            page.Controls.Clear();
            page.Text = string.IsNullOrEmpty(acc.AccessoryType) ? acc.MainTitle : acc.AccessoryType;
            int y = 8;
            OilCooler cooler = acc as OilCooler;
            if (cooler != null)
            {
                // the type changes the page's title, its temperature and the types offered: the page is built anew
                AddOptions(page, ref y, "", cooler.Types, type => { cooler.SetType(type); BeginInvoke((Action)(() => FillPage(page, acc))); });
                page.Controls.Add(new Label { Text = cooler.OptionText, Location = new Point(8, y + 3), Width = 180, AutoEllipsis = true });
                TextBox temperature = new TextBox { Text = cooler.Option.ToString(), Location = new Point(192, y), Width = 80 };
                // Text that does not parse leaves the previous temperature unchanged.
                temperature.TextChanged += (s, e) => { double value; if (double.TryParse(temperature.Text, out value)) cooler.Option = value; };
                page.Controls.Add(temperature);
                page.Controls.Add(new Label { Text = cooler.UnitText, Location = new Point(276, y + 3), AutoSize = true });
                y += 30;
            }
            OilSeparator separator = acc as OilSeparator;
            if (separator != null)
            {
                AddOptions(page, ref y, "", separator.GetDesigns(), design => separator.Design = design);
            }
            ExtFrequInverter inverter = acc as ExtFrequInverter;
            if (inverter != null)
            {
                AddOptions(page, ref y, inverter.OptionText, inverter.GetOptions(), option => inverter.Option = option);
            }
            foreach (AccessoryCompressor compr in acc.Compressors)
            {
                page.Controls.Add(new Label { Text = compr.CompressorName, Location = new Point(8, y + 3), Width = 180, AutoEllipsis = true });
                ComboBox types = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(192, y), Width = 220, Tag = compr };
                foreach (KeyValuePair<string, string> type in compr.AccessoryTypes)
                {
                    types.Items.Add(new ComboBoxItem<string>(type.Value, type.Key));
                }
                // A stored index beyond the list leaves the combo without a selection until the
                // user picks one.
                if (compr.SelectedAccessory < types.Items.Count)
                {
                    types.SelectedIndex = compr.SelectedAccessory;
                }
                // The compressor is read from the combo's Tag, not from the loop variable.
                types.SelectedIndexChanged += (s, e) => ((AccessoryCompressor)((ComboBox)s).Tag).SelectedAccessory = ((ComboBox)s).SelectedIndex;
                page.Controls.Add(types);
                y += 30;
            }
        }

        /// <summary>An option list of the accessory as a combo (with its label, if it has one) in the style of the type combos.</summary>
        private static void AddOptions<T>(TabPage page, ref int y, string text, List<AccessoryOption<T>> options, Action<T> select)
        {
            if (text != "")
            {
                page.Controls.Add(new Label { Text = text, Location = new Point(8, y + 3), Width = 180, AutoEllipsis = true });
            }
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(192, y), Width = 220 };
            foreach (AccessoryOption<T> option in options)
            {
                box.Items.Add(option);
                // If several options are marked Selected, the last one wins. If none is marked,
                // nothing is selected and select is not called until the user picks one.
                if (option.Selected)
                {
                    box.SelectedItem = option;
                }
            }
            box.SelectedIndexChanged += (s, e) => select(((AccessoryOption<T>)box.SelectedItem).Value);
            page.Controls.Add(box);
            y += 30;
        }

        /// <summary>
        /// Calculates the accessory of the shown page and makes its result the calculation's output.
        /// </summary>
        public void DoCalculation()
        {
            // Nothing happens before Init or when no visible accessory gave a page.
            AccessoryBase acc = pages.SelectedTab == null ? null : pages.SelectedTab.Tag as AccessoryBase;
            if (calculation == null || acc == null)
            {
                return;
            }
            // The finally block restores the cursor even if Calculate throws. ResultChanged is
            // then not raised.
            Cursor = Cursors.WaitCursor;
            try
            {
                acc.Calculate();
                // This must be set before UpdateAccResult, which takes the result of the viewed
                // accessory.
                calculation.LastViewedAccResult = acc.Type;
                calculation.UpdateAccResult();   // takes the viewed accessory's result into the output
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (ResultChanged != null)
            {
                // Passes null when the accessory has no compressor.
                ResultChanged(this, acc.Compressors.Count > 0 ? acc.Compressors[0] : null);
            }
        }
    }
}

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
                if (!acc.IsVisible)
                {
                    continue;
                }
                acc.UpdateCompressorList();
                TabPage page = new TabPage(string.IsNullOrEmpty(acc.AccessoryType) ? acc.MainTitle : acc.AccessoryType) { Tag = acc, AutoScroll = true };
                int y = 8;
                foreach (AccessoryCompressor compr in acc.Compressors)
                {
                    page.Controls.Add(new Label { Text = compr.CompressorName, Location = new Point(8, y + 3), Width = 180, AutoEllipsis = true });
                    ComboBox types = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(192, y), Width = 220, Tag = compr };
                    foreach (KeyValuePair<string, string> type in compr.AccessoryTypes)
                    {
                        types.Items.Add(new ComboBoxItem<string>(type.Value, type.Key));
                    }
                    if (compr.SelectedAccessory < types.Items.Count)
                    {
                        types.SelectedIndex = compr.SelectedAccessory;
                    }
                    types.SelectedIndexChanged += (s, e) => ((AccessoryCompressor)((ComboBox)s).Tag).SelectedAccessory = ((ComboBox)s).SelectedIndex;
                    page.Controls.Add(types);
                    y += 30;
                }
                pages.TabPages.Add(page);
            }
        }

        /// <summary>
        /// Calculates the accessory of the shown page and makes its result the calculation's output.
        /// </summary>
        public void DoCalculation()
        {
            AccessoryBase acc = pages.SelectedTab == null ? null : pages.SelectedTab.Tag as AccessoryBase;
            if (calculation == null || acc == null)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                acc.Calculate();
                calculation.LastViewedAccResult = acc.Type;
                calculation.UpdateAccResult();   // takes the viewed accessory's result into the output
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (ResultChanged != null)
            {
                ResultChanged(this, acc.Compressors.Count > 0 ? acc.Compressors[0] : null);
            }
        }
    }
}

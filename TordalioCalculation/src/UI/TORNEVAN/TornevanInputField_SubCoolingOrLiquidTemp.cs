/*
 * Edit row for the subcooling value, stored in Calculation.Input.TempLiquid. It follows the
 * single-number pattern: label, number and unit as fields 0 to 2, limits and value from
 * Calculation.GetTempLiquidEdit, and a write-back only on change.
 */
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_SubCoolingOrLiquidTemp : UiInputField
    {
        #region public properties
        public double Temp
        {
            get { return Calculation.Input.TempLiquid; }
            set
            {
                Calculation.Input.TempLiquid = value;
            }
        }
        #endregion

        public TornevanInputField_SubCoolingOrLiquidTemp(UILogicBase uilogic) :

            base(uilogic)
        {
            // The initial unit K and the range of 0 to infinity hold until the first successful
            // update, which replaces them with er.Unit and er.Min/er.Max.
            InputElement element = new InputElement(48, InputElementType.LabelEditLabel, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Subcooling", true, true),
                new InputNumber(Calculation.Options, Temp, true, 0, double.PositiveInfinity),
                new InputLabel(Calculation.Options, "K", false, true)
            );
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {
            EditResult er = Calculation.GetTempLiquidEdit(reset == UIResetMode.Reset);

            // A non-zero ErrorCode leaves the field unchanged, with its earlier limits, value and
            // enabled state.
            if (er.ErrorCode == 0)
            {
                InputNumber input = (InputNumber)MyElement.Fields[1];
                input.Minimum = er.Min;
                input.Maximum = er.Max;
                input.AutoText = er.Text;
                MyElement.SetField(1, er.Value);
                MyElement.SetField(2, er.Unit);
                MyElement.EnableFields(true, er.Enabled, true);
            }

        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                double t = (double)e.value;
                // Exact double comparison: only a different value reaches TempLiquid and the base
                // handler.
                if (t != Temp)
                {
                    Temp = t;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

/*
 * Edit row for the oil cooler's coolant inlet temperature, read from and written directly to
 * Calculation.Input. The constructor lays out a label, a number box and a unit label as fields 0,
 * 1 and 2. LocalUpdate asks Calculation for the limits, value, unit and enabled state, and
 * LocalChangeEvent stores a new number before passing the event on.
 */
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    internal class TornevanInputField_OilCoolerCoolantInletTemp : UiInputField
    {
        #region public properties
        public double Temp
        {
            get { return Calculation.Input.TornevanOilCoolerCoolantInletTemp; 
    }
            set
            {
                Calculation.Input.TornevanOilCoolerCoolantInletTemp = value;
            }
        }
        #endregion

        public TornevanInputField_OilCoolerCoolantInletTemp(UILogicBase uilogic) :

            base(uilogic)
        {
            // The starting range of 0 to infinity and the °C unit last only until LocalUpdate
            // replaces them with values from Calculation.
            InputElement element = new InputElement(48, InputElementType.LabelEditLabel, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Oil_Cooler_Coolant_In", true, true),
                new InputNumber(Calculation.Options, Temp, true, 0, double.PositiveInfinity),
                new InputLabel(Calculation.Options, "°C", false, true)
            );
            SetInputElement(element);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            EditResult er = Calculation.GetTornevanCoolantInletTemp(reset == UIResetMode.Reset);

            // A non-zero ErrorCode leaves the field as it was, keeping its previous limits and
            // value.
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
                // Exact comparison: only a different value is stored and passed on, so re-entering
                // the same number triggers nothing.
                if (t != Temp)
                {
                    Temp = t;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

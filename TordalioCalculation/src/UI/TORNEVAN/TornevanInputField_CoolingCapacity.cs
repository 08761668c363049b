/*
 * Provides numeric entry for the required cooling capacity, bound to Calculation.Input.Capacity,
 * with a label before it and a unit label after it. GetCapacityEdit supplies the limits, value,
 * auto text, unit and whether the entry is enabled.
 */
using BelraNex;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_CoolingCapacity : UiInputField
    {
        public double CoolingCapacity { get { return Calculation.Input.Capacity; } set { Calculation.Input.Capacity = value; } }

        public TornevanInputField_CoolingCapacity(UILogicBase uilogic) : base(uilogic)
        {
            // The number field starts with the stored capacity and a range of 0 to positive
            // infinity, until LocalUpdate applies the calculation's limits.
            InputElement myInputElement = new InputElement(InputId.CAPACITY, InputElementType.LabelEditLabel,

                // Label
                true,   

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Q_Demand", true, true),
                new InputNumber(Calculation.Options, Calculation.Input.Capacity, Calculation.Input.Flags_PreselCapa, 0, double.PositiveInfinity),
                new InputLabel(Calculation.Options, "", false, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var res = Calculation.GetCapacityEdit(reset == UIResetMode.Reset);
            // On a nonzero error code nothing is changed and nothing is logged, so the field keeps
            // its previous limits, value and unit.
            if (res.ErrorCode == 0)
            {
                var inp = MyElement.Fields[1] as InputNumber;
                inp.Minimum = res.Min;
                inp.Maximum = res.Max;
                inp.AutoText = res.Text;
                MyElement.SetField(1, res.Value);
                MyElement.SetField(2, res.Unit);
                // Only the number field's enabled state varies; both labels stay enabled.
                MyElement.EnableFields(new bool[] { true, res.Enabled, true });
            }
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                double val = (double)e.value;
                // CompareHelper.IsEqual replaces ==, so values it treats as equal count as no
                // change and no notification is sent.
                if (!CompareHelper.IsEqual(val, CoolingCapacity))
                {
                    CoolingCapacity = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }

    }
}

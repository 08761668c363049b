/*
 * Provides up to three numeric inputs, one frequency per compressor, stored in elements 0 to 2 of
 * Calculation.Input.TornevanCompressorFrequency. Field 0 is the label, and field n+1 belongs to
 * compressor n. LocalUpdate pulls limits, value, text, unit and enabled state for each compressor
 * from GetTornevanCompressorFrequency and works out which columns to show. A change writes the
 * matching array element, rereads all three columns and then notifies UILogic.
 */
namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_CompressorFrequency : UiInputField
    {
        public double Frequency1 { get { return Calculation.Input.TornevanCompressorFrequency[0]; } set { Calculation.Input.TornevanCompressorFrequency[0] = value; } }
        public double Frequency2 { get { return Calculation.Input.TornevanCompressorFrequency[1]; } set { Calculation.Input.TornevanCompressorFrequency[1] = value; } }
        public double Frequency3 { get { return Calculation.Input.TornevanCompressorFrequency[2]; } set { Calculation.Input.TornevanCompressorFrequency[2] = value; } }


        public TornevanInputField_CompressorFrequency(UILogicBase uilogic) : base(uilogic)
        {
            // Each number field starts at 0 until the first LocalUpdate sets its real value and
            // limits.
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_COMPRESSOR_FREQUENCY, InputElementType.LabelSliderSlider,

                // Label
                true,

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Compressor_Freq", true, true),
                new InputNumber(Calculation.Options, 0, true),
                new InputNumber(Calculation.Options, 0, true),
                new InputNumber(Calculation.Options, 0, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // für jeden der Verdichter, wenn VSD für den Verdichter auswählbar ist dann Feld anzeigen
            bool visibleCompr1 = LocalUpdateCompressor(reset, 0);
            // All three compressors are queried every time, even if an earlier column turned out
            // hidden.
            bool visibleCompr2 = LocalUpdateCompressor(reset, 1);
            bool visibleCompr3 = LocalUpdateCompressor(reset, 2);

            // The whole row hides only when no compressor column is visible. The label is always
            // shown whenever the row is.
            MyElement.IsVisible=visibleCompr1 || visibleCompr2 || visibleCompr3;
            MyElement.ShowFields(new bool[] { true, visibleCompr1, visibleCompr2, visibleCompr3 });
        }

        private bool LocalUpdateCompressor(UIResetMode reset, int compr)
        {
            EditResult myResult = Calculation.GetTornevanCompressorFrequency(reset == UIResetMode.Reset, compr);
            // Offset by one because field 0 is the label.
            InputNumber inn = (InputNumber)MyElement.Fields[compr + 1];
            inn.SetLimits(myResult.Min, myResult.Max);
            inn.Value = myResult.Value;
            inn.AutoText = myResult.Text;
            inn.Unit = myResult.Unit;
            inn.Enabled = myResult.Enabled;

            // Without the preselection flag, a column shows exactly when the calculation enables
            // it. With the flag, columns 0 and 1 always show and column 2 shows unless the count
            // is 2. For example, count 3 gives columns 0, 1 and 2, while count 2 gives only 0 and
            // 1.
            if (!Calculation.Input.Flags_PreselCapa)
                return inn.Enabled;
            else
                return (compr < 2) || (Calculation.Input.TornevanCompressorCount != 2);
        }


        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            // The three branches differ only in field index and array element. Comparison uses
            // exact double equality, so any edit that changes the number counts as a change.
            if (e.fieldIndex == 1)
            {
                double val = (double)e.value;
                if (val != Frequency1)
                {
                    Frequency1 = val;
                    // Rereads all three columns from the calculation before notifying, so limits,
                    // values and enabled states match what it now reports.
                    LocalUpdate(UIResetMode.Normal);
                    base.LocalChangeEvent(sender, e);
                }
            }
            else if (e.fieldIndex == 2)
            {
                double val = (double)e.value;
                if (val != Frequency2)
                {
                    Frequency2 = val;
                    LocalUpdate(UIResetMode.Normal);
                    base.LocalChangeEvent(sender, e);
                }
            }
            else if (e.fieldIndex == 3)
            {
                double val = (double)e.value;
                if (val != Frequency3)
                {
                    Frequency3 = val;
                    LocalUpdate(UIResetMode.Normal);
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

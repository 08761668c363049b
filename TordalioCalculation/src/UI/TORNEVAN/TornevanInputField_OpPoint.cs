/*
 * One row of the operating-point table, editing either a condensing temperature (tc) or a
 * set-point temperature (t0) at a given index. The tc flag and the index are set once in the
 * constructor and route OpPoint to the matching getter and setter on Calculation.Input.
 * LocalUpdate refreshes the unit label, limits, value and enabled state, and hides the row when
 * its index lies beyond the configured number of points.
 */
using System;
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_OpPoint : UiInputField
    {
        private int mOpPointIndex;
        private bool mSelTC;
      
        public double OpPoint
        {
            get {
                return mSelTC ? Calculation.Input.GetTornevanTC(mOpPointIndex) : Calculation.Input.GetTornevanT0(mOpPointIndex);
    }
            set
            {
                if (mSelTC)
                {
                    Calculation.Input.SetTornevanTC(mOpPointIndex, value);
                }
                else
                {
                    Calculation.Input.SetTornevanT0(mOpPointIndex, value);
                }
            }
        }

        public TornevanInputField_OpPoint(UILogicBase uilogic, int opPointIndex, bool tc) :

            base(uilogic)
        {
            mSelTC = tc;
            mOpPointIndex = opPointIndex;
            // The caption is a localized token followed by one character: tc rows are lettered
            // from 'A' (65) and t0 rows numbered from '1' (49), so index 2 gives "C" for tc and
            // "3" for t0.
            String text =  DataBase.Token(tc ? "TORNEVAN_Sel_Condensing" : "TORNEVAN_Sel_SetPoint", Calculation.User.Options.Lang, null) + " ";
            if (tc)
            {
                text += ((char)(65 + opPointIndex)).ToString();
            }
            else
            {
                text += ((char)(49 + opPointIndex)).ToString();
            }

            string unit = tc ? "tc[°C]" : "t0[°C]";

            // The element id is 500 plus the index, giving one id per row. The number starts at 0
            // with a range of -100 to 200 until the first LocalUpdate, and the fourth slot is left
            // empty.
            InputElement element = new InputElement(500 + opPointIndex, InputElementType.LabelLabelEdit2, true,
                new InputLabel(Calculation.Options, text, false, true),
                new InputLabel(Calculation.Options, unit, false, true),
                new InputNumber(Calculation.Options, 0, false, -100, 200),
                null
            );
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {
            EditResult er = Calculation.GetTornevanOpPoint(reset == UIResetMode.Reset, mOpPointIndex, mSelTC);
            // The unit label is rebuilt on every update; for example, an er.Unit of °C gives
            // "tc[°C]" on a condensing row.
            string label = mSelTC ? "tc[" + er.Unit + "]" : "t0[" + er.Unit + "]";
            ((InputLabel)MyElement.Fields[1]).UpdateText(label, false);
            InputNumber input = (InputNumber)MyElement.Fields[2];
            input.Minimum = er.Min;
            input.Maximum = er.Max;
            input.Value = er.Value;
            input.AutoText = er.Text;
            // The row is visible only while its index is below the matching count: with three tc
            // points, indices 0 to 2 are shown and 3 and above are hidden.
            MyElement.IsVisible = mOpPointIndex < (mSelTC ? Calculation.Input.TornevanOpPointCountTC : Calculation.Input.TornevanOpPointCountT0);
            // Both labels stay enabled, while the number and the empty fourth slot follow
            // er.Enabled.
            MyElement.EnableFields(true, true, er.Enabled, er.Enabled);
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 2)
            {
                double t = (double)e.value;
                if (t != OpPoint)
                {
                    OpPoint = t;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }

        
    }
}

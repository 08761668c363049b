/*
 * Provides a combo box for the number of compressors, bound to
 * Calculation.Input.TornevanCompressorCount. The compressor header and the frequency field read
 * this count to decide whether the third compressor column is shown.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_CompressorCount : UiInputField
    {
        public int CompressorCount { get { return Calculation.Input.TornevanCompressorCount; } set { Calculation.Input.TornevanCompressorCount = value; } }

        public TornevanInputField_CompressorCount(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TornevanCompressorCount, InputElementType.LabelComboBox,
                // Label
                true, 
                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Num_Compressors", true, true),
                new InputComboBox(Calculation.Options, CompressorCount, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // Only UIResetMode.Reset is passed as true.
            var localResetMode = (reset == UIResetMode.Reset);
            var res = Calculation.GetTornevanCompressorCount(localResetMode);
            var items = new List<ComboBoxElement>();
            // On error the combo box receives an empty list instead of keeping old entries, and
            // the failure is logged with the module id.
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanApplications()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);

        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                // The combo value is the int that GetTornevanCompressorCount supplied as
                // item.value.
                var val = (int)e.value;
                // Only a real change is stored and reported, so UILogic hears of each new count
                // once.
                if (val != CompressorCount)
                {
                    CompressorCount = val;
                    base.LocalChangeEvent(sender, e);
                }

            }
        }



    }
}

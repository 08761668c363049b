/*
 * Combo-box row for the power supply frequency, stored as an enPowerFrequence in
 * Calculation.Input.PowerFrequence. Field 0 is the label and field 1 the combo. LocalUpdate fills
 * the combo from Calculation's frequency list, and LocalChangeEvent writes a newly chosen value
 * back and passes the event on.
 */
using System.Linq;
using System.Collections.Generic;
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    internal class TornevanInputField_PowerFrequence : UiInputField
    {
        #region public properties
        public enPowerFrequence PowerFrequence
        {
            get { return Calculation.Input.PowerFrequence; }
            set
            {
                Calculation.Input.PowerFrequence = value;
            }
        }
        #endregion

        public TornevanInputField_PowerFrequence(UILogicBase uilogic) :

            base(uilogic)
        {
            InputElement element = new InputElement(16, InputElementType.LabelComboBox, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Power_Frequency", true, true),
                new InputComboBox(Calculation.Options, PowerFrequence, true)
            );
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // The list is always requested with false, whatever reset mode the caller passes.
            GetPowerFreqListResult gr = Calculation.GetPowerFreqList(false);
            List<ComboBoxElement> result = new List<ComboBoxElement>();
            if (gr.ErrorCode == 0)
            {
                foreach (GetPowerFreqListResult.freqdata item in gr.Data)
                {
                    // Item texts are marked as not localized, and each item's type becomes the
                    // combo value that LocalChangeEvent casts back to enPowerFrequence.
                    result.Add(new ComboBoxElement(Calculation.Options, item.text, false, item.type));
                }
            }
            else
            {
                // On error the failure is logged, and the combo is then updated with an empty item
                // array.
                GlobalOptions.WriteLog("Update_Method", "Error in GetPowerFreqList()", gr.ErrorText, Calculation.Input.ModulID.ToString());
            }
            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(result.ToArray(), gr.NewItemIndex);
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                enPowerFrequence pf = (enPowerFrequence)e.value;
                // An unchanged frequency is neither stored nor passed on.
                if (pf != PowerFrequence)
                {
                    PowerFrequence = pf;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

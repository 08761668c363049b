/*
 * Combo-box row for choosing the oil separator, whose selection is stored as a string in
 * Calculation.Input.TornevanOilSeparator. Field 0 is the label and field 1 the combo. LocalUpdate
 * rebuilds the options from Calculation's list, and LocalChangeEvent stores the chosen value.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_OilSeparator : UiInputField
    {
        #region public properties
        public String OilSeparator
        {
            get { return Calculation.Input.TornevanOilSeparator; }
            set
            {
                Calculation.Input.TornevanOilSeparator = value;
            }
        }
        #endregion

        public TornevanInputField_OilSeparator(UILogicBase uilogic) :

            base(uilogic)
        {
            InputElement element = new InputElement(66, InputElementType.LabelComboBox, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Oil_Separator", true, true),
                new InputComboBox(Calculation.Options, OilSeparator, true)
            );
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // Passing reset == Reset tells Calculation whether this is a reset or a normal
            // refresh; gr.NewItemIndex then picks the item the combo selects.
            GetGenericListResult<string> gr = Calculation.GetTornevanOilSeparator(reset == UIResetMode.Reset);
            List<ComboBoxElement> result = new List<ComboBoxElement>();
            if (gr.ErrorCode == 0)
            {
                foreach (GetGenericListResult<string>.ListItem item in gr.Data)
                {
                    result.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
                }
            }
            else
            {
                // Errors are only logged, and the combo is then refilled with an empty list.
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanOilSeparator()", gr.ErrorText, Calculation.Input.ModulID.ToString());
            }

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(result.ToArray(), gr.NewItemIndex);
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                String sep = (string)e.value;
                // Strings are compared by value, so an unchanged selection is neither stored nor
                // passed on.
                if (sep != OilSeparator)
                {
                    OilSeparator = sep;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

/*
 * Combo-box row for the subcooling method, an enSubcMethod stored in
 * Calculation.Input.TornevanSubcoolingMethod. LocalUpdate rebuilds the method list from
 * Calculation, passing whether this is a reset, and selects gr.NewItemIndex. LocalChangeEvent
 * stores a new choice and passes the event on.
 */
using System.Linq;
using System.Collections.Generic;
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_SubcoolingMethod : UiInputField
    {
        public enSubcMethod SubcoolingMethod
        {
            get { return Calculation.Input.TornevanSubcoolingMethod; }
            set
            {
                Calculation.Input.TornevanSubcoolingMethod = value;
            }
        }

        public TornevanInputField_SubcoolingMethod(UILogicBase uilogic) :

            base(uilogic)
        {
            InputElement element = new InputElement(34, InputElementType.LabelComboBox, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Subcooling_Method", true, true),
                new InputComboBox(Calculation.Options, SubcoolingMethod, true)
            );
            SetInputElement(element);

        }

        public override void LocalUpdate(UIResetMode reset)
        {
            GetGenericListResult<enSubcMethod> gr = Calculation.GetTornevanSubcoolingMethod(reset == UIResetMode.Reset);
            List<ComboBoxElement> result = new List<ComboBoxElement>();
            if (gr.ErrorCode == 0)
            {
                foreach (GetGenericListResult<enSubcMethod>.ListItem item in gr.Data)
                {
                    // Each item carries its own localize flag, so translation is decided item by
                    // item.
                    result.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
                }
            }
            else
            {
                // On error the failure is logged, and the combo is updated with an empty item
                // array.
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanSubcoolingMethod()", gr.ErrorText, Calculation.Input.ModulID.ToString());
            }

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(result.ToArray(), gr.NewItemIndex);
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                enSubcMethod method = (enSubcMethod)e.value;
                // The enum is compared by value, so re-selecting the current method causes no
                // write and no propagation.
                if (method != SubcoolingMethod)
                {
                    SubcoolingMethod = method;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

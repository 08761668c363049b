/*
 * Provides a combo box for the application type, bound to Calculation.Input.TornevanApplication.
 * LocalUpdate asks GetTornevanApplications for the entries and the index to select; on error it
 * logs the failure and shows an empty list. LocalChangeEvent stores a changed pick and then lets
 * the base notify UILogic with this element's id.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_Application : UiInputField
    {
        public enTornevanApplication Application { get { return Calculation.Input.TornevanApplication; } set { Calculation.Input.TornevanApplication = value; } }


        public TornevanInputField_Application(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TornevanApplication, InputElementType.LabelComboBox,

                // Label
                true, 

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Application", true, true),
                new InputComboBox(Calculation.Options, Application, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // Only UIResetMode.Reset maps to true. Every other mode requests the list with false.
            var localResetMode = (reset == UIResetMode.Reset);
            var res = Calculation.GetTornevanApplications(localResetMode);

            var items = new List<ComboBoxElement>();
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
                // The combo value is the item.value that GetTornevanApplications supplied for the
                // chosen entry, unboxed as the application enum.
                var val = (enTornevanApplication)e.value;
                // A pick equal to the stored application is ignored, so UILogic is not notified.
                if (val != Application)
                {
                    Application = val;
                    base.LocalChangeEvent(sender, e);
                }

            }
        }



    }
}

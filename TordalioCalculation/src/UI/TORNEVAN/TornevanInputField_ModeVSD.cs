/*
 * Provides a combo box for the variable speed drive mode, bound to
 * Calculation.Input.TornevanVsdMode. It is shown only while Flags_PreselCapa is set, the opposite
 * of the compressor type field. Items come from GetTornevanVsdModeList, and a changed pick is
 * stored and then reported through the base.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_ModeVSD : UiInputField
    {
        public enTornevanVsdMode VsdMode { get { return Calculation.Input.TornevanVsdMode; } set { Calculation.Input.TornevanVsdMode = value; } }


        public TornevanInputField_ModeVSD(UILogicBase uilogic) : base(uilogic)
        {
            // The bool after the element type is the preselection flag, the same value LocalUpdate
            // assigns to IsVisible.
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_SPEED_MODE, InputElementType.LabelComboBox,

                // Label
                Calculation.Input.Flags_PreselCapa,
                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_VSD_Setting", true, true),
                new InputComboBox(Calculation.Options, VsdMode, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var localResetMode = (reset == UIResetMode.Reset);
            var res = Calculation.GetTornevanVsdModeList(localResetMode);

            var items = new List<ComboBoxElement>();
            // On error the list is emptied and the failure logged, but the visibility line below
            // still runs.
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanVsdModeList()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
            // Reassigned on every update, so a change of the preselection flag shows or hides the
            // row at the next update.
            MyElement.IsVisible = Calculation.Input.Flags_PreselCapa;
        }



        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                var val = (enTornevanVsdMode)e.value;
                // A pick equal to the stored mode is dropped, so UILogic is not notified.
                if (val != VsdMode)
                {
                    VsdMode = val;
                    base.LocalChangeEvent(sender, e);
                }

            }
        }
    }
}

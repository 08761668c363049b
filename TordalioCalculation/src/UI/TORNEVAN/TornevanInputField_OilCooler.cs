/*
 * Provides a combo box for the oil cooler, stored as a string in
 * Calculation.Input.TornevanOilCooler. LocalUpdate loads entries from GetTornevanOilCooler and
 * falls back to an empty, logged list on error. LocalChangeEvent stores a different pick before
 * the base notifies UILogic.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_OilCooler : UiInputField
    {
        public string OilCooler { get { return Calculation.Input.TornevanOilCooler; } set { Calculation.Input.TornevanOilCooler = value; } }


        public TornevanInputField_OilCooler(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_OILCOOLER_TYPE, InputElementType.LabelComboBox,

                // Label
                true,
                
                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Oil_Cooler", true, true),
                new InputComboBox(Calculation.Options, OilCooler, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // Only UIResetMode.Reset passes true to the list request.
            var res = Calculation.GetTornevanOilCooler(reset == UIResetMode.Reset);
            var items = new List<ComboBoxElement>();
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanOilCooler()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
        }


        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                // String != is an ordinal, case-sensitive comparison, so a pick differing only in
                // letter case still counts as a change.
                var val = (string)e.value;
                if (val != OilCooler)
                {
                    OilCooler = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

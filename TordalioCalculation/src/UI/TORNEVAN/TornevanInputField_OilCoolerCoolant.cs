/*
 * Provides a combo box for the coolant of the oil cooler, stored in
 * Calculation.Input.TornevanOilCoolerCoolant and presented as enCoolant. Entries and the selected
 * index come from GetTornevanOilCoolerCoolant. A changed pick is written back and then reported
 * through the base.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_OilCoolerCoolant : UiInputField
    {
        /// <summary>
        /// The getter casts the stored value to enCoolant, while the setter assigns the enum
        /// directly.
        /// </summary>
        public enCoolant Coolant { get { return (enCoolant)Calculation.Input.TornevanOilCoolerCoolant; } set { Calculation.Input.TornevanOilCoolerCoolant = value; } }


        public TornevanInputField_OilCoolerCoolant(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_OILCOOLER_TYPE, InputElementType.LabelComboBox,

                // Label
                true,

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Oil_Cooler_Coolant", true, true),
                new InputComboBox(Calculation.Options, Coolant, true)
                );

            SetInputElement(myInputElement); 
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var res = Calculation.GetTornevanOilCoolerCoolant(reset == UIResetMode.Reset);
            var items = new List<ComboBoxElement>();
            // On a nonzero error code the box is given an empty list, and the error is logged with
            // the module id.
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanOilCoolerCoolant()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
        }


        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                // The value is the item.value of the chosen coolant entry, unboxed as enCoolant.
                var val = (enCoolant) e.value;
                // An unchanged coolant is ignored, so no notification reaches UILogic.
                if (val != Coolant)
                {
                    Coolant = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

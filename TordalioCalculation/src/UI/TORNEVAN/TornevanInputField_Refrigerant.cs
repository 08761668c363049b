/*
 * Combo-box row showing the refrigerant, first labelled R717 (NH3). This class defines no
 * LocalChangeEvent. LocalUpdate refills the combo from Calculation's refrigerant list, always with
 * reset false, and selects gr.NewItemIndex.
 */
using System.Linq;
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    internal class TornevanInputField_Refrigerant : UiInputField
    {
        public TornevanInputField_Refrigerant(UILogicBase uilogic) :

            base(uilogic)
        {
            InputElement element = new InputElement(1, InputElementType.LabelComboBox, true,
                new InputLabel(Calculation.Options, "TORNEVAN_Ref", true, true),
                new InputComboBox(Calculation.Options, "R717 (NH3)", false)
            );
            SetInputElement(element);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            GetRefrigerantsListResult gr = Calculation.GetRefrigerantsList(false);
            List<ComboBoxElement> result = new List<ComboBoxElement>();
            foreach (GetRefrigerantsListResult.refdata item in gr.Data)
            {
                result.Add(new ComboBoxElement(Calculation.Options, item.text, false, item.type));
            }
            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(result.ToArray(), gr.NewItemIndex);
            // Set on every update, so the row is shown again even if it was hidden elsewhere.
            MyElement.IsVisible = true;
        }
    }
}

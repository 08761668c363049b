/*
 * Edits the number of operating points with a combo box. The value lives in one of two
 * Calculation.Input counts, chosen once at construction: the TC count when tc is true, otherwise
 * the T0 count. LocalUpdate refills the list from Calculation.GetTornevanOpPointCount for that
 * same selection. LocalChangeEvent writes a new pick back and notifies the base only when the pick
 * differs from the stored count.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    public class AcpinputField_NoOfOpPoints : UiInputField
    {
        /// <summary>
        /// Set once in the constructor. It decides which stored count OpPointCount reads and
        /// writes, which list is requested and which label token the row shows.
        /// </summary>
        private bool _SelTC;
        public int OpPointCount
        {
            get
            {
                return _SelTC ? Calculation.Input.TornevanOpPointCountTC : Calculation.Input.TornevanOpPointCountT0;
            }
            set
            {
                if (_SelTC)
                    Calculation.Input.TornevanOpPointCountTC = value;
                else
                    Calculation.Input.TornevanOpPointCountT0 = value;
            }
        }

        public AcpinputField_NoOfOpPoints(UILogicBase uilogic, bool tc) : base(uilogic)
        {
            _SelTC = tc;
            
            // Field 0 is the label and field 1 the combo box. The label token depends on tc, so
            // the TC and T0 rows read differently.
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_NO_OF_OPPOINTS, InputElementType.LabelComboBox,

                // Label
                true,

                // Inputfelder
                new InputLabel(Calculation.Options, tc ? "TORNEVAN_Num_Condensing_Points" : "TORNEVAN_Num_Operating_Points", true, true),
                new InputComboBox(Calculation.Options, 1, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var res = Calculation.GetTornevanOpPointCount(reset == UIResetMode.Reset, _SelTC);
            var items = new List<ComboBoxElement>();
            // On a nonzero error code the combo box still gets updated, but with an empty item
            // list, and the error text is logged with the module id.
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanOpPointCount()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                var val = (int) e.value;
                // A pick equal to the stored count is dropped, so reselecting the current entry
                // stores nothing and sends no notification to UILogic.
                if (val != OpPointCount)
                {
                    OpPointCount = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }



    }
}

/*
 * Provides a compressor type combo box that is hidden whenever Calculation.Input.Flags_PreselCapa
 * is set. Entries come from GetTornevanCompressorList, each keyed by item.type. When the user
 * picks an entry, both the type and its display text are copied into Calculation.Input, and then
 * the base notifies UILogic.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_Compressor : UiInputField
    {
        public string Compressor { get { return Calculation.Input.ComprType; } set { Calculation.Input.ComprType = value; } }

        public TornevanInputField_Compressor(UILogicBase uilogic) : base(uilogic)
        {
            // The bool after the element type is the negated preselection flag, the same
            // expression LocalUpdate assigns to IsVisible.
            InputElement myInputElement = new InputElement(InputId.TORNEVAN_COMPRESSOR_TYPE, InputElementType.LabelComboBox,

                // Label
                !Calculation.Input.Flags_PreselCapa,

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Compressor", true, true),
                new InputComboBox(Calculation.Options, Compressor, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            var localResetMode = (reset == UIResetMode.Reset);
            var res = Calculation.GetTornevanCompressorList(localResetMode);
            var items = new List<ComboBoxElement>();
            // Entries are passed as not localized, and each value is the type string that
            // LocalChangeEvent later compares against.
            if (res.ErrorCode == 0)
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, false, item.type));
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanCompressorList()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
            // Visibility is assigned after the list refresh, so the list is kept current even
            // while the row is hidden.
            MyElement.IsVisible = !Calculation.Input.Flags_PreselCapa;
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                string val = (string)e.value;
                if (val != Compressor)
                {
                    // Fetches the list again, without reset, to find the text that belongs to the
                    // chosen type. If no item matches, neither input changes, but the base is
                    // still notified.
                    var res = Calculation.GetTornevanCompressorList(false);
                    foreach( var item in res.Data)
                        if (item.type == val)
                        {
                            // Type and text are written together so ComprType and ComprTypeTxt
                            // always describe the same item.
                            Compressor = item.type;
                            Calculation.Input.ComprTypeTxt = item.text;
                            break;
                        }
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

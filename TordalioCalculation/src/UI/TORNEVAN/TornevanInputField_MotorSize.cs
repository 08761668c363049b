/*
 * Provides three combo boxes that select a motor size per compressor, stored as doubles in
 * elements 0 to 2 of Calculation.Input.TornevanMotorSize. Field n+1 belongs to compressor n.
 * Lists, selected index and column visibility come from GetTornevanMotorList. A changed pick
 * writes its element and notifies UILogic without refreshing the other columns.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    public class TornevanInputField_MotorSize : UiInputField
    {
        public double Motor1 { get { return Calculation.Input.TornevanMotorSize[0]; } set { Calculation.Input.TornevanMotorSize[0] = value; } }
        public double Motor2 { get { return Calculation.Input.TornevanMotorSize[1]; } set { Calculation.Input.TornevanMotorSize[1] = value; } }
        public double Motor3 { get { return Calculation.Input.TornevanMotorSize[2]; } set { Calculation.Input.TornevanMotorSize[2] = value; } }


        public TornevanInputField_MotorSize(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TornevanApplication, InputElementType.LabelComboBoxComboBox,

                // Label
                true,

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Motor_Size", true, true),
                new InputComboBox(Calculation.Options, Motor1, true),
                new InputComboBox(Calculation.Options, Motor2, true),
                new InputComboBox(Calculation.Options, Motor3, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // für jeden der Verdichter, wenn VSD für den Verdichter auswählbar ist dann Feld anzeigen
            bool visibleCompr1 = LocalUpdateCompr(reset, 0);
            // Each call fills one column and reports whether it should show.
            bool visibleCompr2 = LocalUpdateCompr(reset, 1);
            bool visibleCompr3 = LocalUpdateCompr(reset, 2);

            // The row is visible if at least one compressor column is. For example, with only
            // compressor 0 visible, the field flags are true, true, false, false.
            MyElement.IsVisible = visibleCompr1 || visibleCompr2 || visibleCompr3;
            MyElement.ShowFields(new bool[] { true, visibleCompr1, visibleCompr2, visibleCompr3 });
        }

        /// <summary>
        /// Adds every entry of res.Data, then applies res.NewItemIndex and returns res.Visible as
        /// reported for compressor compr (0 to 2). The error code is not consulted here.
        /// </summary>
        public bool LocalUpdateCompr(UIResetMode reset, int compr)
        {
            var items = new List<ComboBoxElement>();
            var res = Calculation.GetTornevanMotorList(reset == UIResetMode.Reset, compr);
            foreach (var item in res.Data)
                items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));

            ((InputComboBox)MyElement.Fields[compr + 1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
            return res.Visible;
        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 1)
            {
                // The combo value is the double from item.value. Comparison is exact, so only a
                // different size is stored.
                double val = (double)e.value;
                if (val != Motor1)
                {
                    Motor1 = val;
                    // No LocalUpdate follows, so the other columns keep their lists until the next
                    // update from outside.
                    base.LocalChangeEvent(sender, e);
                }
            }
            else if (e.fieldIndex == 2)
            {
                double val = (double)e.value;
                if (val != Motor2)
                {
                    Motor2 = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
            else if (e.fieldIndex == 3)
            {
                double val = (double)e.value;
                if (val != Motor3)
                {
                    Motor3 = val;
                    base.LocalChangeEvent(sender, e);
                }
            }
        }
    }
}

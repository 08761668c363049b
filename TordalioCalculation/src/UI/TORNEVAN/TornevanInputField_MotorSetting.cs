/*
 * Provides three combo boxes that choose a motor setting per compressor, stored in elements 0 to 2
 * of Calculation.Input.TornevanMotorSetting. Field n+1 belongs to compressor n. Each column's
 * items, selection and visibility come from GetTornevanMotorSettings for that compressor, and the
 * row hides when no column is visible. After a changed pick, the columns are refreshed, the
 * frequency of the same compressor is requested again in reset mode, and only then is UILogic
 * notified.
 */
using System.Collections.Generic;

namespace Tordalio.UI.TORNEVAN
{
    class TornevanInputField_MotorSetting : UiInputField
    {
        public enTornevanMotorSetting Setting1 { get { return Calculation.Input.TornevanMotorSetting[0]; } set { Calculation.Input.TornevanMotorSetting[0] = value; } }
        public enTornevanMotorSetting Setting2 { get { return Calculation.Input.TornevanMotorSetting[1]; } set { Calculation.Input.TornevanMotorSetting[1] = value; } }
        public enTornevanMotorSetting Setting3 { get { return Calculation.Input.TornevanMotorSetting[2]; } set { Calculation.Input.TornevanMotorSetting[2] = value; } }


        public TornevanInputField_MotorSetting(UILogicBase uilogic) : base(uilogic)
        {
            InputElement myInputElement = new InputElement(InputId.TornevanApplication, InputElementType.LabelComboBoxComboBox,

                // Label
                true,

                // Inputfelder
                new InputLabel(Calculation.Options, "TORNEVAN_Motor_Setting", true, true),
                new InputComboBox(Calculation.Options, Setting1, true),
                new InputComboBox(Calculation.Options, Setting2, true),
                new InputComboBox(Calculation.Options, Setting3, true)
                );

            SetInputElement(myInputElement);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            // für jeden der Verdichter, wenn VSD für den Verdichter auswählbar ist dann Feld anzeigen
            bool visibleCompr1 = LocalUpdateCompr(reset, 0);
            // All three columns are always refreshed, whatever the outcome for an earlier one.
            bool visibleCompr2 = LocalUpdateCompr(reset, 1);
            bool visibleCompr3 = LocalUpdateCompr(reset, 2);

            MyElement.IsVisible = visibleCompr1 || visibleCompr2 || visibleCompr3;
            MyElement.ShowFields(new bool[] { true, visibleCompr1, visibleCompr2, visibleCompr3 });
        }

        /// <summary>
        /// Returns the visibility the calculation reports for compressor compr. compr must be 0, 1
        /// or 2, matching the three fields after the label.
        /// </summary>
        public bool LocalUpdateCompr(UIResetMode reset, int compr)
        {
            var res = Calculation.GetTornevanMotorSettings(reset == UIResetMode.Reset, compr);

            var items = new List<ComboBoxElement>();
            // On error the column gets an empty list, but it still takes res.NewItemIndex and
            // returns res.Visible.
            if (res.ErrorCode == 0)
            {
                foreach (var item in res.Data)
                    items.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
            }
            else
                GlobalOptions.WriteLog("Update_Method", "Error in GetTornevanMotorSettings()", res.ErrorText, Calculation.Input.ModulID.ToString());

            ((InputComboBox)MyElement.Fields[compr + 1]).UpdateComboBox(items.ToArray(), res.NewItemIndex);
            return res.Visible;
        }


        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            // Records whether any branch stored a new value, so the trailing frequency request and
            // notification run once and only after an actual change.
            bool changed = false;
            if (e.fieldIndex == 1)
            {
                var val = (enTornevanMotorSetting)e.value;
                if (val != Setting1)
                {
                    Setting1 = val;
                    // Refreshes every column inside the base lock before the frequency request and
                    // notification below.
                    LocalUpdate(UIResetMode.Normal);
                    changed = true;
                }

            }
            else if (e.fieldIndex == 2)
            {
                var val = (enTornevanMotorSetting)e.value;
                if (val != Setting2)
                {
                    Setting2 = val;
                    LocalUpdate(UIResetMode.Normal);
                    changed = true;
                }

            }
            else if (e.fieldIndex == 3)
            {
                var val = (enTornevanMotorSetting)e.value;
                if (val != Setting3)
                {
                    Setting3 = val; 
                    LocalUpdate(UIResetMode.Normal);
                    changed = true; 
                }
            }
            if (changed)
            {
                // fieldIndex - 1 maps fields 1 to 3 onto compressors 0 to 2; for example, a change
                // in field 2 requests compressor 1's frequency with reset true. The returned
                // result is discarded.
                Calculation.GetTornevanCompressorFrequency(true, e.fieldIndex-1);
                base.LocalChangeEvent(sender, e);
            }
        }
    }
}

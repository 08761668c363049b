/*
 * Combined row in which a combo box chooses whether the oil cooler coolant is given as an outlet
 * temperature or as a volume flow, and the number box beside it edits the chosen quantity. Flag,
 * Temp and Volume all read and write Calculation.Input directly. LocalUpdate first rebuilds the
 * combo from the flag list that Calculation offers, then fetches limits, value and unit for the
 * current flag, so the number field matches the selected quantity. Changing the flag runs
 * LocalUpdate again before the event is passed on.
 */
using System.Linq;
using System.Collections.Generic;
using Tordalio.DataExport;

namespace Tordalio.UI.TORNEVAN
{
    internal class TornevanInputField_OilCoolerCoolantOutTempOrVol : UiInputField
    {
        public enTornevanOilCoolerFlag Flag
        {
            get { return Calculation.Input.TornevanOilCoolerCoolantFlag; }
            set
            {
                Calculation.Input.TornevanOilCoolerCoolantFlag = value;
            }
        }

        public double Temp
        {
            get { return Calculation.Input.TornevanOilCoolerCoolantOutletTemp; }
            set
            {
                Calculation.Input.TornevanOilCoolerCoolantOutletTemp = value;
            }
        }

        public double Volume
        {
            get { return Calculation.Input.TornevanOilCoolerCoolantVolumeFlow; }
            set
            {
                Calculation.Input.TornevanOilCoolerCoolantVolumeFlow = value;
            }
        }
        public TornevanInputField_OilCoolerCoolantOutTempOrVol(UILogicBase uilogic) :

            base(uilogic)
        {
            // Field 0 is the combo, field 1 the number and field 2 the unit label; the initial °C
            // is replaced by er.Unit on each successful update.
            InputElement element = new InputElement(48, InputElementType.ComboBoxEditLabel, true,
                new InputComboBox(Calculation.Options, "", true),
                new InputNumber(Calculation.Options, Temp, true, 0, double.PositiveInfinity),
                new InputLabel(Calculation.Options, "°C", false, true)
            );
            SetInputElement(element);
        }

        public override void LocalUpdate(UIResetMode reset)
        {
            GetGenericListResult<enTornevanOilCoolerFlag> gr = Calculation.TornevanGetOilCoolerCoolantFlag(reset == UIResetMode.Reset);
            List<ComboBoxElement> result = new List<ComboBoxElement>();
            // On a list error the failure is logged and the combo is still updated, but with an
            // empty item array.
            if (gr.ErrorCode == 0)
            {
                foreach (GetGenericListResult<enTornevanOilCoolerFlag>.ListItem item in gr.Data)
                {
                    result.Add(new ComboBoxElement(Calculation.Options, item.text, item.localize, item.value));
                }
            }
            else
            {
                GlobalOptions.WriteLog("Update_Method", "Error in TornevanGetOilCoolerCoolantFlag()", gr.ErrorText, Calculation.Input.ModulID.ToString());
            }

            ((InputComboBox)MyElement.Fields[0]).UpdateComboBox(result.ToArray(), gr.NewItemIndex);

            // Fetched after the combo is rebuilt and Flag is settled, so the edit data belongs to
            // the quantity the combo now shows.
            EditResult er = Calculation.TornevanGetOilCoolerCoolantFlagValue(reset == UIResetMode.Reset);

            if (er.ErrorCode == 0)
            {
                InputNumber input = (InputNumber)MyElement.Fields[1];
                input.Minimum = er.Min;
                input.Maximum = er.Max;
                input.AutoText = er.Text;
                MyElement.SetField(1, er.Value);
                MyElement.SetField(2, er.Unit);
                MyElement.EnableFields(true, er.Enabled, true);
            }

        }

        protected override void LocalChangeEvent(object sender, InputChangeEventArgs e)
        {
            if (e.fieldIndex == 0)
            {
                enTornevanOilCoolerFlag flag = (enTornevanOilCoolerFlag)e.value; 
                if (flag != Flag)
                {
                    Flag = flag;
                    // Refreshes the combo and the number field for the new flag before the event
                    // is passed on, so the number box takes on the limits and value of the other
                    // quantity.
                    LocalUpdate(UIResetMode.Normal);
                    base.LocalChangeEvent(sender, e);
                }
            }
            else if (e.fieldIndex == 1)
	        {
                double val = (double)e.value;
                // Any flag other than temp sends the number into Volume; each branch compares
                // against its own stored value, so only real changes are passed on.
                if (Flag == enTornevanOilCoolerFlag.temp)
                {
                    if (val != Temp)
                    {
                        Temp = val;
                        base.LocalChangeEvent(sender, e);
                    }
                }
                else
                {
                    if (val != Volume)
                    {
                        Volume = val;
                        base.LocalChangeEvent(sender, e);
                    }
                }
	        }
        }
    }
}

/*
 * Builds and refreshes the selection, number and slider rows of the input panel, and keeps
 * InputData in step with what they show. A change handler acts only when the event's value passes
 * IsValue for the row's field and differs from what InputData holds. It then sends the write
 * through ApplyChange together with the row's ChainUpdate method. An Update method asks
 * Calculation for the current list or edit result, shows it, copies the value the field ends on
 * back into InputData, and continues the chain only in Chained mode. The Capacity and ComprType
 * rows share Flags_PreselCapa, which decides which of the two is editable and also locks the pass
 * count box.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// The rows of the input panel: AddInput_X builds row X, Update_X fills it from the calculation, its change handler
    /// writes the input data and continues with ChainUpdate_X.
    /// </summary>
    public partial class UILogicBase
    {
        #region selection rows (label and combobox) -----------------------------------------

        /// <summary>
        /// The handler reacts only to an enMethod value on field 1, the combobox, that differs from
        /// the stored method, so reselecting the current entry writes nothing and starts no chain.
        /// </summary>
        protected void AddInput_Method()
        {
            AddComboRow(InputID.Method, "GLOB_Mode", (s, e) =>
            {
                if (IsValue<enMethod>(e, 1) && (enMethod)e.value != InputData.Method)
                    ApplyChange(() => InputData.Method = (enMethod)e.value, ChainUpdate_Method);
            }, Update_Method);
        }

        protected void Update_Method(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            // A caller that refreshes this row passes its element; through the chain it is null
            // and the row is looked up by id. If the row is not on the panel the list is never
            // fetched, but the chained update below still runs, so the rows that depend on this
            // one are refreshed anyway.
            el = el ?? FindElement(InputID.Method);
            if (el != null)
            {
                GetMethodListResult res = Calculation.GetMethodList();
                // Each list entry becomes one item keyed by its enum type, and the last argument
                // names the list call. A non-null result is the value the box ended on and is
                // copied into InputData so the stored input matches the display; null leaves
                // InputData unchanged.
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetMethodList");
                if (v != null)
                    InputData.Method = (enMethod)v;
            }
            // A call in any other chain mode refreshes this row alone and leaves the rows that
            // depend on it as they were.
            if (chain == UIChainMode.Chained)
                ChainUpdate_Method(chain, reset);
        }

        protected void AddInput_Series()
        {
            // The info button is attached only in the ESC module; for every other module
            // ActionButton1 is set to null, so the row has no button.
            AddComboRow(InputID.Series, "GLOB_Serie", (s, e) =>
            {
                if (IsValue<enSeries>(e, 1) && (enSeries)e.value != InputData.Series)
                    ApplyChange(() => InputData.Series = (enSeries)e.value, ChainUpdate_Series);
            }, Update_Series).ActionButton1 = InputData.ModulID == enModulID.ESC ? InfoButton(UILogicButtonAction.OrbitFamilyInfo) : null;
        }

        protected void Update_Series(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.Series);
            if (el != null)
            {
                GetSeriesListResult res = Calculation.GetSeriesList();
                // The series list takes no reset flag, so Reset and Normal mode fetch the same
                // list here.
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetSeriesList");
                if (v != null)
                    InputData.Series = (enSeries)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_Series(chain, reset);
        }

        protected void AddInput_Refrigerant()
        {
            AddComboRow(InputID.Refrigerant, "GLOB_Ref", (s, e) =>
            {
                if (IsValue<enRef>(e, 1) && (enRef)e.value != InputData.Refrigerant)
                    ApplyChange(() => InputData.Refrigerant = (enRef)e.value, ChainUpdate_Refrigerants);
            }, Update_Refrigerants).ActionButton1 = InputData.ModulID == enModulID.ESC ? InfoButton(UILogicButtonAction.RefrigerantInfo) : null;
        }

        protected void Update_Refrigerants(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.Refrigerant);
            if (el != null)
            {
                // The refrigerant list gets true only in Reset mode, letting Calculation choose
                // its own entry instead of keeping the current one; the method, series and base
                // temperature lists take no such flag.
                GetRefrigerantsListResult res = Calculation.GetRefrigerantsList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetRefrigerantsList");
                if (v != null)
                    InputData.Refrigerant = (enRef)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_Refrigerants(chain, reset);
        }

        protected void AddInput_BaseTemp()
        {
            AddComboRow(InputID.BaseTemp, "GLOB_BezTemp", (s, e) =>
            {
                if (IsValue<enBaseTemp>(e, 1) && (enBaseTemp)e.value != InputData.BaseTemp)
                    ApplyChange(() => InputData.BaseTemp = (enBaseTemp)e.value, ChainUpdate_BaseTemp);
            }, Update_BaseTemp);
        }

        protected void Update_BaseTemp(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.BaseTemp);
            if (el != null)
            {
                // As with every combo row, the cast below must match the type of the item keys
                // built on this line, here enBaseTemp.
                GetBaseTempListResult res = Calculation.GetBaseTempList();
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetBaseTempList");
                if (v != null)
                    InputData.BaseTemp = (enBaseTemp)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_BaseTemp(chain, reset);
        }

        protected void AddInput_CalcMethod()
        {
            // Unlike the series and refrigerant rows, this row always gets an info button,
            // whatever the module.
            AddComboRow(InputID.CalcMethod, "PAR_CalcType", (s, e) =>
            {
                if (IsValue<enCalcMethod>(e, 1) && (enCalcMethod)e.value != InputData.CalcMethod)
                    ApplyChange(() => InputData.CalcMethod = (enCalcMethod)e.value, ChainUpdate_CalcMethod);
            }, Update_CalcMethod).ActionButton1 = InfoButton(UILogicButtonAction.CalcMethodInfo);
        }

        protected void Update_CalcMethod(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.CalcMethod);
            if (el != null)
            {
                GetCalcMethodListResult res = Calculation.GetCalcMethodList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetCalcMethodList");
                if (v != null)
                    InputData.CalcMethod = (enCalcMethod)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_CalcMethod(chain, reset);
        }

        protected void AddInput_UsageType()
        {
            AddComboRow(InputID.UsageType, "GLOB_UsageType", (s, e) =>
            {
                if (IsValue<enUsageType>(e, 1) && (enUsageType)e.value != InputData.UsageType)
                    ApplyChange(() => InputData.UsageType = (enUsageType)e.value, ChainUpdate_UsageType);
            }, Update_UsageType);
        }

        protected void Update_UsageType(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.UsageType);
            if (el != null)
            {
                // The usage type list is fetched with the reset flag, so a Reset call can hand
                // back a selection other than the stored one.
                GetUsageTypeListResult res = Calculation.GetUsageTypeList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetUsageTypeList");
                if (v != null)
                    InputData.UsageType = (enUsageType)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_UsageType(chain, reset);
        }

        protected void AddInput_ComprKind()
        {
            AddComboRow(InputID.ComprKind, "HKLH_Bauart", (s, e) =>
            {
                if (IsValue<enComprKind>(e, 1) && (enComprKind)e.value != InputData.ComprKind)
                    ApplyChange(() => InputData.ComprKind = (enComprKind)e.value, ChainUpdate_ComprKind);
            }, Update_ComprKind);
        }

        protected void Update_ComprKind(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ComprKind);
            if (el != null)
            {
                // The compressor kind list takes no reset flag; the stored kind is replaced only
                // when FillComboBox returns a value.
                GetComprKindListResult res = Calculation.GetComprKindList();
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetComprKindList");
                if (v != null)
                    InputData.ComprKind = (enComprKind)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ComprKind(chain, reset);
        }

        protected void AddInput_OpMode()
        {
            AddComboRow(InputID.OpMode, "GLOB_Betr", (s, e) =>
            {
                if (IsValue<enOpMode>(e, 1) && (enOpMode)e.value != InputData.OpMode)
                    ApplyChange(() => InputData.OpMode = (enOpMode)e.value, ChainUpdate_OpMode);
            }, Update_OpMode).ActionButton1 = InfoButton(UILogicButtonAction.OpmodeInfo);
        }

        protected void Update_OpMode(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.OpMode);
            if (el != null)
            {
                // In Reset mode the list is asked to pick afresh; the value it ends on replaces
                // InputData.OpMode before the chain continues.
                GetOpModeListResult res = Calculation.GetOpModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetOpModeList");
                if (v != null)
                    InputData.OpMode = (enOpMode)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_OpMode(chain, reset);
        }

        protected void AddInput_SubcMethod()
        {
            AddComboRow(InputID.SubcMethod, "GLOB_SubcMethod", (s, e) =>
            {
                if (IsValue<enSubcMethod>(e, 1) && (enSubcMethod)e.value != InputData.SubcMethod)
                    ApplyChange(() => InputData.SubcMethod = (enSubcMethod)e.value, ChainUpdate_SubcMethod);
            }, Update_SubcMethod);
        }

        protected void Update_SubcMethod(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.SubcMethod);
            if (el != null)
            {
                // Built like the other enum rows: fetched with the reset flag, keyed by type, and
                // written back only on a non-null result.
                GetSubcMethodListResult res = Calculation.GetSubcMethodList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetSubcMethodList");
                if (v != null)
                    InputData.SubcMethod = (enSubcMethod)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_SubcMethod(chain, reset);
        }

        protected void AddInput_AdditionalCooling()
        {
            AddComboRow(InputID.AdditionalCooling, "GLOB_CoolingMethod", (s, e) =>
            {
                // The row id and list call say AdditionalCooling, but the value is stored in
                // InputData.CoolingMethod.
                if (IsValue<enAdditionalCooling>(e, 1) && (enAdditionalCooling)e.value != InputData.CoolingMethod)
                    ApplyChange(() => InputData.CoolingMethod = (enAdditionalCooling)e.value, ChainUpdate_AdditionalCooling);
            }, Update_AdditionalCooling).ActionButton1 = InfoButton(UILogicButtonAction.AdditionalCoolingInfo);
        }

        protected void Update_AdditionalCooling(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.AdditionalCooling);
            if (el != null)
            {
                GetCoolingMethodListResult res = Calculation.GetCoolingMethodList();
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetCoolingMethodList");
                if (v != null)
                    InputData.CoolingMethod = (enAdditionalCooling)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_AdditionalCooling(chain, reset);
        }

        protected void AddInput_CapacityRegulation()
        {
            // The OS module uses its own caption. The value is a float written to
            // InputData.CapReg, the same field the sliding power control slider writes, so either
            // row changes what the other shows after its next update.
            AddComboRow(InputID.CapacityRegulation, InputData.ModulID == enModulID.OS ? "GLOB_LeistReglOS" : "GLOB_LeistRegl", (s, e) =>
            {
                if (IsValue<float>(e, 1) && (float)e.value != InputData.CapReg)
                    ApplyChange(() => InputData.CapReg = (float)e.value, ChainUpdate_CapacityRegulation);
            }, Update_CapacityRegulation);
        }

        protected void Update_CapacityRegulation(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.CapacityRegulation);
            if (el != null)
            {
                GetCapacityRegulationListResult res = Calculation.GetCapacityRegulationList();
                // Items here are keyed by the entry's float value rather than an enum type, so the
                // value returned below is cast to float.
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.value)), "GetCapacityRegulationList");
                if (v != null)
                    InputData.CapReg = (float)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_CapacityRegulation(chain, reset);
        }

        protected void AddInput_CoolingMedium()
        {
            AddComboRow(InputID.CoolingMedium, "FWV_Medium", (s, e) =>
            {
                if (IsValue<enCoolMedium>(e, 1) && (enCoolMedium)e.value != InputData.CoolingMedium)
                    ApplyChange(() => InputData.CoolingMedium = (enCoolMedium)e.value, ChainUpdate_CoolingMedium);
            }, Update_CoolingMedium);
        }

        protected void Update_CoolingMedium(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.CoolingMedium);
            if (el != null)
            {
                GetCoolingMediumListResult res = Calculation.GetCoolingMediumList();
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetCoolingMediumList");
                if (v != null)
                    InputData.CoolingMedium = (enCoolMedium)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_CoolingMedium(chain, reset);
        }

        protected void AddInput_PassCount()
        {
            AddComboRow(InputID.PassCount, "FWV_Pass", (s, e) =>
            {
                // Pass counts are plain ints taken from the list entries' value field.
                if (IsValue<int>(e, 1) && (int)e.value != InputData.PassCount)
                    ApplyChange(() => InputData.PassCount = (int)e.value, ChainUpdate_PassCount);
            }, Update_PassCount);
        }

        protected void Update_PassCount(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.PassCount);
            if (el != null)
            {
                GetPassCountListResult res = Calculation.GetPassCountList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.value)), "GetPassCountList");
                if (v != null)
                    InputData.PassCount = (int)v;
                // Set after filling, so while capacity preselection is on the box still shows the
                // current pass count but cannot be changed.
                el.Fields[1].Enabled = !InputData.Flags_PreselCapa;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_PassCount(chain, reset);
        }

        protected void AddInput_PowerFrequence()
        {
            AddComboRow(InputID.PowerFrequence, "GLOB_NetFreq", (s, e) =>
            {
                if (IsValue<enPowerFrequence>(e, 1) && (enPowerFrequence)e.value != InputData.PowerFrequence)
                    ApplyChange(() => InputData.PowerFrequence = (enPowerFrequence)e.value, ChainUpdate_PowerFrequence);
            }, Update_PowerFrequence);
        }

        protected void Update_PowerFrequence(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.PowerFrequence);
            if (el != null)
            {
                GetPowerFreqListResult res = Calculation.GetPowerFreqList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetPowerFreqList");
                if (v != null)
                    InputData.PowerFrequence = (enPowerFrequence)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_PowerFrequence(chain, reset);
        }

        protected void AddInput_MotorVoltage()
        {
            AddComboRow(InputID.MotorVoltage, "GLOB_NetVolt", (s, e) =>
            {
                // Items for this row are keyed by list position, because one motor entry carries
                // three values: motor id, design and voltage.
                if (!IsValue<int>(e, 1))
                    return;
                // The list is read again to turn the chosen position back into an entry. A
                // position outside the list is ignored. Any one of the three values differing
                // counts as a change; for example, entry 2 with the stored id and design but
                // another voltage still triggers an update.
                GetMotorListResult res = Calculation.GetMotorList();
                int i = (int)e.value;
                if (i >= 0 && i < res.Data.Count && (res.Data[i].motorid != InputData.MotorID
                    || res.Data[i].design != InputData.MotorDesign || res.Data[i].voltage != InputData.MotorVoltage))
                    ApplyChange(() => SetMotor(res.Data[i]), ChainUpdate_MotorVoltage);
            }, Update_MotorVoltage);
        }

        /// <summary>
        /// The three motor values are always written together from one entry, so the stored id,
        /// design and voltage cannot come from different list lines.
        /// </summary>
        private void SetMotor(GetMotorListResult.motdata motor)
        {
            InputData.MotorID = motor.motorid;
            InputData.MotorDesign = motor.design;
            InputData.MotorVoltage = motor.voltage;
        }

        protected void Update_MotorVoltage(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.MotorVoltage);
            if (el != null)
            {
                GetMotorListResult res = Calculation.GetMotorList();
                List<ComboBoxElement> items = new List<ComboBoxElement>();
                // The key is the loop index i, matching the position the change handler reads back
                // as e.value.
                for (int i = 0; i < res.Data.Count; i++)
                    items.Add(Item(res.Data[i].text, i));
                object v = FillComboBox(el, 1, res, items, "GetMotorList");
                // Here v is a list position, not a motor value, so it selects the entry whose
                // three values are stored.
                if (v != null)
                    SetMotor(res.Data[(int)v]);
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_MotorVoltage(chain, reset);
        }

        protected void AddInput_ComprRPM()
        {
            AddComboRow(InputID.ComprRPM, "FOHF_VDreh", (s, e) =>
            {
                // The float speed is compared through CompareHelper.IsEqual rather than with !=,
                // and a change is applied only when that check says the values differ.
                if (IsValue<float>(e, 1) && !CompareHelper.IsEqual((float)e.value, InputData.ComprRPM))
                    ApplyChange(() => InputData.ComprRPM = (float)e.value, ChainUpdate_ComprRPM);
            }, Update_ComprRPM);
        }

        protected void Update_ComprRPM(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ComprRPM);
            if (el != null)
            {
                GetComprRpmListResult res = Calculation.GetComprRpmList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.rpm)), "GetComprRpmList");
                if (v != null)
                    InputData.ComprRPM = (float)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ComprRPM(chain, reset);
        }

        protected void AddInput_MotorRPM()
        {
            AddComboRow(InputID.MotorRPM, "FOHK_MDreh", (s, e) =>
            {
                if (IsValue<float>(e, 1) && (float)e.value != InputData.MotorRPM)
                    ApplyChange(() => InputData.MotorRPM = (float)e.value, ChainUpdate_MotorRPM);
            }, Update_MotorRPM);
        }

        /// <summary>
        /// The motor speeds are the speeds of the module's speed list.
        /// </summary>
        protected void Update_MotorRPM(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.MotorRPM);
            if (el != null)
            {
                // The list is the compressor speed list, fetched with the reset flag, and its rpm
                // values become the item keys.
                GetComprRpmListResult res = Calculation.GetComprRpmList(reset == UIResetMode.Reset);
                // The stored speed matches an entry within less than 0.5. For example, a stored
                // 1450.3 matches an entry of 1450 (difference 0.3), while 1449.4 does not
                // (difference 0.6). The first matching entry wins.
                int i = res.Data.FindIndex(d => Math.Abs(d.rpm - InputData.MotorRPM) < 0.5);
                // Only in Normal mode does the match replace the list's NewItemIndex, so the box
                // keeps the stored speed. In other modes, or when nothing matches, the index the
                // list brought with it stands.
                if (i >= 0 && reset == UIResetMode.Normal)
                    res.NewItemIndex = i;
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.rpm)), "GetComprRpmList");
                if (v != null)
                    InputData.MotorRPM = (float)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_MotorRPM(chain, reset);
        }

        protected void AddInput_DriveType()
        {
            AddComboRow(InputID.DriveType, "GROUP_Drive", (s, e) =>
            {
                if (!IsValue<int>(e, 1))
                    return;
                // As with the motor row, the combobox holds positions; the list is read again to
                // map the position to a drive type and diameter, and a change in either one
                // applies both.
                GetDriveTypeListResult res = Calculation.GetDriveTypeList();
                int i = (int)e.value;
                if (i >= 0 && i < res.Data.Count && (res.Data[i].type != InputData.DriveType || res.Data[i].diameter != InputData.DriveDiameter))
                    ApplyChange(() => { InputData.DriveType = res.Data[i].type; InputData.DriveDiameter = res.Data[i].diameter; }, ChainUpdate_DriveType);
            }, Update_DriveType);
        }

        protected void Update_DriveType(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.DriveType);
            if (el != null)
            {
                GetDriveTypeListResult res = Calculation.GetDriveTypeList();
                List<ComboBoxElement> items = new List<ComboBoxElement>();
                for (int i = 0; i < res.Data.Count; i++)
                    items.Add(Item(res.Data[i].text, i));
                object v = FillComboBox(el, 1, res, items, "GetDriveTypeList");
                if (v != null)
                {
                    // Type and diameter are taken from the same entry, so the stored pair always
                    // belongs to one list line.
                    InputData.DriveType = res.Data[(int)v].type;
                    InputData.DriveDiameter = res.Data[(int)v].diameter;
                }
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_DriveType(chain, reset);
        }

        protected void Update_UsesFrequencyConverter(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.UsesFrequencyConverter);
            if (el != null)
            {
                GetGenericListResult<enOptWithOrWithout> res = Calculation.GetUsesFrequencyConverterList();
                // Each item also gets the entry's localize flag, which is passed to Item as a
                // third argument; the stored value is an enOptWithOrWithout.
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.value, d.localize)), "GetUsesFrequencyConverterList");
                if (v != null)
                    InputData.UsesFrequencyConverter = (enOptWithOrWithout)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_UsesFrequencyConverter(chain, reset);
        }

        protected void Update_CompressorCountSelection(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.CompressorCountSelection);
            if (el != null)
            {
                GetGenericListResult<int> res = Calculation.GetCompressorCountSelectionList();
                // The compressor count items are ints with the same localize flag as the frequency
                // converter row.
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.value, d.localize)), "GetCompressorCountSelectionList");
                if (v != null)
                    InputData.CompressorCountSelection = (int)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_CompressorCountSelection(chain, reset);
        }

        protected void Update_ModelSelection(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ModelSelection);
            if (el != null)
            {
                // This list writes InputData.ComprType, the same field the compressor type row
                // fills, so whichever of the two updates last decides the stored type.
                GetComprListResult res = Calculation.GetTornevanCompressorList(reset == UIResetMode.Reset);
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetTornevanCompressorList");
                if (v != null)
                    InputData.ComprType = (string)v;
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ModelSelection(chain, reset);
        }

        #endregion

        #region capacity and compressor type -------------------------------------------------

        protected void AddInput_Capacity()
        {
            // The WV module uses its own caption for the capacity radio button.
            string token = InputData.ModulID == enModulID.WV ? "FWV_QC" : "GLOB_KLeis";
            // The fields are, in order, a radio button (field 0), a number edit (field 1) and a
            // label (field 2), matching the constructor arguments at the end of the call.
            AddElement((int)InputID.Capacity, InputElementType.RadioEditLabel, (s, e) =>
            {
                // Checking the radio while capacity preselection is off sets the flag and
                // continues with ChainUpdate_First rather than the capacity chain. If the flag is
                // already on, nothing happens. Any other event falls through to the numeric check,
                // which applies a capacity that CompareHelper.IsEqual finds different from the
                // stored one.
                if (IsValue<bool>(e, 0) && (bool)e.value && !InputData.Flags_PreselCapa)
                    ApplyChange(() => InputData.Flags_PreselCapa = true, ChainUpdate_First);
                else if (IsValue<double>(e, 1) && !CompareHelper.IsEqual((double)e.value, InputData.Capacity))
                    ApplyChange(() => InputData.Capacity = (double)e.value, ChainUpdate_Capacity);
            }, Update_Capacity,
                new InputRadioButton(Calculation.Options, token, true, InputData.Flags_PreselCapa, true),
                new InputNumber(Calculation.Options, 0, true), Label("", false));
        }

        protected void Update_Capacity(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.Capacity);
            if (el != null)
            {
                // The radio's checked and enabled state come from Calculation, fetched with the
                // reset flag, not directly from Flags_PreselCapa.
                CheckResult radio = Calculation.GetCapacityRadio(reset == UIResetMode.Reset);
                el.Fields[0].Value = radio.Value;
                el.Fields[0].Enabled = radio.Enabled;
                // The edit result goes into the number field (1) and its label field (2).
                UpdateEditField(Calculation.GetCapacityEdit(reset == UIResetMode.Reset), el, 1, 2);
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_Capacity(chain, reset);
        }

        protected void AddInput_ComprType()
        {
            AddElement((int)InputID.ComprType, InputElementType.RadioComboBox, (s, e) =>
            {
                // This mirrors the capacity row. Checking this radio while capacity preselection
                // is on clears the flag and continues with ChainUpdate_First; otherwise a string
                // type differing from the stored one is applied.
                if (IsValue<bool>(e, 0) && (bool)e.value && InputData.Flags_PreselCapa)
                    ApplyChange(() => InputData.Flags_PreselCapa = false, ChainUpdate_First);
                else if (IsValue<string>(e, 1) && (string)e.value != InputData.ComprType)
                {
                    // The combobox is taken from the sending element before ApplyChange, so the
                    // display text of the selected entry can be read inside the change.
                    InputComboBox box = (InputComboBox)((InputElement)s).Fields[1];
                    ApplyChange(() =>
                    {
                        InputData.ComprType = (string)e.value;
                        // If the selected index is out of range, for example -1, the type is still
                        // stored but ComprTypeTxt keeps its previous text.
                        if (box.SelectedIndex >= 0 && box.SelectedIndex < box.Elements.Length)
                            InputData.ComprTypeTxt = box.Elements[box.SelectedIndex].ToString();
                        // A compressor change is reported here unless
                        // SuppressCompressorChangeEvent is set; the update method below reports it
                        // the same way.
                        if (!SuppressCompressorChangeEvent)
                            CompressorChanged();
                    }, ChainUpdate_ComprType);
                }
            }, Update_ComprType,
                new InputRadioButton(Calculation.Options, "GLOB_Typ", true, !InputData.Flags_PreselCapa, true),
                new InputComboBox(Calculation.Options, InputData.ComprType, true));
        }

        /// <summary>
        /// Fills the type list for the current inputs; a type that changes with them counts as a compressor change.
        /// </summary>
        protected void Update_ComprType(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ComprType);
            if (el != null)
            {
                // The type before filling is kept, so a list refresh that moves the selection can
                // be told apart from one that keeps it.
                string old = InputData.ComprType;
                GetComprListResult res = Calculation.GetComprList();
                object v = FillComboBox(el, 1, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetComprList");
                if (v != null)
                {
                    InputData.ComprType = (string)v;
                    // The display text is taken from the list entry whose type equals the value
                    // the box ended on.
                    InputData.ComprTypeTxt = res.Data.Find(d => d.type == (string)v).text;
                }
                // Both fields follow the flag. With capacity preselection on, the radio is
                // unchecked and the type box is disabled.
                el.Fields[0].Value = !InputData.Flags_PreselCapa;
                el.Fields[1].Enabled = !InputData.Flags_PreselCapa;
                // CompressorChanged is called only when the refill actually changed the stored
                // type and the event is not suppressed.
                if (InputData.ComprType != old && !SuppressCompressorChangeEvent)
                    CompressorChanged();
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ComprType(chain, reset);
        }

        #endregion

        #region number rows (label, edit, unit) ----------------------------------------------

        /// <summary>
        /// This helper serves every plain number row. The getter and setter delegates let one
        /// handler read and write any double in InputData, and a value that CompareHelper.IsEqual
        /// finds equal to the stored one is ignored.
        /// </summary>
        private void AddEditInput(InputID id, string token, Func<double> get, Action<double> set,
                                  Action<UIChainMode, UIResetMode> chainUpdate, Action<UIChainMode, UIResetMode, InputElement> update)
        {
            AddEditRow(id, token, (s, e) =>
            {
                if (IsValue<double>(e, 1) && !CompareHelper.IsEqual((double)e.value, get()))
                    ApplyChange(() => set((double)e.value), chainUpdate);
            }, update);
        }

        /// <summary>
        /// The edit delegate receives true only in Reset mode. Its result fills the number field
        /// (1) and the unit or label field (2), and the chain continues only when chained, even if
        /// the row is absent.
        /// </summary>
        private void UpdateEditInput(InputID id, UIChainMode chain, UIResetMode reset, InputElement el,
                                     Func<bool, EditResult> edit, Action<UIChainMode, UIResetMode> chainUpdate)
        {
            el = el ?? FindElement(id);
            if (el != null)
                UpdateEditField(edit(reset == UIResetMode.Reset), el, 1, 2);
            if (chain == UIChainMode.Chained)
                chainUpdate(chain, reset);
        }

        protected void AddInput_Temp0()
        {
            // Each number row passes a getter and setter for its own InputData field, plus its own
            // chain and update methods for the helper to call.
            AddEditInput(InputID.Temp0, "GLOB_TTo", () => InputData.Temp0, v => InputData.Temp0 = v, ChainUpdate_Temp0, Update_Temp0);
        }

        protected void Update_Temp0(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            // The Calculation edit method is passed as a method group and is called with the reset
            // flag inside UpdateEditInput.
            UpdateEditInput(InputID.Temp0, chain, reset, el, Calculation.GetTemp0Edit, ChainUpdate_Temp0);
        }

        protected void AddInput_TempCond()
        {
            AddEditInput(InputID.TempCond, "GLOB_TTc", () => InputData.TempCond, v => InputData.TempCond = v, ChainUpdate_TempCond, Update_TempCond);
        }

        protected void Update_TempCond(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.TempCond, chain, reset, el, Calculation.GetTempCondEdit, ChainUpdate_TempCond);
        }

        protected void AddInput_TempAmbient()
        {
            AddEditInput(InputID.TempAmbient, "FLH_Tamb", () => InputData.TempAmbient, v => InputData.TempAmbient = v, ChainUpdate_TempAmbient, Update_TempAmbient);
        }

        protected void Update_TempAmbient(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.TempAmbient, chain, reset, el, Calculation.GetTempAmbientEdit, ChainUpdate_TempAmbient);
        }

        protected void AddInput_TempMaxDischarge()
        {
            // The row id says TempMaxDischarge, while the stored field is TempMaxDischrg and the
            // edit method is GetMaxDischargeGasTempEdit.
            AddEditInput(InputID.TempMaxDischarge, "GLOBAL_THM", () => InputData.TempMaxDischrg, v => InputData.TempMaxDischrg = v, ChainUpdate_TempMaxDischarge, Update_TempMaxDischarge);
        }

        protected void Update_TempMaxDischarge(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.TempMaxDischarge, chain, reset, el, Calculation.GetMaxDischargeGasTempEdit, ChainUpdate_TempMaxDischarge);
        }

        protected void AddInput_WaterConc()
        {
            AddEditInput(InputID.WaterConc, "FWV_Conc", () => InputData.WaterConc, v => InputData.WaterConc = v, ChainUpdate_WaterConc, Update_WaterConc);
        }

        protected void Update_WaterConc(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.WaterConc, chain, reset, el, Calculation.GetWaterConcEdit, ChainUpdate_WaterConc);
        }

        protected void AddInput_WaterInTemp()
        {
            AddEditInput(InputID.WaterInTemp, "FWV_TWE", () => InputData.WaterInTemp, v => InputData.WaterInTemp = v, ChainUpdate_WaterInTemp, Update_WaterInTemp);
        }

        protected void Update_WaterInTemp(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.WaterInTemp, chain, reset, el, Calculation.GetWaterInTempEdit, ChainUpdate_WaterInTemp);
        }

        protected void AddInput_Fouling()
        {
            AddEditInput(InputID.Fouling, "FWV_Ri", () => InputData.Fouling, v => InputData.Fouling = v, ChainUpdate_Fouling, Update_Fouling);
        }

        protected void Update_Fouling(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateEditInput(InputID.Fouling, chain, reset, el, Calculation.GetFoulingEdit, ChainUpdate_Fouling);
        }

        protected void AddInput_Motorfrequence()
        {
            // The slider row has a label (field 0) and a number (field 1). The slider value is
            // rounded to an int before comparing, so 49.4 and 49.6 store 49 and 50. Math.Round
            // rounds halves to even, so 50.5 gives 50 and 51.5 gives 52.
            AddElement((int)InputID.MotorFrequence, InputElementType.LabelSlider, (s, e) =>
            {
                if (IsValue<double>(e, 1) && (int)Math.Round((double)e.value) != InputData.FCMotorFrequence)
                    ApplyChange(() => InputData.FCMotorFrequence = (int)Math.Round((double)e.value), ChainUpdate_MotorFrequence);
            }, Update_MotorFrequence, Label("FLH_ComprFreq"), new InputNumber(Calculation.Options, 0, true));
        }

        protected void Update_MotorFrequence(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.MotorFrequence);
            // The unit field index is -1 because this element has only a label and a number; the
            // slider result takes no reset flag.
            if (el != null)
                UpdateEditField(Calculation.GetFreqSlider(), el, 1, -1);
            if (chain == UIChainMode.Chained)
                ChainUpdate_MotorFrequence(chain, reset);
        }

        protected void AddInput_SlidingPowerControl()
        {
            // This slider writes the same InputData.CapReg as the capacity regulation combobox.
            // The double is cast to float before the exact comparison, and the number starts at
            // 100 until the first update.
            AddElement((int)InputID.SlidingPowerControl, InputElementType.LabelSlider, (s, e) =>
            {
                if (IsValue<double>(e, 1) && (float)(double)e.value != InputData.CapReg)
                    ApplyChange(() => InputData.CapReg = (float)(double)e.value, ChainUpdate_SlidingPowerControl);
            }, Update_SlidingPowerControl, Label("GLOB_LeistRegl"), new InputNumber(Calculation.Options, 100, true));
        }

        protected void Update_SlidingPowerControl(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.SlidingPowerControl);
            // Like the frequency slider, it fills only field 1 and passes -1 for the unit field,
            // since the element has no third field.
            if (el != null)
                UpdateEditField(Calculation.GetCRSteplessSlider(), el, 1, -1);
            if (chain == UIChainMode.Chained)
                ChainUpdate_SlidingPowerControl(chain, reset);
        }

        #endregion
    }
}

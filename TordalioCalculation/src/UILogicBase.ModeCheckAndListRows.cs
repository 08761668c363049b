/*
 * Builds and refreshes the input rows that the modules share. Each row has an AddInput_X method,
 * which creates the element with its fields and a change handler, and an Update_X method, which
 * refills the fields from the calculation. A handler acts only when the new value differs from
 * InputData, and then hands the store and a ChainUpdate_X to ApplyChange. Update_X looks up its
 * element when none is passed and, only in Chained mode, passes on to ChainUpdate_X. By default
 * that goes to ChainUpdate_First, and a module overrides it to update its next row. Compressor
 * lists and operating point lines encode their position in the element id.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// Rows with a mode and a value, check rows, power control, compressor lists of the circles, operating point matrix,
    /// groups and labels; the ChainUpdate_ methods the modules override.
    /// </summary>
    public partial class UILogicBase
    {
        #region mode and value rows (combobox, edit, unit) -----------------------------------

        /// <summary>
        /// Shared by the rows with a mode list in field 0 and a number in field 1. A new mode is
        /// stored and the edit fetched with edit(true), so fields 1 and 2 match that mode. A number
        /// is stored only when it differs from get() beyond CompareHelper's tolerance.
        /// </summary>
        private void AddModeEditInput<T>(InputID id, Func<T> getMode, Action<T> setMode, Func<double> get, Action<double> set,
                                         Func<bool, EditResult> edit, Action<UIChainMode, UIResetMode> chainUpdate,
                                         Action<UIChainMode, UIResetMode, InputElement> update)
        {
            // s is the InputElement whose SetField raised the event.
            AddModeEditRow(id, (s, e) =>
            {
                InputElement el = (InputElement)s;
                if (IsValue<T>(e, 0) && !Equals(e.value, getMode()))
                    ApplyChange(() => { setMode((T)e.value); UpdateEditField(edit(true), el, 1, 2); }, chainUpdate);
                else if (IsValue<double>(e, 1) && !CompareHelper.IsEqual((double)e.value, get()))
                    ApplyChange(() => set((double)e.value), chainUpdate);
            }, update);
        }

        /// <summary>
        /// Common refresh of these rows: fillModes refills the mode list and stores its selection,
        /// then the edit is fetched, with reset only in Reset mode.
        /// </summary>
        private void UpdateModeEditInput(InputID id, UIChainMode chain, UIResetMode reset, InputElement el, Func<InputElement, object> fillModes,
                                         Func<bool, EditResult> edit, Action<UIChainMode, UIResetMode> chainUpdate)
        {
            el = el ?? FindElement(id);
            if (el != null)
            {
                fillModes(el);
                UpdateEditField(edit(reset == UIResetMode.Reset), el, 1, 2);
            }
            // The chain goes on even when the row is not in the panel.
            if (chain == UIChainMode.Chained)
                chainUpdate(chain, reset);
        }

        protected void AddInput_TempLiquid()
        {
            // Binds the generic row to the liquid temperature: InputData's mode and value, the
            // calculation's edit, and this row's chain and update methods; the other mode rows
            // below follow the same pattern.
            AddModeEditInput(InputID.TempLiquid, () => InputData.LiqTempMode, m => InputData.LiqTempMode = m, () => InputData.TempLiquid,
                v => InputData.TempLiquid = v, Calculation.GetTempLiquidEdit, ChainUpdate_TempLiquid, Update_TempLiquid);
        }

        protected void Update_TempLiquid(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.TempLiquid, chain, reset, el, e =>
            {
                // The mode list comes from the calculation, fresh in Reset mode; the value
                // FillComboBox returns is written to InputData, and nothing is written when it
                // returns null.
                GetLiqTempListModeResult res = Calculation.GetLiqTempModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetLiqTempModeList");
                if (v != null)
                    InputData.LiqTempMode = (enLiqTempMode)v;
                return v;
            }, Calculation.GetTempLiquidEdit, ChainUpdate_TempLiquid);
        }

        protected void AddInput_TempLiquidSubc()
        {
            AddModeEditInput(InputID.TempLiquidSubc, () => InputData.LiqTempSubcMode, m => InputData.LiqTempSubcMode = m, () => InputData.TempLiquidSubc,
                v => InputData.TempLiquidSubc = v, Calculation.GetTempLiquidSubcEdit, ChainUpdate_TempLiquidSubc, Update_TempLiquidSubc);
        }

        protected void Update_TempLiquidSubc(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.TempLiquidSubc, chain, reset, el, e =>
            {
                GetLiqTempSubcListModeResult res = Calculation.GetLiqTempSubcModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetLiqTempSubcModeList");
                if (v != null)
                    InputData.LiqTempSubcMode = (enLiqTempSubcMode)v;
                return v;
            }, Calculation.GetTempLiquidSubcEdit, ChainUpdate_TempLiquidSubc);
        }

        protected void AddInput_TempSuction()
        {
            AddModeEditInput(InputID.TempSuction, () => InputData.SucTempMode, m => InputData.SucTempMode = m, () => InputData.TempSuction,
                v => InputData.TempSuction = v, Calculation.GetTempSuctionEdit, ChainUpdate_TempSuction, Update_TempSuction);
        }

        protected void Update_TempSuction(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.TempSuction, chain, reset, el, e =>
            {
                GetSucTempModeListResult res = Calculation.GetSucTempModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetSucTempModeList");
                if (v != null)
                    InputData.SucTempMode = (enSucTempMode)v;
                return v;
            }, Calculation.GetTempSuctionEdit, ChainUpdate_TempSuction);
        }

        protected void AddInput_TempDiffCond()
        {
            AddModeEditInput(InputID.TempDiffCond, () => InputData.TempDiffCondMode, m => InputData.TempDiffCondMode = m, () => InputData.TempDiffCond,
                v => InputData.TempDiffCond = v, Calculation.GetTempDiffCondEdit, ChainUpdate_TempDiffCond, Update_TempDiffCond);
            // FindElement returns the row just added, so the info button is attached after
            // AddModeEditInput.
            FindElement(InputID.TempDiffCond).ActionButton1 = InfoButton(UILogicButtonAction.TempDiffCondInfo);
        }

        protected void Update_TempDiffCond(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.TempDiffCond, chain, reset, el, e =>
            {
                GetTempDiffCondModeListResult res = Calculation.GetTempDiffCondModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetTempDiffCondModeList");
                if (v != null)
                    InputData.TempDiffCondMode = (enTempDiffCondMode)v;
                return v;
            }, Calculation.GetTempDiffCondEdit, ChainUpdate_TempDiffCond);
        }

        protected void AddInput_CondTempCap()
        {
            AddModeEditInput(InputID.CondTempCap, () => InputData.CondTempCapMode, m => InputData.CondTempCapMode = m, () => InputData.TempCond,
                v => InputData.TempCond = v, Calculation.GetCondTempCapEdit, ChainUpdate_CondTempCap, Update_CondTempCap);
        }

        protected void Update_CondTempCap(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.CondTempCap, chain, reset, el, e =>
            {
                GetCondTempCapModeListResult res = Calculation.GetCondTempCapModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetCondTempCapModeList");
                if (v != null)
                    InputData.CondTempCapMode = (enCondTempCapMode)v;
                return v;
            }, Calculation.GetCondTempCapEdit, ChainUpdate_CondTempCap);
        }

        protected void AddInput_WaterOutTempVol()
        {
            AddModeEditInput(InputID.WaterOutTempVol, () => InputData.WaterOutTempVolMode, m => InputData.WaterOutTempVolMode = m, () => InputData.WaterOutTempVol,
                v => InputData.WaterOutTempVol = v, Calculation.GetWaterOutTempVolEdit, ChainUpdate_WaterOutTempVol, Update_WaterOutTempVol);
        }

        protected void Update_WaterOutTempVol(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdateModeEditInput(InputID.WaterOutTempVol, chain, reset, el, e =>
            {
                GetWaterOutTempVolModeListResult res = Calculation.GetWaterOutTempVolModeList(reset == UIResetMode.Reset);
                object v = FillComboBox(e, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetWaterOutTempVolModeList");
                if (v != null)
                    InputData.WaterOutTempVolMode = (enWaterOutTempVolMode)v;
                return v;
            }, Calculation.GetWaterOutTempVolEdit, ChainUpdate_WaterOutTempVol);
        }

        /// <summary>
        /// External oil cooling: the method and, for the methods with a value, the gas or oil temperature.
        /// </summary>
        protected void AddInput_ExternalOilCooling()
        {
            // Unlike the generic mode rows, the number here goes to one of two InputData values,
            // chosen by the current method.
            AddModeEditRow(InputID.ExternalOilCooling, (s, e) =>
            {
                if (IsValue<enExternalOilCooling>(e, 0) && (enExternalOilCooling)e.value != InputData.ExternalOilCoolingMethod)
                    ApplyChange(() => InputData.ExternalOilCoolingMethod = (enExternalOilCooling)e.value, ChainUpdate_ExternalOilCooling);
                else if (IsValue<double>(e, 1))
                {
                    double v = (double)e.value;
                    // A number entered while any other method is selected is not stored.
                    if (InputData.ExternalOilCoolingMethod == enExternalOilCooling.MaxGasTemp && !CompareHelper.IsEqual(v, InputData.ExternalOilCoolingMaxGasTemp))
                        ApplyChange(() => InputData.ExternalOilCoolingMaxGasTemp = v, ChainUpdate_ExternalOilCooling);
                    else if (InputData.ExternalOilCoolingMethod == enExternalOilCooling.OilInjectionTemp && !CompareHelper.IsEqual(v, InputData.ExternaltOilCoolingOilInjectionTemp))
                        ApplyChange(() => InputData.ExternaltOilCoolingOilInjectionTemp = v, ChainUpdate_ExternalOilCooling);
                }
            }, Update_ExternalOilCooling);
        }

        protected void Update_ExternalOilCooling(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            // Each method entry carries its own limits, value, enabled state and texts, so the
            // edit is built from the selected entry instead of a separate call.
            el = el ?? FindElement(InputID.ExternalOilCooling);
            if (el != null)
            {
                GetExternalOilCoolingMethodListResult res = Calculation.GetExternalOilCoolingMethodList();
                object v = FillComboBox(el, 0, res, res.Data.ConvertAll(d => Item(d.text, d.type)), "GetExternalOilCoolingMethodList");
                // If the selection matches no entry, InputData and fields 1 and 2 stay as they
                // were.
                int i = res.Data.FindIndex(d => Equals(d.type, v));
                if (i >= 0)
                {
                    InputData.ExternalOilCoolingMethod = res.Data[i].type;
                    EditResult edit = new EditResult(res.Data[i].lowLimit, res.Data[i].highLimit);
                    edit.Value = res.Data[i].value;
                    edit.Enabled = res.Data[i].enabled;
                    edit.Text = res.autoText;
                    edit.Unit = res.unitText;
                    UpdateEditField(edit, el, 1, 2);
                }
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ExternalOilCooling(chain, reset);
        }

        /// <summary>
        /// Useful superheat: check button (superheat counted as useful) with the value.
        /// </summary>
        protected void AddInput_TempUsefulSuperheat()
        {
            // Fields: check button, number, label. Checking stores the flag and refetches the edit
            // with reset, so fields 1 and 2 match the new state. The number is stored only when it
            // differs beyond the tolerance.
            AddElement((int)InputID.TempUsefulSuperheat, InputElementType.CheckBoxEditLabel, (s, e) =>
            {
                InputElement el = (InputElement)s;
                if (IsValue<bool>(e, 0) && (bool)e.value != InputData.Flags_UsefulSuperheat)
                    ApplyChange(() =>
                    {
                        InputData.Flags_UsefulSuperheat = (bool)e.value;
                        UpdateEditField(Calculation.GetUsefulSuperheatEdit(true), el, 1, 2);
                    }, ChainUpdate_TempUsefulSuperheat);
                else if (IsValue<double>(e, 1) && !CompareHelper.IsEqual((double)e.value, InputData.TempUsefSuperh))
                    ApplyChange(() => InputData.TempUsefSuperh = (double)e.value, ChainUpdate_TempUsefulSuperheat);
            }, Update_TempUsefulSuperheat,
                new InputCheckButton(Calculation.Options, "GLOB_UsefSuperh", true, InputData.Flags_UsefulSuperheat, true),
                new InputNumber(Calculation.Options, 0, true), Label("", false)).ActionButton1 = InfoButton(UILogicButtonAction.TempUseSuperheatInfo);
        }

        protected void Update_TempUsefulSuperheat(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.TempUsefulSuperheat);
            if (el != null)
            {
                // The check button shows InputData's flag, not a value from the calculation.
                el.Fields[0].Value = InputData.Flags_UsefulSuperheat;
                UpdateEditField(Calculation.GetUsefulSuperheatEdit(reset == UIResetMode.Reset), el, 1, 2);
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_TempUsefulSuperheat(chain, reset);
        }

        /// <summary>
        /// Compressor speed given by the user (check button: individual drive) or by the drive.
        /// </summary>
        protected void AddInput_ComprRPM2(bool withDriveCheck)
        {
            // Same shape as the useful superheat row; with withDriveCheck false the check button
            // is hidden while the number stays.
            AddElement((int)InputID.ComprRPM2, InputElementType.CheckBoxEditLabel, (s, e) =>
            {
                InputElement el = (InputElement)s;
                if (IsValue<bool>(e, 0) && (bool)e.value != InputData.DriveIndiv)
                    ApplyChange(() =>
                    {
                        InputData.DriveIndiv = (bool)e.value;
                        UpdateEditField(Calculation.GetComprRpmEdit(true), el, 1, 2);
                    }, ChainUpdate_ComprRPM2);
                else if (IsValue<double>(e, 1) && !CompareHelper.IsEqual((double)e.value, InputData.ComprRPM))
                    ApplyChange(() => InputData.ComprRPM = (double)e.value, ChainUpdate_ComprRPM2);
            }, Update_ComprRPM2,
                new InputCheckButton(Calculation.Options, "FOHF_VDreh", true, InputData.DriveIndiv, true),
                new InputNumber(Calculation.Options, 0, true), Label("", false)).Fields[0].Visible = withDriveCheck;
        }

        protected void Update_ComprRPM2(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ComprRPM2);
            if (el != null)
            {
                el.Fields[0].Value = InputData.DriveIndiv;
                UpdateEditField(Calculation.GetComprRpmEdit(reset == UIResetMode.Reset), el, 1, 2);
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_ComprRPM2(chain, reset);
        }

        #endregion

        #region check rows --------------------------------------------------------------------

        /// <summary>
        /// A check row shows the calculation's value and enabled state in field 0.
        /// </summary>
        private static void ShowCheck(InputElement el, CheckResult res)
        {
            el.Fields[0].Value = res.Value;
            el.Fields[0].Enabled = res.Enabled;
        }

        protected void AddInput_IncOldTypes()
        {
            AddCheckRow(InputID.IncOldTypes, "PAR_InclOldTypes", (s, e) =>
            {
                if (IsValue<bool>(e, 0) && (bool)e.value != InputData.InclOldTypes)
                    ApplyChange(() => InputData.InclOldTypes = (bool)e.value, ChainUpdate_IncOldTypes);
            }, Update_IncOldTypes);
        }

        /// <summary>
        /// The check result is fetched fresh in Reset mode.
        /// </summary>
        protected void Update_IncOldTypes(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.IncOldTypes);
            if (el != null)
                ShowCheck(el, Calculation.GetInclOldCheck(reset == UIResetMode.Reset));
            if (chain == UIChainMode.Chained)
                ChainUpdate_IncOldTypes(chain, reset);
        }

        protected void AddInput_Economizer()
        {
            AddCheckRow(InputID.Economizer, "SEL_OpMode_HSCS_ECO", (s, e) =>
            {
                // The check button reflects whether OpMode equals EconomizerOpMode; unchecking
                // sets Standard.
                if (IsValue<bool>(e, 0) && (bool)e.value != (InputData.OpMode == EconomizerOpMode))
                    ApplyChange(() => InputData.OpMode = (bool)e.value ? EconomizerOpMode : enOpMode.Standard, ChainUpdate_Economizer);
            }, Update_Economizer).ActionButton1 = InfoButton(UILogicButtonAction.EconomizerInfo);
        }

        protected void Update_Economizer(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.Economizer);
            if (el != null)
                ShowCheck(el, Calculation.GetEconomizerCheck(reset == UIResetMode.Reset));
            if (chain == UIChainMode.Chained)
                ChainUpdate_Economizer(chain, reset);
        }

        protected void AddInput_ExpandedLimits()
        {
            AddCheckRow(InputID.ExpandedLimits, "GLOB_ExpLimits", (s, e) =>
            {
                if (IsValue<bool>(e, 0) && (bool)e.value != InputData.Flags_ExpLimits)
                    ApplyChange(() => InputData.Flags_ExpLimits = (bool)e.value, ChainUpdate_ExpandedLimits);
            }, Update_ExpandedLimits);
        }

        protected void Update_ExpandedLimits(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.ExpandedLimits);
            if (el != null)
                ShowCheck(el, Calculation.GetExpandedLimitsCheck(reset == UIResetMode.Reset));
            if (chain == UIChainMode.Chained)
                ChainUpdate_ExpandedLimits(chain, reset);
        }

        protected void AddInput_LiquidSubCooler()
        {
            AddCheckRow(InputID.LiquidSubCooler, "F2HK_CUk", (s, e) =>
            {
                if (IsValue<bool>(e, 0) && (bool)e.value != InputData.Flags_Subcooler)
                    ApplyChange(() => InputData.Flags_Subcooler = (bool)e.value, ChainUpdate_LiquidSubCooler);
            }, Update_LiquidSubCooler);
        }

        protected void Update_LiquidSubCooler(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            el = el ?? FindElement(InputID.LiquidSubCooler);
            if (el != null)
                ShowCheck(el, Calculation.GetLiquidSubCoolerCheck(reset == UIResetMode.Reset));
            if (chain == UIChainMode.Chained)
                ChainUpdate_LiquidSubCooler(chain, reset);
        }

        #endregion

        #region power control (one radio button per capacity control type) -----------------

        /// <summary>
        /// One radio row per capacity control type; PowerControlType derives the type from the
        /// element id.
        /// </summary>
        private void AddPowerControlInput(InputID id, Action<UIChainMode, UIResetMode> chainUpdate,
                                          Action<UIChainMode, UIResetMode, InputElement> update, UILogicButtonAction? info)
        {
            AddElement((int)id, InputElementType.RadioLabel, (s, e) =>
            {
                enPowCtrlType type = PowerControlType(id);
                // An event with false is ignored, so only the radio being checked acts. After
                // storing the type all four rows are refreshed unchained, so each radio shows
                // whether its own type is the stored one.
                if (IsValue<bool>(e, 0) && (bool)e.value && InputData.PowerCtrlType != type)
                    ApplyChange(() =>
                    {
                        // Stored before the refreshes so every radio compares against the new
                        // type.
                        InputData.PowerCtrlType = type;
                        Update_PowerControlNone(UIChainMode.Unchained, UIResetMode.Normal);
                        Update_PowerControlCR2(UIChainMode.Unchained, UIResetMode.Normal);
                        Update_PowerControlVaripack(UIChainMode.Unchained, UIResetMode.Normal);
                        Update_PowerControlStepped(UIChainMode.Unchained, UIResetMode.Normal);
                    }, chainUpdate);
            }, update, new InputRadioButton(Calculation.Options, "SEL_PowCtrlType_" + PowerControlType(id), true, false, true))
                .ActionButton1 = info.HasValue ? InfoButton(info.Value) : null;
        }

        private void UpdatePowerControlInput(InputID id, UIChainMode chain, UIResetMode reset, InputElement el, Action<UIChainMode, UIResetMode> chainUpdate)
        {
            el = el ?? FindElement(id);
            if (el != null)
            {
                enPowCtrlType type = PowerControlType(id);
                // Visibility of each type comes from the calculation; only the Varipack radio can
                // be disabled, by the calculation's Varipack state.
                el.IsVisible = Calculation.IsPowerControlTypeVisible(type);
                el.Fields[0].Value = InputData.PowerCtrlType == type;
                if (id == InputID.PowerControlVaripack)
                    el.Fields[0].Enabled = Calculation.GetPowerControlVaripack().Enabled;
            }
            if (chain == UIChainMode.Chained)
                chainUpdate(chain, reset);
        }

        protected void AddInput_PowerControlNone()
        {
            AddPowerControlInput(InputID.PowerControlNone, ChainUpdate_PowerControlNone, Update_PowerControlNone, null);
        }

        protected void Update_PowerControlNone(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdatePowerControlInput(InputID.PowerControlNone, chain, reset, el, ChainUpdate_PowerControlNone);
        }

        protected void AddInput_PowerControlCR2()
        {
            AddPowerControlInput(InputID.PowerControlCR2, ChainUpdate_PowerControlCR2, Update_PowerControlCR2, UILogicButtonAction.Cr2PowerControlInfo);
        }

        protected void Update_PowerControlCR2(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdatePowerControlInput(InputID.PowerControlCR2, chain, reset, el, ChainUpdate_PowerControlCR2);
        }

        protected void AddInput_PowerControlVaripack()
        {
            AddPowerControlInput(InputID.PowerControlVaripack, ChainUpdate_PowerControlVaripack, Update_PowerControlVaripack, UILogicButtonAction.VaripackPowerControlInfo);
        }

        protected void Update_PowerControlVaripack(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdatePowerControlInput(InputID.PowerControlVaripack, chain, reset, el, ChainUpdate_PowerControlVaripack);
        }

        protected void AddInput_PowerControlStepped()
        {
            AddPowerControlInput(InputID.PowerControlStepped, ChainUpdate_PowerControlStepped, Update_PowerControlStepped, null);
        }

        protected void Update_PowerControlStepped(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            UpdatePowerControlInput(InputID.PowerControlStepped, chain, reset, el, ChainUpdate_PowerControlStepped);
        }

        #endregion

        #region compressor lists of the circles (PAR) ----------------------------------------

        /// <summary>
        /// Circle 1 starts at 200 and circle 2 at 300. A circle's lists take base + n and its count
        /// row base + CircleCountSlot. The id decoding in ChangeEvent_CircleCompr and
        /// Update_CircleComprList3 holds only while these stay below 100.
        /// </summary>
        private static int CircleBaseId(int circle)
        {
            return 100 * (circle + 1);
        }

        /// <summary>
        /// Count of compressors of a circle and one type list per compressor.
        /// </summary>
        protected void AddInput_CircleComprList(int circle)
        {
            int baseId = CircleBaseId(circle);
            AddElement(baseId + CircleCountSlot, InputElementType.LabelComboBox, (s, e) =>
            {
                // A new count is stored, all lists refilled and the circle's rows shown or hidden
                // to match; circle 1 chains through ChainUpdate_CircleComprList1, any other
                // through ChainUpdate_CircleComprList2.
                if (IsValue<int>(e, 1) && (int)e.value != InputData.GetNumbOfCompr(circle))
                    ApplyChange(() =>
                    {
                        InputData.SetNumbOfCompr(circle, (int)e.value);
                        Update_CircleComprList(UIChainMode.Unchained, UIResetMode.Normal);
                        ShowCircleComprListElements(circle);
                    }, circle == 1 ? (Action<UIChainMode, UIResetMode>)ChainUpdate_CircleComprList1 : ChainUpdate_CircleComprList2);
            }, Update_CircleComprList, Label("PAR_Cnt"), new InputComboBox(Calculation.Options, null, true));
            // List rows get no update method of their own; Update_CircleComprList refills them
            // all.
            for (int n = 0; n < MaxCircleCompr; n++)
                AddElement(baseId + n, InputElementType.LabelComboBox, ChangeEvent_CircleCompr, null,
                    Label("# " + (n + 1), false), new InputComboBox(Calculation.Options, null, true));
        }

        private void ChangeEvent_CircleCompr(object sender, InputChangeEventArgs e)
        {
            InputElement el = (InputElement)sender;
            // Decodes the id, e.g. 302 gives circle 2 and compressor index 2, which the
            // calculation sees as compressor 3.
            int circle = el.ElementId / 100 - 1;
            int cno = el.ElementId % 100;
            // Ignores other fields and a type equal to the stored one.
            if (!IsValue<string>(e, 1) || (string)e.value == InputData.GetSelPerCompr(cno, circle).Ctype)
                return;
            // The chosen type must be in the list now available for this compressor; an unknown
            // type changes nothing.
            GetCircleComprListResult list = Calculation.GetCircleComprList(false, null, circle, cno + 1);
            GetComprListResult.comprdata compr = list.GetAvailTypes(circle, cno + 1).Find(c => c.type == (string)e.value);
            // The chain is chosen by circle as in the count handler.
            if (compr != null)
                ApplyChange(() => ChangeAllComprSelBoxesInARow(cno, circle, el.ElementId, compr),
                    circle == 1 ? (Action<UIChainMode, UIResetMode>)ChainUpdate_CircleComprList1 : ChainUpdate_CircleComprList2);
        }

        /// <summary>
        /// A type was chosen in the list of compressor cno of the circle (modules also set the following lists).
        /// </summary>
        protected virtual void ChangeAllComprSelBoxesInARow(int cno, int circle, int elid, GetComprListResult.comprdata compr)
        {
            // Reads the entry, sets type and text, and writes it back through SetSelPerCompr.
            CalculationInput.selpercomprdata selcompr = InputData.GetSelPerCompr(cno, circle);
            selcompr.Ctype = compr.type;
            selcompr.Ctext = compr.text;
            InputData.SetSelPerCompr(selcompr, cno, circle);
        }

        /// <summary>
        /// The compressors of the circles take the newly selected compressor type.
        /// </summary>
        protected void ResetCircleCompressor()
        {
            // Every slot of both circles takes the main selected type, including slots beyond the
            // current count.
            for (int circle = 1; circle <= 2; circle++)
                for (int i = 0; i < InputData.GetSelPerComprArrayCount(circle); i++)
                {
                    CalculationInput.selpercomprdata selcompr = InputData.GetSelPerCompr(i, circle);
                    selcompr.Ctype = InputData.ComprType;
                    selcompr.Ctext = InputData.ComprTypeTxt;
                    InputData.SetSelPerCompr(selcompr, i, circle);
                }
        }

        protected void Update_CircleComprList(UIChainMode chain, UIResetMode reset, InputElement el = null)
        {
            // el is not used; both circles are refreshed, and a circle without a count row is
            // skipped.
            for (int circle = 1; circle <= 2; circle++)
            {
                InputElement countEl = FindElement(CircleBaseId(circle) + CircleCountSlot);
                if (countEl == null)
                    continue;
                // Fetched for compressor 1, with reset in Reset mode; this result then feeds the
                // per-compressor refills.
                GetCircleComprListResult list = Calculation.GetCircleComprList(reset == UIResetMode.Reset, null, circle, 1);
                int max = circle == 1 ? list.MaxCprCnt1 : list.MaxCprCnt2;
                List<ComboBoxElement> items = new List<ComboBoxElement>();
                // Circle 1 offers 1 to max compressors, circle 2 also 0: with max 3 the lists are
                // 1–3 and 0–3.
                for (int i = (circle == 1 ? 1 : 0); i <= max; i++)
                    items.Add(Item(i.ToString(), i));
                // If the stored count is not in the list, FindIndex gives −1 as the selected
                // index.
                int count = InputData.GetNumbOfCompr(circle);
                ((InputComboBox)countEl.Fields[1]).UpdateComboBox(items.ToArray(), items.FindIndex(it => (int)it.value == count));
                // The list result is threaded through the calls, each compressor's refill starting
                // from the previous one's result.
                for (int n = 0; n < MaxCircleCompr; n++)
                    list = Update_CircleComprList3(UIChainMode.Unchained, UIResetMode.Normal, null, CircleBaseId(circle) + n, list, enSeries.Auto);
            }
            // Always chains through ChainUpdate_CircleComprList1, whichever circle was refreshed.
            if (chain == UIChainMode.Chained)
                ChainUpdate_CircleComprList1(chain, reset);
        }

        /// <summary>
        /// Fills the type list of one compressor (element eid); types of the given series only, if any.
        /// Returns the circle list for the next compressor.
        /// </summary>
        protected GetCircleComprListResult Update_CircleComprList3(UIChainMode chain, UIResetMode reset, InputElement el, int eid,
                                                                   GetCircleComprListResult comprlist, enSeries serie)
        {
            el = el ?? FindElement(eid);
            // Same id decoding as ChangeEvent_CircleCompr.
            int circle = eid / 100 - 1;
            int cno = eid % 100;
            // Slots past the stored array are left unchanged.
            if (el != null && cno < InputData.GetSelPerComprArrayCount(circle))
            {
                // Reset is passed only in Reset mode when no list came in; a passed list is handed
                // to the calculation for this compressor.
                comprlist = Calculation.GetCircleComprList(reset == UIResetMode.Reset && comprlist == null, comprlist, circle, cno + 1);
                List<GetComprListResult.comprdata> types = comprlist.GetAvailTypes(circle, cno + 1);
                // The series filter applies only if at least one type has that series; otherwise
                // all types stay.
                if (serie != enSeries.Auto && types.Exists(t => t.serie == serie))
                    types = types.FindAll(t => t.serie == serie);
                CalculationInput.selpercomprdata selcompr = InputData.GetSelPerCompr(cno, circle);
                int idx = types.FindIndex(t => t.type == selcompr.Ctype);
                // A stored type missing from the list is replaced by the first type, but only for
                // compressors within the count; later slots keep their type and get index −1.
                if (idx < 0 && types.Count > 0 && cno < InputData.GetNumbOfCompr(circle))
                {
                    idx = 0;
                    selcompr.Ctype = types[0].type;
                    selcompr.Ctext = types[0].text;
                    InputData.SetSelPerCompr(selcompr, cno, circle);
                }
                ((InputComboBox)el.Fields[1]).UpdateComboBox(types.ConvertAll(t => Item(t.text, t.type)).ToArray(), idx);
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_CircleComprList3(chain, reset);
            // Returned so the caller can pass it to the next compressor.
            return comprlist;
        }

        /// <summary>
        /// Shows the count and the lists of a circle in PAR mode (the lists up to the count); true if shown.
        /// </summary>
        protected bool ShowCircleComprListElements(int circle)
        {
            InputElement countEl = FindElement(CircleBaseId(circle) + CircleCountSlot);
            if (countEl == null)
                return false;
            // Shown only in PAR mode and only when the count list has entries; list row n is
            // visible while n is below the circle's count, e.g. count 2 shows rows 0 and 1.
            bool show = InputData.ModePAR && ((InputComboBox)countEl.Fields[1]).Elements.Length > 0;
            countEl.IsVisible = show;
            for (int n = 0; n < MaxCircleCompr; n++)
            {
                InputElement el = FindElement(CircleBaseId(circle) + n);
                if (el != null)
                    el.IsVisible = show && n < InputData.GetNumbOfCompr(circle);
            }
            return show;
        }

        #endregion

        #region operating point matrix (PAR / EER) ------------------------------------------

        /// <summary>
        /// Count of operating points, the column headers and one line (load, to, tc or tamb, weight) per point.
        /// </summary>
        protected void AddInput_OpPointsMatrix()
        {
            // Count row, a header row of five labels and MaxOpPointLines lines; line i has id
            // OpPointLineId + i, which the line handler turns back into the point index.
            AddElement((int)InputID.OpPointsMatrixCount, InputElementType.LabelComboBox, (s, e) =>
            {
                // A new count is stored, the matrix refilled and the lines shown or hidden to
                // match.
                if (IsValue<int>(e, 1) && (int)e.value != InputData.NumbOfOpPoints)
                    ApplyChange(() =>
                    {
                        InputData.NumbOfOpPoints = (int)e.value;
                        Update_OpPointsMatrix(UIChainMode.Unchained, UIResetMode.Normal);
                        ShowOpPointsMatrixElements();
                    }, ChainUpdate_OpPointsMatrix_Hdln);
            }, Update_OpPointsMatrix, Label("PAR_perfsteps"), new InputComboBox(Calculation.Options, InputData.NumbOfOpPoints, true));
            AddElement((int)InputID.OpPointsMatrix, InputElementType.Label5, null, null,
                Label("", false), Label("", false), Label("", false), Label("", false), Label("", false))
                .ActionButton1 = InfoButton(UILogicButtonAction.OpPointMatrixInfo);
            // Line fields: number label, four numbers for Load, Temp0, TempCA and Wght, and a
            // trailing label.
            for (int i = 0; i < MaxOpPointLines; i++)
                AddElement(OpPointLineId + i, InputElementType.LabelEdit4Label, ChangeEvent_OpPointsMatrixLine, null,
                    Label((i + 1).ToString(), false), new InputNumber(Calculation.Options, 0, true), new InputNumber(Calculation.Options, 0, true),
                    new InputNumber(Calculation.Options, 0, true), new InputNumber(Calculation.Options, 0, true), Label("", false));
        }

        private void ChangeEvent_OpPointsMatrixLine(object sender, InputChangeEventArgs e)
        {
            int i = ((InputElement)sender).ElementId - OpPointLineId;
            // Only fields 1 to 4 with a double are taken, and only for lines with a stored point.
            if (e.fieldIndex < 1 || e.fieldIndex > 4 || !(e.value is double) || i >= InputData.SelPerOpPoints.Count)
                return;
            double v = (double)e.value;
            // The field index picks the member to set; the point is stored only when IsNotEqual
            // reports a difference from the stored point.
            CalculationInput.selperoppointdata point = InputData.GetSelPerOpPoints(i);
            switch (e.fieldIndex)
            {
                case 1: point.Load = v; break;
                case 2: point.Temp0 = v; break;
                case 3: point.TempCA = v; break;
                default: point.Wght = v; break;
            }
            if (point.IsNotEqual(InputData.GetSelPerOpPoints(i)))
                ApplyChange(() => InputData.SetSelPerOpPoints(i, point), ChainUpdate_OpPointsMatrix_Line);
        }

        protected void Update_OpPointsMatrix(UIChainMode chain, UIResetMode reset, InputElement countEl = null)
        {
            countEl = countEl ?? FindElement(InputID.OpPointsMatrixCount);
            if (countEl != null)
            {
                // The count list offers 1 up to the smaller of the calculation's maximum and
                // MaxOpPointLines; SelOpCnt 3 selects index 2, the entry "3".
                GetOpPointsMatrixResult res = Calculation.GetOpPointsMatrix(reset == UIResetMode.Reset);
                List<ComboBoxElement> items = new List<ComboBoxElement>();
                for (int i = 1; i <= Math.Min(res.MaxOpCnt, MaxOpPointLines); i++)
                    items.Add(Item(i.ToString(), i));
                ((InputComboBox)countEl.Fields[1]).UpdateComboBox(items.ToArray(), res.SelOpCnt - 1);
                InputElement head = FindElement(InputID.OpPointsMatrix);
                string[] headers = { res.hdln1, res.hdln2, res.hdln3, res.hdln4 };
                for (int k = 0; k < 4; k++)
                    ((InputLabel)head.Fields[k + 1]).UpdateText(headers[k] ?? "", false);
                // The first header label stays visible; the other four are shown only when their
                // text is not empty.
                head.ShowFields(true, !string.IsNullOrEmpty(res.hdln1), !string.IsNullOrEmpty(res.hdln2), !string.IsNullOrEmpty(res.hdln3), !string.IsNullOrEmpty(res.hdln4));
                double[] min = { res.Min1, res.Min2, res.Min3, res.Min4 };
                double[] max = { res.Max1, res.Max2, res.Max3, res.Max4 };
                for (int i = 0; i < MaxOpPointLines; i++)
                {
                    InputElement line = FindElement(OpPointLineId + i);
                    // Lines without data from the calculation keep their previous values and
                    // limits.
                    if (line == null || i >= res.Data.Count)
                        continue;
                    GetOpPointsMatrixResult.oplistdata d = res.Data[i];
                    double[] values = { d.value1, d.value2, d.value3, d.value4 };
                    bool[] visible = { d.visible1, d.visible2, d.visible3, d.visible4 };
                    bool[] enabled = { d.enabled1, d.enabled2, d.enabled3, d.enabled4 };
                    for (int k = 0; k < 4; k++)
                    {
                        InputNumber n = (InputNumber)line.Fields[k + 1];
                        // Limits are set before the value; setting Value also clears a rejected
                        // input, so the line shows the calculation's numbers again.
                        n.SetLimits(min[k], max[k]);
                        n.Value = values[k];
                        n.Visible = visible[k];
                        n.Enabled = enabled[k];
                    }
                }
            }
            if (chain == UIChainMode.Chained)
                ChainUpdate_OpPointsMatrix_Hdln(chain, reset);
        }

        /// <summary>
        /// Shows the matrix in PAR and EER mode, the lines up to the number of operating points.
        /// </summary>
        protected void ShowOpPointsMatrixElements()
        {
            // Visible in PAR or EER mode; line i also needs i below both NumbOfOpPoints and the
            // stored point count.
            bool show = InputData.ModePAR || InputData.ModeEER;
            foreach (InputID id in new[] { InputID.OpPointsMatrixCount, InputID.OpPointsMatrix })
            {
                InputElement el = FindElement(id);
                if (el != null)
                    el.IsVisible = show;
            }
            for (int i = 0; i < MaxOpPointLines; i++)
            {
                InputElement line = FindElement(OpPointLineId + i);
                if (line != null)
                    line.IsVisible = show && i < InputData.NumbOfOpPoints && i < InputData.SelPerOpPoints.Count;
            }
        }

        #endregion

        #region groups, title bars and labels ------------------------------------------------

        /// <summary>
        /// Group header; its check button opens and closes the group in the panel.
        /// </summary>
        protected void AddInput_Group(int id, string title, bool localize = true, bool expanded = true)
        {
            // The group row holds only the check button; the two null slots stay empty, and
            // InputElement skips null fields.
            AddElement(id, InputElementType.GroupBox, null, null,
                new InputCheckButton(Calculation.Options, title, localize, expanded, true), null, null);
        }

        protected void AddInput_TitleBar(int id, string title)
        {
            AddElement(id, InputElementType.TitleBar, null, null, Label(title));
        }

        protected void AddInput_Label(int id, string text, bool localize)
        {
            // Label row: text in field 0, the other three slots left empty.
            AddElement(id, InputElementType.Label4, null, null, Label(text, localize), null, null, null);
        }

        #endregion

        #region chain: the module overrides ChainUpdate_X with the update of its next row -----

        /// <summary>
        /// Each default passes the chain to ChainUpdate_First; a module overrides the ones whose
        /// next row differs.
        /// </summary>
        protected virtual void ChainUpdate_Method(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_Series(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_Refrigerants(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_BaseTemp(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CalcMethod(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_UsageType(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ComprKind(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_Capacity(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ComprType(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_IncOldTypes(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CircleComprList1(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        /// <summary>
        /// These two defaults go through ChainUpdate_CircleComprList1, so overriding it also
        /// changes the list 2 and 3 chains unless they are overridden too.
        /// </summary>
        protected virtual void ChainUpdate_CircleComprList2(UIChainMode chain, UIResetMode reset) { ChainUpdate_CircleComprList1(chain, reset); }
        protected virtual void ChainUpdate_CircleComprList3(UIChainMode chain, UIResetMode reset) { ChainUpdate_CircleComprList1(chain, reset); }
        protected virtual void ChainUpdate_Temp0(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempCond(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempAmbient(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_OpPointsMatrix_Hdln(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        /// <summary>
        /// Goes through ChainUpdate_OpPointsMatrix_Hdln, so an override there also covers line
        /// changes.
        /// </summary>
        protected virtual void ChainUpdate_OpPointsMatrix_Line(UIChainMode chain, UIResetMode reset) { ChainUpdate_OpPointsMatrix_Hdln(chain, reset); }
        protected virtual void ChainUpdate_Economizer(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_SubcMethod(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempLiquid(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempLiquidSubc(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempSuction(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempUsefulSuperheat(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempDiffCond(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_AdditionalCooling(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_TempMaxDischarge(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ExternalOilCooling(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CapacityRegulation(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_SlidingPowerControl(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ExpandedLimits(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_OpMode(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_LiquidSubCooler(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PowerControlNone(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PowerControlCR2(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PowerControlVaripack(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PowerControlStepped(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PowerFrequence(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_MotorVoltage(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_MotorFrequence(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ComprRPM(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ComprRPM2(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_MotorRPM(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_DriveType(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CoolingMedium(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_WaterConc(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_PassCount(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CondTempCap(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_WaterInTemp(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_WaterOutTempVol(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_Fouling(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_UsesFrequencyConverter(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_CompressorCountSelection(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }
        protected virtual void ChainUpdate_ModelSelection(UIChainMode chain, UIResetMode reset) { ChainUpdate_First(chain, reset); }

        #endregion
    }
}

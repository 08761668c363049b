/*
 * Configures and runs the OS compressor selection: it sets default inputs, reacts to input
 * changes, runs the design calculation and turns its raw result slots into operating-point
 * results, a result matrix and drawing data. CalculationOS overrides hooks of CalculationBase, so
 * the base class decides when each hook is called. The private flag refchanged is shared between
 * the refrigerant and suction-mode handlers and the suction-reset check. Several list getters
 * write their chosen entry back into Input, so calling one can change the state that later getters
 * and CalculateSingle read. CalculateSingle fills Output, which GetNormen, GetResultMatrix and the
 * schema methods then read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tordalio
{
    /// <summary>
    /// Supplies the OS-specific defaults, choice lists, limits and result mapping for the shared
    /// calculation workflow of CalculationBase.
    /// </summary>
    public class CalculationOS : CalculationBase
    {
        #region "Protected Methods"

        /// <summary>
        /// Input daten initialisieren
        /// </summary>
        protected override void InitInputData()
        {
            // The base defaults are set first, so every assignment below overrides them for the OS
            // module.
            base.InitInputData();
            Input.ModulID = enModulID.OS;
            Input.Refrigerant = enRef.R717;
            Input.BaseTemp = enBaseTemp.AREP;
            Input.Flags_PreselCapa = true;
            // With Flags_PreselCapa set, this capacity is the preselected value;
            // GetCapacityRegulationList and GetCRSteplessSlider also read the flag.
            Input.Capacity = 28d;
            Input.Temp0 = -10d;
            Input.TempCond = 30d;
            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            // Zero matches the value that input_LiqTempModeChanged forces when the mode is
            // LiquidSubcooling.
            Input.TempLiquid = 0d;
            Input.SucTempMode = enSucTempMode.SuctionSuperheat;
            // The value 1 equals the relative R717 default that GetTempSuctionEdit_Value returns
            // for SI units, consistent with R717 being the default refrigerant above.
            Input.TempSuction = 1d;
            Input.TempUsefSuperh = 1d;
            Input.MotorID = 100;
            Input.FCType = enFCType.None;
            Input.OpMode = enOpMode.HSCS_Standard;
        }

        /// <summary>
        /// Input-Ereignisse anmelden
        /// </summary>
        protected override void RegisterInputEvents()
        {
            // The base handlers are subscribed first, so for a shared event they run before the OS
            // handlers added here.
            base.RegisterInputEvents();
            Input.Flags_PreselCapaChanged += Input_Flags_PreselCapaChanged;
            Input.RefrigerantChanged += Input_RefrigerantChanged;
            Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;
            Input.LiqTempModeChanged += input_LiqTempModeChanged;
            Input.OpModeChanged += Input_OpModeChanged;
            // Evaporating and condensing temperature changes share one handler, which has no body.
            Input.Temp0Changed += Input_TempChanged;
            Input.TempCondChanged += Input_TempChanged;
            Input.SucTempModeChanged += Input_SucTempModeChanged;
            Input.CapRegChanged += Input_CapRegChanged;
            Input.ModePARChanged += Input_ModePARChanged;
            Input.CalcMethodChanged += Input_CalcMethodChanged;
            Input.Flags_IPUnitsChanged += Input_Flags_IPUnitsChanged;
            Input.SubcMethodChanged += Input_SubcMethodChanged;
            Input.ModeACCChanged += Input_ModeACCChanged;
            // Both UI logic handlers have no body, so logic changes trigger no OS-specific
            // reaction.
            UILogic.LogicChangeBeginEvent += UILogic_LogicChangeBeginEvent;
            UILogic.LogicChangeEvent += UILogic_LogicChangeEvent;

            Input.ComprTypeChanged += Input_ComprTypeChanged;
        }

        /// <summary>
        /// Derives the motor coupling protection class from the compressor type name whenever the
        /// type changes.
        /// </summary>
        private void Input_ComprTypeChanged(object sender, EventArgs e)
        {
            // This is a plain substring test: "OSKA9593" and "OSNA95103" contain "95" and get
            // IP23, while "OSK5341" does not and gets IP55.
            if (Input.ComprType.Contains("95"))
            {
                Input.MotorCouplingProtectionClass = enAccIP.IP23;
            }
            else
            {
                Input.MotorCouplingProtectionClass = enAccIP.IP55;
            }
        }

        /// <summary>
        /// Tritt nach erfolgter Änderung des Logik-Wertes auf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UILogic_LogicChangeEvent(object sender, LogicChangeData e)
        {
        }

        /// <summary>
        /// tritt vor dem Setzen des entsprechendne Gerätedatenproperties auf.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UILogic_LogicChangeBeginEvent(object sender, EventArgs e)
        {
        }

        private void Input_TempChanged(object sender, EventArgs e)
        {
        }

        private void Input_ModeACCChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the operating mode and the subcooler flag consistent with the chosen subcooling
        /// method.
        /// </summary>
        private void Input_SubcMethodChanged(object sender, EventArgs e)
        {
            // Only Cond selects the ECO operating mode; every other method returns to Standard.
            if (Input.SubcMethod == enSubcMethod.Cond)
            {
                Input.OpMode = enOpMode.HSCS_ECO;
            }
            else
            {
                Input.OpMode = enOpMode.HSCS_Standard;
            }

            // externalSC and innerHtEx are the two methods that set the subcooler flag;
            // GetSubcMethodList offers them only for refrigerants other than R717.
            if (Input.SubcMethod == enSubcMethod.externalSC || Input.SubcMethod == enSubcMethod.innerHtEx)
            {
                Input.Flags_Subcooler = true;
            }
            else
            {
                Input.Flags_Subcooler = false;
            }
        }

        /// <summary>
        /// Forwards to the calculation-method handler, which has no body, so switching to IP units
        /// triggers no further OS reaction.
        /// </summary>
        private void Input_Flags_IPUnitsChanged(object sender, EventArgs e)
        {
            Input_CalcMethodChanged(sender, e);
        }

        private void Input_CalcMethodChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets operating settings whenever parallel mode is switched and then rebuilds the
        /// dependent choice lists and edits.
        /// </summary>
        private void Input_ModePARChanged(object sender, EventArgs e)
        {
            // Operating mode, subcooling method and useful superheat are forced to their basic
            // values in both directions of the switch.
            Input.OpMode = enOpMode.HSCS_Standard;
            Input.SubcMethod = enSubcMethod.Standard;
            Input.Flags_UsefulSuperheat = false;
            if (Input.ModePAR)
            {
                // Circle 1 gets three compressors in parallel mode and one otherwise; circle 2 is
                // cleared below in both cases.
                Input.SetNumbOfCompr(1, 3);
            }
            else
            {
                Input.SetNumbOfCompr(1, 1);
            }

            Input.SetNumbOfCompr(2, 0);
            // The compressor counts are set before the list getters run, so the getters see the
            // new counts.
            GetSeriesList();
            GetCapacityEdit(true);
            if (Input.ModePAR)
            {
                // The circle compressor list is refreshed only in parallel mode.
                GetCircleComprList(true, null);
            }

            GetSubcMethodList(true);
            GetLiqTempModeList(true);
            GetTempLiquidEdit(true);
            GetTempSuctionEdit(true);
        }

        /// <summary>
        /// Mirrors the selected capacity regulation step into the limit trigger value whenever it
        /// changes.
        /// </summary>
        private void Input_CapRegChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }

        private void Input_OpModeChanged(object sender, EventArgs e)
        {
            // Only the ECO mode sets the liquid-subcooling mode; switching back to Standard leaves
            // LiqTempSubcMode as it was.
            if (Input.OpMode == enOpMode.HSCS_ECO)
            {
                Input.LiqTempSubcMode = enLiqTempSubcMode.HSCS_DeltaTEco;
            }
        }

        private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks a refrigerant change and refreshes the refrigerant-dependent capacity,
        /// suction-mode and suction-temperature entries.
        /// </summary>
        private void Input_RefrigerantChanged(object sender, EventArgs e)
        {
            // Set before GetTempSuctionEdit runs, so GetTempSuctionEdit_Reset sees the change and
            // keeps the suction value unless the switch crossed to or from R717.
            refchanged = true;
            GetCapacityEdit(true);
            GetSucTempModeList(true);
            GetTempSuctionEdit(true);
        }

        private void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With LiquidSubcooling the liquid temperature is held at zero; other modes keep the
        /// current value.
        /// </summary>
        private void input_LiqTempModeChanged(object sender, EventArgs e)
        {
            if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
            {
                Input.TempLiquid = 0;
            }
        }

        private void Input_SucTempModeChanged(object sender, EventArgs e)
        {
            // Clearing the flag makes GetTempSuctionEdit_Reset return true for every reset
            // request, so the suction temperature goes back to its default after a mode change.
            refchanged = false;
            GetTempSuctionEdit(true);
        }

        /// <summary>
        /// Adds the three OS accessory groups after those created by the base class.
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();
            CreateMotorCoupling();
            CreateOilCooler();
            CreateOilSeparator();
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Set by Input_RefrigerantChanged and cleared by Input_SucTempModeChanged; read only by
        /// GetTempSuctionEdit_Reset.
        /// </summary>
        private bool refchanged;

        public CalculationOS(UserData user = null)
            : base(user)
        {
            // ModulID is set to OS directly after the base constructor finishes.
            Input.ModulID = enModulID.OS;
        }

        public override enModulID InheritedModule
        {
            get { return enModulID.OS; }
        }

        /// <summary>
        /// Runs one design calculation and fills Output with either a fatal error and
        /// neighbour-type links, or up to two operating-point results, preset values and the result
        /// matrix.
        /// </summary>
        public override void CalculateSingle()
        {
            Output.Clear();
            // The user-group and subcooler flags are copied from Options before OS_Design is
            // built, so the calculation sees the current settings.
            Input.Flags_BIM = Options.UserGroup == enUserGroup.BIM;
            Input.Flags_OEM = Options.UserGroup == enUserGroup.OEM;
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            var calc = new OS_Design(Input, Options);
            int ret = 0;
            string text = "";
            try
            {
                // A negative return value is an error code; zero or more is treated as success.
                ret = calc.Invoke(false);
                if (ret < 0)
                {
                    // The code is made positive for the token lookup: ret = -12 reads token
                    // "Err_12", then adds ": " and the calculator's error text if there is one,
                    // and ends with " [12]".
                    text = DataBase.Token("Err_" + (ret * -1).ToString(), Options.Lang);
                    if (calc.ErrorText != "")
                    {
                        text += ": " + calc.ErrorText;
                    }
                    text += " [" + (ret * -1).ToString() + "]";
                }
            }
            catch (Exception ex)
            {
                // Any exception is mapped to this fixed code, and its message is kept in the error
                // text.
                ret = -999960;
                text = "Internal Error" + " [" + ex.Message + "]";
            }

            // The preset list and the user history are written before the success or error branch,
            // so they run in both outcomes.
            GetPresetList();
            WriteUserHistory(enLoggingEvents.CalcCondensing);
            if (ret < 0)
            {
                Output.FatalErrorNr = ret;
                Output.FatalErrorTxt = text;

                // Reset result matrix for "Till next Gr.Level" and "Till best Gr.Level" regardless of error code
                if (!Input.Flags_PreselCapa)
                {
                    // The matrix is cleared and rebuilt with exactly two rows of one cell each,
                    // holding the links to the neighbouring types in ComprList.
                    Output.ResMatrix.Mx.Clear();
                    var zr = new List<ResultMatrixCell>();
                    var cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        // If ComprType is not in the list, FindIndex gives -1, which is less than
                        // Count - 1, so the link goes to the first entry of the list.
                        int comprindex = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        // When the current type is the last entry, the cell stays empty; otherwise
                        // it links to the following entry.
                        if (comprindex < Input.ComprList.Count - 1)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_GR";
                            cell.Link = Input.ComprList[comprindex + 1];
                        }
                    }

                    zr.Add(cell);
                    Output.ResMatrix.Mx.Add(zr);

                    zr = new List<ResultMatrixCell>();
                    cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int comprindex = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        // Only a type after the first entry gets a link to the preceding entry;
                        // index 0 or -1 leaves this cell empty.
                        if (comprindex > 0)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_KL";
                            cell.Link = Input.ComprList[comprindex - 1];
                        }
                    }

                    zr.Add(cell);
                    Output.ResMatrix.Mx.Add(zr);
                }
            }
            else
            {
                // Result slot 1 is used only when its type name is not blank after trimming.
                if (calc.Output.o_T1.Trim() != "")
                {
                    var opp = new OpPointResult();
                    // The step label is the regulation percentage with a percent sign, for example
                    // CapReg 75 gives "75%".
                    opp.CRStep = (Input.CapReg).ToString() + "%";
                    opp.CRStepNo = 1;
                    opp.ComprType = calc.Output.o_T1.Trim();
                    opp.Capacity = calc.Output.o_Q1;
                    opp.CapacityEvap = calc.Output.o_QU1;
                    opp.CapacityStnd = calc.Output.o_QN1;
                    opp.CapacityCond = calc.Output.o_QC1;
                    opp.CapacityCondH = calc.Output.o_QH1;
                    // The raw operating-mode code of slot 1 is translated by OpModeFromDLL, where
                    // 2 and 3 both mean ECO.
                    opp.OpMode = OpModeFromDLL(calc.Output.o_OP1, opp.ComprType);
                    opp.PowerConsum = calc.Output.o_P1;
                    opp.COP = calc.Output.o_E1;
                    opp.COPStnd = calc.Output.o_EN1;
                    opp.DisplaceVol = calc.Output.o_VG1;
                    // The motor value is rounded to two decimals, for example 55.456 becomes
                    // 55.46.
                    opp.DrivingMotor = Math.Round(calc.Output.o_MT1, 2);
                    opp.TempHotGas = calc.Output.o_TH1;
                    opp.MassFlow = calc.Output.o_M1;
                    opp.MassFlowECO = calc.Output.o_ME1;
                    // The low-pressure mass flow is the total flow less the ECO flow, for example
                    // 1.2 - 0.3 = 0.9.
                    opp.MassFlowLow = opp.MassFlow - opp.MassFlowECO;
                    opp.CapacitySubc = calc.Output.o_QS1;
                    opp.TempECO = calc.Output.o_TE1;
                    opp.PressECO = calc.Output.o_PE1;
                    opp.TempLiquid = calc.Output.o_TL1;
                    opp.TempHotGas = calc.Output.o_TH1;
                    opp.CapacityAddc = calc.Output.o_QA1;
                    opp.OilVolFlow = calc.Output.o_VOL1;
                    opp.OilCoolOutlTemp = calc.Output.o_TOL1;
                    opp.HGTempCooled = calc.Output.o_THC1;
                    opp.LiqInjectTemp = calc.Output.o_TJ1;
                    opp.LiqInjectPress = calc.Output.o_PJ1;

                    opp.ComprTypeMC = opp.ComprType;
                    // The calculator's type name is converted to the internal name for module
                    // "OS", and only slot 1 writes it back to Input.ComprType.
                    opp.ComprTypeInt = Converter.InternalComprName(opp.ComprType, "OS");
                    Input.ComprType = opp.ComprTypeInt;
                    opp.Hint1 = calc.Output.o_Hint1;      // Copy .Hint1/2 properties
                    opp.Hint2 = calc.Output.o_Hint2;
                    // GetHintTxt runs after both hint words are copied, because it builds its text
                    // from them.
                    opp.GetHintTxt(Options.Lang);
                    // GetNormen is called while FatalErrorNr is not set by this method, so it
                    // returns the standard text for the current unit system, operating mode and
                    // refrigerant.
                    opp.NormTxt = GetNormen();
                    // Bit 0x10000 of Hint1 alone decides whether the certificate marker is shown.
                    opp.ShowAsercomCert = (opp.Hint1 & 0x10000) != 0; //65536 = 0x10000
                    var comprtype = opp.ComprType;

                    var compdatares = new ComprDataResult();
                    // The compressor data for the returned type is looked up here, after the type
                    // may have been replaced by the calculator.
                    compdatares = GetComprData(comprtype);   //Wechsel im Compressortype!!
                    // Both slots are numbered as operating point 1, circle 1, compressor 1 and
                    // capacity step 1.
                    opp.OppointNo = 1;
                    opp.CircleNo = 1;
                    opp.ComprNo = 1;
                    opp.CapStepNo = 1;
                    Output.CalcResList.Add(opp);
                }

                // Result slot 2 is mapped the same way as slot 1 but from the fields ending in 2,
                // and it does not write back Input.ComprType.
                if (calc.Output.o_T2.Trim() != "")
                {
                    var opp = new OpPointResult();

                    opp.CRStep = (Input.CapReg).ToString() + "%";
                    opp.CRStepNo = 1;

                    opp.ComprType = calc.Output.o_T2.Trim();
                    opp.Capacity = calc.Output.o_Q2;
                    opp.CapacityEvap = calc.Output.o_QU2;
                    opp.CapacityStnd = calc.Output.o_QN2;
                    opp.CapacityCond = calc.Output.o_QC2;
                    opp.CapacityCondH = calc.Output.o_QH2;
                    opp.OpMode = OpModeFromDLL(calc.Output.o_OP2, opp.ComprType);
                    opp.PowerConsum = calc.Output.o_P2;
                    opp.COP = calc.Output.o_E2;
                    opp.COPStnd = calc.Output.o_EN2;
                    opp.DisplaceVol = calc.Output.o_VG2;
                    opp.DrivingMotor = Math.Round(calc.Output.o_MT2, 2);
                    opp.TempHotGas = calc.Output.o_TH2;
                    opp.MassFlow = calc.Output.o_M2;
                    opp.MassFlowECO = calc.Output.o_ME2;
                    opp.MassFlowLow = opp.MassFlow - opp.MassFlowECO;

                    opp.CapacitySubc = calc.Output.o_QS2;
                    opp.TempECO = calc.Output.o_TE2;
                    opp.PressECO = calc.Output.o_PE2;
                    opp.TempLiquid = calc.Output.o_TL2;
                    opp.TempHotGas = calc.Output.o_TH2;
                    opp.CapacityAddc = calc.Output.o_QA2;
                    opp.OilVolFlow = calc.Output.o_VOL2;
                    opp.OilCoolOutlTemp = calc.Output.o_TOL2;
                    opp.HGTempCooled = calc.Output.o_THC2;
                    opp.LiqInjectTemp = calc.Output.o_TJ2;
                    opp.LiqInjectPress = calc.Output.o_PJ2;

                    opp.ComprTypeMC = opp.ComprType;
                    opp.ComprTypeInt = Converter.InternalComprName(opp.ComprType, "OS");

                    // Both slots copy the same shared hint words, which have no slot suffix.
                    opp.Hint1 = calc.Output.o_Hint1;      // Copy .Hint1/2 properties
                    opp.Hint2 = calc.Output.o_Hint2;
                    opp.GetHintTxt(Options.Lang);
                    opp.NormTxt = GetNormen();
                    opp.ShowAsercomCert = (opp.Hint1 & 0x10000) != 0; //65536 = 0x10000
                    var comprtype = opp.ComprType;

                    var compdatares = new ComprDataResult();
                    compdatares = GetComprData(comprtype);
                    opp.OppointNo = 1;
                    opp.CircleNo = 1;
                    opp.ComprNo = 1;
                    opp.CapStepNo = 1;
                    Output.CalcResList.Add(opp);
                }

                GetPresetList(); // nach dem Rechnen Rechenwerte (wie Verflüssigungsdruck) für Vordereinstellungs-Liste ermitteln

                // Getting potential nonfatal error
                Output.NonFatalError = false;
                // The non-fatal error state is reset after a successful calculation.
                Output.NonFatalErrorTxt.Clear();


                // Ergebnismatrix befüllen
                GetResultMatrix();
            }
        }

        /// <summary>
        /// Runs one design calculation for a capacity table cell and returns only result slot 1,
        /// without touching Output.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            var opres = new OpPointResult();
            var calc = new OS_Design(Input, Options);
            int ret = 0;
            try
            {
                ret = calc.Invoke(false);
            }
            catch (Exception)
            {
                // An exception becomes this fixed error code; the exception message is not kept.
                ret = -999959;
            }

            // A negative code is returned as ErrorNr and the other fields stay at their defaults.
            if (ret < 0)
            {
                opres.ErrorNr = ret;
            }
            else if (calc.Output.o_T1.Trim() != "")
            {
                opres.CRStep = (Input.CapReg).ToString() + "%";
                opres.CRStepNo = 1;
                opres.ComprType = calc.Output.o_T1.Trim();
                opres.Capacity = calc.Output.o_Q1;
                opres.CapacityEvap = calc.Output.o_QU1;
                opres.CapacityStnd = calc.Output.o_QN1;
                opres.CapacityCond = calc.Output.o_QC1;
                opres.CapacityCondH = calc.Output.o_QH1;
                opres.OpMode = OpModeFromDLL(calc.Output.o_OP1, opres.ComprType);
                opres.PowerConsum = calc.Output.o_P1;
                opres.COP = calc.Output.o_E1;
                opres.COPStnd = calc.Output.o_EN1;
                opres.DisplaceVol = calc.Output.o_VG1;
                opres.DrivingMotor = Math.Round(calc.Output.o_MT1, 2);
                opres.TempHotGas = calc.Output.o_TH1;
                opres.MassFlow = calc.Output.o_M1;
                opres.MassFlowECO = calc.Output.o_ME1;
                opres.MassFlowLow = opres.MassFlow - opres.MassFlowECO;
                opres.CapacitySubc = calc.Output.o_QS1;
                opres.TempECO = calc.Output.o_TE1;
                opres.PressECO = calc.Output.o_PE1;
                opres.TempLiquid = calc.Output.o_TL1;
                opres.TempHotGas = calc.Output.o_TH1;
                opres.CapacityAddc = calc.Output.o_QA1;
                opres.OilVolFlow = calc.Output.o_VOL1;
                opres.OilCoolOutlTemp = calc.Output.o_TOL1;
                opres.HGTempCooled = calc.Output.o_THC1;
                opres.LiqInjectTemp = calc.Output.o_TJ1;
                opres.LiqInjectPress = calc.Output.o_PJ1;
            }
            else
            {
                // A successful run with a blank slot 1 type is reported with this separate code.
                opres.ErrorNr = -999939;
            }

            return opres;
        }

        /// <summary>
        /// Chooses the standard text shown with a result; the list is empty when a fatal error is
        /// recorded.
        /// </summary>
        public override List<string> GetNormen()
        {
            var normen = new List<string>();
            if (Output.FatalErrorNr == 0)
            {
                // In IP units only the refrigerant decides the text; the operating mode is read
                // only for SI units.
                if (Options.UnitSystem == enUnitSystem.IP)
                {
                    if (Input.Refrigerant == enRef.R717)
                    {
                        normen.Add(DataBase.Token("FOHK_NormNH3US", Options.Lang));
                    }
                    else
                    {
                        normen.Add(DataBase.Token("FHS_NormUS", Options.Lang));
                    }
                }
                else
                {
                    // For SI units there are four texts, from the two operating modes combined
                    // with R717 or any other refrigerant.
                    if (Input.OpMode == enOpMode.HSCS_ECO)
                    {
                        if (Input.Refrigerant == enRef.R717)
                        {
                            normen.Add(DataBase.Token("OS_NormECONH3", Options.Lang));
                        }
                        else
                        {
                            normen.Add(DataBase.Token("HSOS_NormECO", Options.Lang));
                        }
                    }
                    else
                    {
                        if (Input.Refrigerant == enRef.R717)
                        {
                            normen.Add(DataBase.Token("FOHK_NormNH3", Options.Lang));
                        }
                        else
                        {
                            normen.Add(DataBase.Token("FHS_NormSI", Options.Lang));
                        }
                    }
                }
            }

            return normen;
        }

        /// <summary>
        /// Rebuilds the preset legend and value lists from scratch, so repeated calls do not add
        /// duplicate entries.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();
            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            // The evaporating and condensing temperatures are listed only for a single-point
            // calculation outside the cooling-capacity tab view.
            if (Input.CurrTabView != enTabView.CoolingCapacity && !Input.ModePAR && !Input.ModeEER)
            {
                GetPresetList_Fill("TEMP0");
                GetPresetList_Fill("TEMPC");
            }

            GetPresetList_Fill("TEMPL");
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("OPMODE");
            GetPresetList_Fill("SPEED");
            if (Options.UserGroup == enUserGroup.BIM)
            {
                // The CR preset appears only for the BIM user group.
                GetPresetList_Fill("CR");
            }

            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("ADDCOOL");
            GetPresetList_Fill("CAPREG");
            if (Input.ModeACC)
            {
                // The ACC preset is added only while ModeACC is set.
                GetPresetList_Fill("ACC");
            }
        }

        /// <summary>
        /// Builds the result matrix rows in a fixed order; the conditional rows depend on options,
        /// the operating mode, the refrigerant and the results in Output.CalcResList.
        /// </summary>
        public override void GetResultMatrix()
        {
            // Alle Punkte (Reihen) für Ergebnismatrix vorgeben
            Output.ResMatrix.Mx.Clear();
            GetResultMatrix_Head();
            GetResultMatrix_Row("GLOB_KLeis");
            GetResultMatrix_Row("GLOB_KLeisN");
            GetResultMatrix_Row("GLOB_VdpfL");
            GetResultMatrix_Row("FOHK_LAufn");
            // The condenser row shows the capacity with heat loss when that option is set, and the
            // plain condenser capacity otherwise.
            if (Options.CalcWithHeatLoss)
            {
                GetResultMatrix_Row("GLOB_QH2");
            }
            else
            {
                GetResultMatrix_Row("GLOB_QC2");
            }

            if (Input.ModePAR)
            {
                GetResultMatrix_Row("PAR_outPct");
            }

            GetResultMatrix_Row("GLOB_LZ");
            GetResultMatrix_Row("GLOB_LZN");
            GetResultMatrix_Row("GLOB_MassN");
            GetResultMatrix_Row("GLOB_MassH");
            GetResultMatrix_Row("GLOB_Betr");
            // The Standard mode gets the plain liquid temperature row; ECO and NH3Os get the
            // subcooled variant.
            if (Input.OpMode == enOpMode.HSCS_Standard)
            {
                GetResultMatrix_Row("HSOS_TL");
            }
            else
            {
                GetResultMatrix_Row("HSOS_TLsc");
            }

            // The four ECO rows are added for every mode other than Standard.
            if (Input.OpMode != enOpMode.HSCS_Standard)
            {
                GetResultMatrix_Row("HSOS_ECOMass");
                GetResultMatrix_Row("HSOS_SubcLeist");
                GetResultMatrix_Row("HSOS_ECOTemp");
                GetResultMatrix_Row("HSOS_MDrk");
            }

            GetResultMatrix_Row("HSOS_ZKVol");
            if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling)
            {
                GetResultMatrix_Row("GLOB_CoolingMethod");
            }

            // Additional cooling rows are added when any result, not only the first, has an
            // additional cooling capacity above zero.
            bool qafound = false;
            foreach (var r in Output.CalcResList)
            {
                if (r.CapacityAddc > 0)
                {
                    qafound = true;
                }
            }

            var nh3 = Input.Refrigerant == enRef.R717;
            if (qafound)
            {
                // Without liquid injection the rows show oil temperatures (the NH3 variant for
                // R717) and the oil cooler; with liquid injection they show injection capacity,
                // pressure and temperature.
                if (Input.CoolingMethod != enAdditionalCooling.LiquidInjection)
                {
                    if (!nh3)
                    {
                        GetResultMatrix_Row("HSOS_ZKTemp");
                    }
                    else
                    {
                        GetResultMatrix_Row("HSOS_OilVInTemp");
                    }

                    GetResultMatrix_Row("GLOB_OlkL");
                }
                else
                {
                    GetResultMatrix_Row("HSOS_ZKLeist");
                    GetResultMatrix_Row("HSOS_FEDruck");
                    GetResultMatrix_Row("HSOS_FETemp");
                }
            }

            // The motor row is left out only when the country code is exactly "US".
            if (Options.CountryCode != "US")
            {
                GetResultMatrix_Row("FOHK_Motor");
            }

            if (nh3)
            {
                GetResultMatrix_Row("GLOB_HGTempCooled");
            }

            // The hot gas row, the logo and the overview are always added last.
            GetResultMatrix_Row("GLOB_HGTemp");
            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }

        /// <summary>
        /// Lists the series entries in the order OS, OSK, OSN and OSHA and falls back to the OSK
        /// position when no entry became selected.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            var ret = new GetSeriesListResult();
            int idx = -1;
            int idx_k = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            GetSeriesList_Fill(ret, enSeries.OS, ref idx);
            // idx_k keeps the index reached after the OS entry; if it is still below zero, the
            // line below takes the index reached after the OSK entry instead.
            idx_k = idx;
            GetSeriesList_Fill(ret, enSeries.OS_OSK, ref idx);
            if (idx_k < 0)
                idx_k = idx;
            GetSeriesList_Fill(ret, enSeries.OS_OSN, ref idx);
            GetSeriesList_Fill(ret, enSeries.OS_OSHA, ref idx);
            if (ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = idx_k;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Lists the refrigerants allowed for the current series, with R717 as the fallback
        /// selection.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            var ret = new GetRefrigerantsListResult();
            int idx = -1;
            int idxDefault = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            // The OSHA series is offered only R717; OSN is offered every refrigerant except R23
            // and R410A.
            if (Input.Series != enSeries.OS_OSHA)
            {
                GetRefrigerantsList_Fill(ret, enRef.R134a, ref idx);
                if (Input.Series != enSeries.OS_OSN)
                    GetRefrigerantsList_Fill(ret, enRef.R23, ref idx);
                GetRefrigerantsList_Fill(ret, enRef.R404A, ref idx);
                GetRefrigerantsList_Fill(ret, enRef.R507A, ref idx);
                if (Input.Series != enSeries.OS_OSN)
                    GetRefrigerantsList_Fill(ret, enRef.R410A, ref idx);
            }

            GetRefrigerantsList_Fill(ret, enRef.R717, ref idx);
            // The default index is taken right after R717 is added, so it points to R717 whatever
            // came before it.
            idxDefault = idx;
            if (Input.Series != enSeries.OS_OSHA)
            {
                GetRefrigerantsList_Fill(ret, enRef.R448A, ref idx);
                GetRefrigerantsList_Fill(ret, enRef.R449A, ref idx);
            }

            // A reset request forces the R717 default even when the current refrigerant is in the
            // list.
            if (reset || ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = idxDefault;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Compares two type names; in the OS series they must match exactly, in the other series
        /// only the four characters after the series prefix must match.
        /// </summary>
        public override bool IsSameOrSimilarType(string type1, string type2)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(type1) && !string.IsNullOrEmpty(type2))
            {
                if (Input.Series == enSeries.OS)
                {
                    if (type1 == type2)
                    {
                        result = true;
                    }
                }
                else
                {
                    try
                    {
                        // A fourth character "A" shifts the compared part by one: "OSKA5341" and
                        // "OSK5341" both give "5341" and count as similar.
                        if (type1.Substring(3, 1) == "A")
                        {
                            type1 = type1.Substring(4, 4);
                        }
                        else
                        {
                            type1 = type1.Substring(3, 4);
                        }

                        if (type2.Substring(3, 1) == "A")
                        {
                            type2 = type2.Substring(4, 4);
                        }
                        else
                        {
                            type2 = type2.Substring(3, 4);
                        }

                        if (type1 == type2)
                        {
                            result = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the index of the type in the available list, trying the OSK/OSN counterpart when
        /// there is no exact match; -1 means not found.
        /// </summary>
        public override int FindSameOrSimilarType(List<GetComprListResult.comprdata> avtypes, string type)
        {
            int idx = -1;
            if (avtypes.Count > 0 && !string.IsNullOrEmpty(type))
            {
                idx = avtypes.FindIndex(typ => typ.type == type);
                if (idx < 0)
                {
                    // try to find similar type with 5100/6100
                    if (type.Substring(0, 3) == "OSK")
                    {
                        type = type.Replace("OSK", "OSN");
                    }
                    else
                    {
                        type = type.Replace("OSN", "OSK");
                    }

                    idx = avtypes.FindIndex(typ => typ.type == type);
                }
            }

            return idx;
        }

        /// <summary>
        /// Picks the series letter for automatic series selection: "N" for the operating ranges
        /// listed below, and "K" for everything else, including refrigerants that are not listed.
        /// </summary>
        protected override string GetComprList_AutoSeries()
        {
            double temp0 = Input.Temp0;
            double tempc = Input.TempCond;
            if (Input.ModePAR || Input.ModeEER)
            {
                // In parallel and EER modes the temperatures come from the first selected
                // operating point instead of the single-point inputs.
                temp0 = Input.SelPerOpPoints[0].Temp0;
                tempc = Input.SelPerOpPoints[0].TempCA;
            }

            string result = "K";
            if (Input.Refrigerant == enRef.R134a)
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    // Because && binds tighter than ||, this is true when temp0 is below -20, or
                    // when tempc is between 30 and 55 and temp0 is below -10; for example temp0
                    // -15 with tempc 40 gives "N".
                    if (temp0 < -20d || tempc >= 30d && tempc <= 55d && temp0 < -10d)
                    {
                        result = "N";
                    }
                }
                else if (temp0 < 0d || tempc >= 90d && tempc <= 130d && temp0 < +15d)
                {
                    result = "N";
                }
            }

            if (Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R507A)
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    if (temp0 < -20d || tempc >= 25d && tempc <= 55d && temp0 < -15d)
                    {
                        result = "N";
                    }
                }
                else if (temp0 < -5d || tempc >= 75d && tempc <= 130d && temp0 < +5d)
                {
                    result = "N";
                }
            }

            if (Input.Refrigerant == enRef.R717)
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    // For R717 in SI, temp0 -5 with tempc 35 stays "K", while temp0 -12 with tempc
                    // 35 gives "N".
                    if (temp0 < -20d || tempc >= 30d && tempc <= 50d && temp0 < -10d)
                    {
                        result = "N";
                    }
                }
                else if (temp0 < -5d || tempc >= 90d && tempc <= 122d && temp0 < +15d)
                {
                    result = "N";
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the product query for the current module, refrigerant and series, leaving out old
        /// types unless InclOldTypes is set.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string refi = GetSql_EditionNotEdition();
            string ser = "";
            // R717 adds the suffix "A", so OS_OSN with R717 gives the pattern 'OSNA', and OS_OSK
            // without R717 gives 'OSK'.
            string suff = Input.Refrigerant == enRef.R717 ? "A" : "";
            // The wildcard remains when the series is none of OSK, OSN or OSHA.
            string serchar = SqlDataBase.Joker1;
            if (Input.Series == enSeries.OS_OSK)
                serchar = "K";
            if (Input.Series == enSeries.OS_OSN)
                serchar = "N";
            if (Input.Series == enSeries.OS_OSHA)
                serchar = "H";
            ser = " and series like 'OS" + serchar + suff + "' ";
            string sql;
            string sqlexcludeold = " and (old is null) ";
            if (Input.InclOldTypes)
                sqlexcludeold = "";
            sql = " select * from product " + " where modul like '" + Input.ModulID.ToString() + "' " + " and " +
                  Ref(Input.Refrigerant, false) + " like 'X' " + ser + refi + sqlexcludeold +
                  " and software like '1'" + " order by comprid ";
            return sql;
        }

        /// <summary>
        /// Only "OSK5341" and its R717 form "OSKA5341" are treated as default compressors.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "OSK5341" || type == "OSKA5341")
                return true;
            return false;
        }

        /// <summary>
        /// For any compressor after the first in a circle, removes available types whose series
        /// differs from that of the selection returned by GetSelPerCompr(0, circleno).
        /// </summary>
        protected override void GetCircleComprList_Filter(GetCircleComprListResult result,
                                                         int circleno, int comprno)
        {
            if (comprno > 1)
            {
                var sc = Input.GetSelPerCompr(0, circleno);
                var refserie = GetComprData(sc.Ctype).Series;
                var avtypes = result.GetAvailTypes(circleno, 1);
                int i = 0;
                // The index increases only when an entry is kept, so removing an entry does not
                // skip the one that moves into its place.
                while (i < avtypes.Count)
                {
                    if (avtypes[i].serie != refserie)
                        avtypes.RemoveAt(i);
                    else
                        i++;
                }
            }
        }

        public override GetComprRpmListResult GetComprRpmList(bool reset = false)
        {
            // Uses the shared 50/60 Hz list with the speeds 2900 and 3500.
            return GetComprRpmList_50_60Hz(2900, 3500);
        }

        /// <summary>
        /// Maps a series prefix to its OS series; the R717 forms with "A" map to the same series,
        /// and any other value, including null, OSHA or an empty string, gives Auto.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            var psg = enSeries.Auto;
            switch (sr ?? "")
            {
                case "OSK":
                    {
                        psg = enSeries.OS_OSK;
                        break;
                    }

                case "OSKA":
                    {
                        psg = enSeries.OS_OSK;
                        break;
                    }

                case "OSN":
                    {
                        psg = enSeries.OS_OSN;
                        break;
                    }

                case "OSNA":
                    {
                        psg = enSeries.OS_OSN;
                        break;
                    }
            }

            return psg;
        }

        /// <summary>
        /// Runs the technical-data calculation for one compressor and returns its o_PC value as
        /// text, for example 12.34 gives "12.3 kW"; any failure gives an empty string.
        /// </summary>
        protected override string GetTechData_PMAX(string compr)
        {
            int ret = 0;
            string sL = "";
            var d = new OS_TechData(Input, Options, compr);
            try
            {
                ret = d.Invoke(false);
            }
            catch (Exception)
            {
                ret = -999855;
            }

            if (ret == 0)
            {
                sL += (d.Output.o_PC).ToString("0.0") + " kW";
            }

            return sL;
        }

        /// <summary>
        /// Sets up the include-old-types check box and writes the resulting value back into
        /// Input.InclOldTypes, which GetComprList_Sql reads.
        /// </summary>
        public override CheckResult GetInclOldCheck(bool reset = true)
        {
            var check = new CheckResult();
            check.Visible = false;
            check.Enabled = false;
            check.Value = false;
            check.Visible = !Input.ModePAR;
            if (check.Visible)
            {
                // The box can be used only without preselected capacity, outside the OSHA series
                // and for the OEM or BIM user groups.
                check.Enabled = !Input.Flags_PreselCapa && Input.Series != enSeries.OS_OSHA
                    && (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.BIM);
            }

            if (check.Visible && check.Enabled)
            {
                check.Value = Input.InclOldTypes;
            }

            // A hidden or disabled box forces InclOldTypes to false, so old types are then left
            // out of the product query.
            Input.InclOldTypes = check.Value;
            return check;
        }

        /// <summary>
        /// Offers default and external cooling, falling back to the default entry when neither
        /// became selected.
        /// </summary>
        public override GetCoolingMethodListResult GetCoolingMethodList()
        {
            var ret = new GetCoolingMethodListResult();
            int idx = -1;
            int idxDefault = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            GetCoolingMethodList_Fill(ret, enAdditionalCooling.DefaultCooling, ref idx);
            idxDefault = idx;
            GetCoolingMethodList_Fill(ret, enAdditionalCooling.ExternalCooling, ref idx);
            if (ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = idxDefault;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Builds the three external oil cooling entries (not installed, oil injection temperature
        /// and maximum gas temperature) with their current values and limits.
        /// </summary>
        public override GetExternalOilCoolingMethodListResult GetExternalOilCoolingMethodList()
        {
            var ret = new GetExternalOilCoolingMethodListResult();
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            ret.unitText = Converter.Units(enUnits.Temp, Input.Flags_IPUnits);
            ret.autoText = DataBase.Token("SEL_OpMode_Auto", Options.Lang);
            GetExternalOilCoolingMethodListResult.coolingmethoddata Cmd;
            Cmd = new GetExternalOilCoolingMethodListResult.coolingmethoddata();
            Cmd.text = DataBase.Token("PAR_Auto", Options.Lang);
            Cmd.type = enExternalOilCooling.notinstalled;
            Cmd.value = 0d;
            Cmd.enabled = false;
            if (Input.ExternalOilCoolingMethod == Cmd.type)
            {
                // NewItemIndex is set to Data.Count before Add, so it equals the index the entry
                // will get: 0, 1 or 2.
                ret.NewItemIndex = ret.Data.Count;
            }

            ret.Data.Add(Cmd);
            Cmd = new GetExternalOilCoolingMethodListResult.coolingmethoddata();
            Cmd.text = DataBase.Token("HSOS_OilVInTemp", Options.Lang);
            Cmd.type = enExternalOilCooling.OilTemp;
            Cmd.value = Input.ExternaltOilCoolingOilInjectionTemp;
            // The upper limit is 300 in IP units and 200 otherwise; the lower limit is -100 in
            // both cases.
            if (Input.Flags_IPUnits)
            {
                Cmd.lowLimit = -100d;
                Cmd.highLimit = 300d;
            }
            else
            {
                Cmd.lowLimit = -100d;
                Cmd.highLimit = 200d;
            }
            Cmd.enabled = true;
            if (Input.ExternalOilCoolingMethod == Cmd.type)
            {
                ret.NewItemIndex = ret.Data.Count;
            }

            ret.Data.Add(Cmd);

            Cmd = new GetExternalOilCoolingMethodListResult.coolingmethoddata();
            Cmd.text = DataBase.Token("GLOB_HGTempCooled", Options.Lang);
            Cmd.type = enExternalOilCooling.MaxGasTemp;
            Cmd.value = Input.ExternalOilCoolingMaxGasTemp;
            if (Input.Flags_IPUnits)
            {
                Cmd.lowLimit = -100d;
                Cmd.highLimit = 300d;
            }
            else
            {
                Cmd.lowLimit = -100d;
                Cmd.highLimit = 200d;
            }
            Cmd.enabled = true;
            if (Input.ExternalOilCoolingMethod == Cmd.type)
            {
                ret.NewItemIndex = ret.Data.Count;
            }

            ret.Data.Add(Cmd);
            // An external cooling method that matches none of the three entries falls back to the
            // first entry.
            if (ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = 0;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Offers the subcooling methods for the current refrigerant, with Standard as the fallback
        /// entry.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            var ret = new GetSubcMethodListResult();
            int idx = -1;
            int idxDefault = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            GetSubcMethodList_Fill(ret, enSubcMethod.Standard, ref idx);
            idxDefault = idx;
            // R717 gets only Standard and Cond; the subcooler methods are offered only for other
            // refrigerants.
            if (Input.Refrigerant != enRef.R717)
            {
                GetSubcMethodList_Fill(ret, enSubcMethod.externalSC, ref idx);
            }

            GetSubcMethodList_Fill(ret, enSubcMethod.Cond, ref idx);
            if (Input.Refrigerant != enRef.R717)
            {
                GetSubcMethodList_Fill(ret, enSubcMethod.innerHtEx, ref idx);
            }

            if (ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = idxDefault;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Offers the capacity regulation steps; the list is shown only to the BIM user group.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            var ret = new GetCapacityRegulationListResult();
            int idx = -1;
            int idx_Default = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            ret.Visible = Options.UserGroup == enUserGroup.BIM;
            GetCapacityRegulationList_Fill(ret, 100f, ref idx);
            idx_Default = idx;
            // The 75 % and 50 % steps exist only for BIM without preselected capacity; every other
            // case offers only 100 %.
            if (!Input.Flags_PreselCapa && Options.UserGroup == enUserGroup.BIM)
            {
                GetCapacityRegulationList_Fill(ret, 75f, ref idx);
                GetCapacityRegulationList_Fill(ret, 50f, ref idx);
            }

            if (ret.NewItemIndex < 0)
            {
                ret.NewItemIndex = idx_Default;
                ret.WarningAutoChange = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns the SI capacity value for the capacity editor; parallel mode has priority over
        /// the R717 check.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (Input.ModePAR)
            {
                return 350d;
            }
            else if (Input.Refrigerant == enRef.R717)
            {
                return 650d;
            }
            else
            {
                return 100d;
            }
        }

        /// <summary>
        /// Returns the IP capacity value for the capacity editor, ordered the same way as the SI
        /// variant: 1500 in parallel mode, 2600 for R717, 500 otherwise.
        /// </summary>
        public override double GetCapacityEdit_CapaIP()
        {
            if (Input.ModePAR)

            {
                return 1500d;
            }
            else if (Input.Refrigerant == enRef.R717)
            {
                return 2600d;
            }
            else
            {
                return 500d;
            }
        }

        /// <summary>
        /// Builds the evaporating temperature edit and writes the resulting value back into
        /// Input.Temp0.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            var ret = new EditResult();
            ret.Min = -200d;
            ret.Max = 200d;
            // GetEdit_CheckMinMax takes reset by reference, so it can turn a non-reset call into a
            // reset.
            GetEdit_CheckMinMax(ret, ref reset, Input.Temp0);
            if (reset)
            {
                // The pair is the same temperature in °C and °F, -10 °C = 14 °F, matching the
                // default of InitInputData.
                GetEdit_Fill(ret, -10d, 14d);
            }
            else
            {
                ret.Value = Input.Temp0;
            }

            ret.Text = Dbl2Str(ret.Value);
            ret.Unit = Units(enUnits.Temp);
            Input.Temp0 = ret.Value;
            return ret;
        }

        public override EditResult GetTempCondEdit(bool reset = true)
        {
            var ret = new EditResult();
            ret.Min = -200d;
            ret.Max = 200d;
            GetEdit_CheckMinMax(ret, ref reset, Input.TempCond);
            if (reset)
            {
                // The default pair is 30 °C = 86 °F, matching the condensing default of
                // InitInputData.
                GetEdit_Fill(ret, 30d, 86d);
            }
            else
            {
                ret.Value = Input.TempCond;
            }

            ret.Text = Dbl2Str(ret.Value);
            ret.Unit = Units(enUnits.Temp);
            Input.TempCond = ret.Value;
            return ret;
        }

        /// <summary>
        /// The relative liquid value is 2 in parallel mode and 0 in every other case.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            if (Input.ModePAR)
            {
                return 2d;
            }

            return 0d;
        }

        public override double GetTempLiquidEdit_relIP()
        {
            if (Input.ModePAR)
            {
                return 5d;
            }

            return 0d;
        }

        /// <summary>
        /// Returns the default suction value: absolute temperatures are 20 (SI) or 65 (non-SI);
        /// relative values are 1 or 2 for R717 and 10 or 20 for other refrigerants.
        /// </summary>
        public override double GetTempSuctionEdit_Value(bool abs, bool si)
        {
            if (abs)
            {
                if (!si)
                {
                    return 65d;
                }
                else
                {
                    return 20d;
                }
            }
            else if (Input.Refrigerant == enRef.R717)
            {
                if (!si)
                {
                    return 2d;
                }
                else
                {
                    return 1d;
                }
            }
            else
            {
                if (!si)
                {
                    return 20d;
                }
                else
                {
                    return 10d;
                }
            }
        }

        /// <summary>
        /// Decides whether a suction temperature reset request is honoured: always when the
        /// refrigerant crossed to or from R717, or when refchanged is false.
        /// </summary>
        public override bool GetTempSuctionEdit_Reset(bool reset)
        {
            bool res = false;
            if (reset)
            {
                // && binds tighter than ||, so the three alternatives are the switch to R717, the
                // switch away from R717, and a cleared refchanged flag; for example R404A to R507A
                // after a refrigerant change gives false and keeps the value.
                if (Input.Refrigerant == enRef.R717 && Input.LastRefrigerant != enRef.R717
                    || Input.Refrigerant != enRef.R717 && Input.LastRefrigerant == enRef.R717
                    || !refchanged)
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Offers superheat and the calculated default as suction modes and writes the selected
        /// mode into Input.SucTempMode.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            var ret = new GetSucTempModeListResult();
            int idx = -1;
            int idxDefault = -1;
            ret.ErrorCode = 0;
            ret.ErrorText = "";
            ret.WarningAutoChange = false;
            GetSucTempModeList_Fill(ret, enSucTempMode.SuctionSuperheat, ref idx);
            idxDefault = idx;
            GetSucTempModeList_Fill(ret, enSucTempMode.caldef, ref idx);
            var reset2 = false;
            if (reset)
            {
                // Only a refrigerant switch to or from R717 forces the suction mode back to
                // superheat; other refrigerant changes keep the current mode.
                if (Input.Refrigerant == enRef.R717 && Input.LastRefrigerant != enRef.R717
                    || Input.Refrigerant != enRef.R717 && Input.LastRefrigerant == enRef.R717)
                {
                    reset2 = true;
                }
            }

            // The non-short-circuit | evaluates both sides, and either one selects the default
            // superheat entry.
            if (ret.NewItemIndex < 0 | reset2)
            {
                ret.NewItemIndex = idxDefault;
                ret.WarningAutoChange = true;
            }

            // The entry at NewItemIndex is copied into Input, so this getter also changes the
            // input state.
            Input.SucTempMode = ret.Data[ret.NewItemIndex].type;
            return ret;
        }

        /// <summary>
        /// The default maximum discharge gas temperature is 80 in SI units and 175 in IP units
        /// (next method).
        /// </summary>
        protected override double GetMaxDischargeGasTempEdit_DefSI()
        {
            return 80d;
        }

        protected override double GetMaxDischargeGasTempEdit_DefIP()
        {
            return 175d;
        }

        /// <summary>
        /// Translates the calculator's operating-mode code: 1 is Standard, 2 and 3 are ECO, 4 is
        /// NH3Os, and any other value falls back to Standard.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            var e = enOpMode.HSCS_Standard;
            switch (i)
            {
                case 1:
                    {
                        e = enOpMode.HSCS_Standard;
                        break;
                    }

                case 2:
                    {
                        e = enOpMode.HSCS_ECO;
                        break;
                    }

                case 3:
                    {
                        e = enOpMode.HSCS_ECO;
                        break;
                    }

                case 4:
                    {
                        e = enOpMode.NH3Os;
                        break;
                    }

                default:
                    {
                        e = enOpMode.HSCS_Standard;
                        break;
                    }
            }

            return e;
        }

        public override GetDocResult GetDoc(string typ)
        {
            return base.GetDoc(typ);
        }

        /// <summary>
        /// Returns the limit class for the limits drawing: OSK or OSN by name prefix (none for R23
        /// and R410A), overridden by the LimitClass of the compressor data when it is not empty.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            var result = "";
            if (Input.Refrigerant != enRef.R23 && Input.Refrigerant != enRef.R410A)
            {
                result = "OSK";
                if (!string.IsNullOrEmpty(compr))
                {
                    // This needs at least three characters in compr; "OSNA5341" gives "OSN" and
                    // "OSKA5341" keeps "OSK".
                    if (compr.Substring(0, 3) == "OSN")
                    {
                        result = "OSN";
                    }
                }
            }

            if (!string.IsNullOrEmpty(compr))
            {
                var res = GetComprData(compr);
                if (!string.IsNullOrEmpty(res.LimitClass))
                {
                    result = res.LimitClass.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// The limits drawing uses "ECO" only for the ECO mode; Standard and NH3Os both give "STD".
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            string result = "";
            if (Input.OpMode == enOpMode.HSCS_ECO)
            {
                result = "ECO";
            }
            else
            {
                result = "STD";
            }

            return result;
        }

        /// <summary>
        /// Chooses the schema drawing file and the positions of its value points from the
        /// subcooling method, refrigerant, operating mode, cooling method and the first result.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            var res = new SchemaDrawingDataResult();
            // Later assignments overwrite earlier ones, so R717 takes priority over the subcooling
            // variants.
            res.FileName = "schema_hs_stnd";
            if (Input.SubcMethod == enSubcMethod.externalSC)
                res.FileName = "schema_hs_extwt";
            if (Input.SubcMethod == enSubcMethod.innerHtEx)
                res.FileName = "schema_hs_intwt";
            if (Input.Refrigerant == enRef.R717)
                res.FileName = "schema_os_nh3_stnd";
            // generell
            res.AddPoint(enSchemaPoint.VBE, "", 2, 216);
            res.AddPoint(enSchemaPoint.Denst, "", 352, 144);
            res.AddPoint(enSchemaPoint.Condens, "", 352, 80);
            res.AddPoint(enSchemaPoint.Suction, "", 115, 64);
            res.AddPoint(enSchemaPoint.Entspan, "", 250, 216);
            res.AddPoint(enSchemaPoint.Verdampf, "", 140, 210);
            res.AddPoint(enSchemaPoint.optTG, "", 352, 197);
            if (Input.OpMode == enOpMode.HSCS_ECO)
            {
                res.AddPoint(enSchemaPoint.Verdampf, "", 135, 205); // bei Option Eco weiter oeffnen, sonst Ueberlagerung
                // With default cooling, the oil cooler variant is used only when the first result
                // in Output has an additional cooling capacity above zero.
                if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling)
                {
                    if (Output != null && Output.CalcResList.Count > 0 && Output.CalcResList[0].CapacityAddc > 0d)
                    {
                        res.FileName = "schema_hs_eco_oilc";
                        if (Input.Refrigerant == enRef.R717)
                            res.FileName = "schema_os_nh3_eco_oilc";
                        res.AddPoint(enSchemaPoint.optECO, "", 190, 110);
                        res.AddPoint(enSchemaPoint.optOilK, "", 290, 80); // Nur intern/extern
                    }
                    else
                    {
                        res.FileName = "schema_hs_eco";
                        if (Input.Refrigerant == enRef.R717)
                            res.FileName = "schema_os_nh3_eco";
                        res.AddPoint(enSchemaPoint.optECO, "", 190, 110);
                    }
                }

                if (Input.CoolingMethod == enAdditionalCooling.ExternalCooling)
                {
                    res.FileName = "schema_hs_eco_oilc";
                    if (Input.Refrigerant == enRef.R717)
                        res.FileName = "schema_os_nh3_eco_oilc";
                    res.AddPoint(enSchemaPoint.optECO, "", 190, 110);
                    res.AddPoint(enSchemaPoint.optOilK, "", 290, 80); // Nur intern/extern
                }

                // Liquid injection in ECO mode uses one file name for every refrigerant and moves
                // the ECO point to another position.
                if (Input.CoolingMethod == enAdditionalCooling.LiquidInjection)
                {
                    res.FileName = "schema_hs_eco_li";
                    res.AddPoint(enSchemaPoint.optECO, "", 260, 125);
                    res.AddPoint(enSchemaPoint.optLI, "", 140, 100);
                }
            }
            else
            {
                // Outside ECO mode the optFL point is added, and the file name is chosen again
                // from the cooling method below.
                res.AddPoint(enSchemaPoint.optFL, "", 2, 128);
                if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling &&
                    Output != null && Output.CalcResList.Count > 0 && Output.CalcResList[0].CapacityAddc > 0d)
                {
                    res.FileName = "schema_hs_stnd_oilc";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                        res.FileName = "schema_hs_extwt_oilc";
                    if (Input.SubcMethod == enSubcMethod.innerHtEx)
                        res.FileName = "schema_hs_intwt_oilc";
                    if (Input.Refrigerant == enRef.R717)
                        res.FileName = "schema_os_nh3_stnd_oilc";
                    res.AddPoint(enSchemaPoint.optOilK, "", 290, 80);
                }

                if (Input.CoolingMethod == enAdditionalCooling.ExternalCooling)
                {
                    res.FileName = "schema_hs_stnd_oilc";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                        res.FileName = "schema_hs_extwt_oilc";
                    if (Input.SubcMethod == enSubcMethod.innerHtEx)
                        res.FileName = "schema_hs_intwt_oilc";
                    if (Input.Refrigerant == enRef.R717)
                        res.FileName = "schema_os_nh3_stnd_oilc";
                    res.AddPoint(enSchemaPoint.optOilK, "", 290, 80);
                }

                if (Input.CoolingMethod == enAdditionalCooling.LiquidInjection)
                {
                    res.FileName = "schema_hs_stnd_li";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                        res.FileName = "schema_hs_extwt_li";
                    if (Input.SubcMethod == enSubcMethod.innerHtEx)
                        res.FileName = "schema_hs_intwt_li";
                    res.AddPoint(enSchemaPoint.optLI, "", 270, 115);
                }
            }

            return res;
        }

        /// <summary>
        /// Sets up the stepless capacity slider, which can be used only for three listed R717 types
        /// without preselected capacity.
        /// </summary>
        public override EditResult GetCRSteplessSlider()
        {
            var result = new EditResult();
            result.Enabled = !Input.Flags_PreselCapa &&
                Input.Refrigerant == enRef.R717 && (Input.ComprType == "OSKA9593" || Input.ComprType == "OSKA95103" || Input.ComprType == "OSNA95103");
            if (result.Enabled)
            {
                var cres = new ComprDataResult();
                cres = GetComprData(Input.ComprType);
                // The minimum comes from the compressor data and the maximum is 100.
                result.Min = cres.CRSteplessMin; // Eigentlich nicht hier, sondern bereits in CapReg erwischt! Deswegen auch nochmal in Sub Minimum ausdrücklich gesetzt
                result.Max = 100d;
                // CapReg is clamped into the slider range and written back to Input, for example
                // CapReg 20 with a minimum of 25 becomes 25.
                if (Input.CapReg < result.Min)
                {
                    Input.CapReg = (float)result.Min;
                }
                else if (Input.CapReg > result.Max)
                {
                    Input.CapReg = (float)result.Max;
                }

                result.Value = Input.CapReg;
            }
            else
            {
                // A disabled slider shows the fixed range 10 to 100 at 100 and leaves CapReg
                // unchanged.
                result.Min = 10d;
                result.Max = 100d;
                result.Value = 100d;
            }

            // The "#" format gives whole numbers, for example 75.4 becomes "75".
            result.Text = result.Value.ToString("#");
            result.Unit = "%";
            return result;
        }

        /// <summary>
        /// Returns the cooled hot gas temperature text of the first result for the schema drawing,
        /// or "n/a".
        /// </summary>
        public override string GetSchemaDrawing_T3()
        {
            // OSHK-NH3: Wechslertemperatur der Öl-Kühlung
            double qw = -200d;
            if (Output.CalcResList.Count > 0)
            {
                qw = Output.CalcResList[0].HGTempCooled;
            }

            // Only values above zero are shown, so a result of zero is also shown as "n/a".
            if (qw > 0d) // -200°C steht für n/a
            {
                return GetSchemaDrawing_Temp(1, qw, enUnits.Temp);
            }
            else
            {
                return "n/a";
            }
        }

        public override UILogicBase GetUILogic()
        {
            // Each call creates a new UILogicOS bound to this calculation.
            return new UILogicOS(this);
        }

        /// <summary>
        /// Restores the default capacity table range and result keys when the unit system changed
        /// or the condensing temperature lists are missing or empty.
        /// </summary>
        public override void GetCapTabRange()
        {
            // The || checks run in order, so Count is read only after the null check on the same
            // list has passed.
            if (Input.CapTab_UnitSystem == "" || Input.CapTab_UnitSystem != Options.UnitSystem.ToString() ||
                Input.CapTab_TempCond == null || Input.CapTab_TempCond.Count == 0 || Input.CapTab_TempCond_List == null ||
                Input.CapTab_TempCond_List.Count == 0)
            {
                GetCapTabRange_Default();
                // The result keys are replaced only together with the default range, so keys
                // chosen by the user survive while the range stays valid.
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("COP");
                Input.CapTab_Results.Add("MLP");
                Input.CapTab_Results.Add("MHP");
                Input.CapTab_Results.Add("QA");
                Input.CapTab_Results.Add("TL");
                Input.CapTab_Results.Add("PE");
                Input.CapTab_Results.Add("QS");
            }
        }

        /// <summary>
        /// Gibt gültige Zubehörarten zurück
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> GetAccKindList()
        {
            // Builds the accessory kinds for the dropdown, keyed by the enum name and showing a
            // localized text.
            var typeKindList = new Dictionary<string, string>();
            typeKindList.Add(enAccKind.FLzu.ToString(),Converter.AccKindToken(enAccKind.FLzu, Options.Lang));
            // The ECzu and LIzu kinds are offered only for refrigerants other than R717.
            if (Input.Refrigerant != enRef.R717)
            {
                typeKindList.Add(enAccKind.ECzu.ToString(), Converter.AccKindToken(enAccKind.ECzu, Options.Lang));
                typeKindList.Add(enAccKind.LIzu.ToString(), Converter.AccKindToken(enAccKind.LIzu, Options.Lang));
            }
            typeKindList.Add(enAccKind.OKzu.ToString(), Converter.AccKindToken(enAccKind.OKzu, Options.Lang));
            // Any current kind other than ECzu, LIzu or OKzu is set to FLzu.
            if (Input.Acc_Kind != enAccKind.ECzu && Input.Acc_Kind != enAccKind.LIzu && Input.Acc_Kind != enAccKind.OKzu)
            {
                Input.Acc_Kind = enAccKind.FLzu;
            }
            return typeKindList;
        }

        /// <summary>
        /// Gibt den standardisierten Dateinamen zur Ergebnisausgabe in PDF und EXCEL zurück
        /// </summary>
        /// <returns></returns>
        protected override string GetPdfFilenameTemplate()
        {
            // Uses the static overload with the current input.
            return GetPdfFilenameTemplate(Input);
        }

        /// <summary>
        /// Gibt den standardisierten Dateinamen zur Ergebnisausgabe in PDF und EXCEL zurück
        /// </summary>
        /// <param name="input">Eingabedaten der Auslegung</param>
        /// <returns></returns>
        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            // The OS file name template is taken from CalculationHHK.
            return CalculationHHK.GetPdfFilenameTemplate(input);
        }
        #endregion
    }
}

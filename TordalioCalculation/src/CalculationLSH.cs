/*
 * Runs the LSH module's compressor calculations on top of CalculationBase. It seeds default
 * inputs, hooks input-change events, calls the external LLSH_Design routine for a single design
 * point, a capacity-table point or a chain of seasonal points, and supplies the option lists and
 * drawing helpers the UI asks for. CalculateSingle and CalculateSEPR both copy user-group and
 * subcooler options into the shared Input before building LLSH_Design, turn negative return codes
 * into localized error text, and fill Output.CalcResList before GetResultMatrix renders it.
 * CalculateSEPR overwrites several Input fields per step and then restores or resets them. Several
 * getters further down read Output.CalcResList at fixed positions that follow the layout
 * CalculateSEPR builds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using BelraNex;
using GalreVel;

namespace Tordalio
{
    /// <summary>
    /// LSH variant of the calculation: only overrides are shown, so anything not overridden here
    /// comes from CalculationBase.
    /// </summary>
    public class CalculationLSH : CalculationBase
    {
        #region New-Events

        /// <summary>
        /// Sets the starting input set for a fresh LSH calculation: capacity preselection on with
        /// capacity 9, evaporating temperature -10, condensing 45, superheat 20, subcooling 0 and
        /// every frequency-converter field zeroed with the type set to ohne_FC.
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();
            // ModulID is set to LSH here as well as in the constructor, so both the default-input
            // path and construction leave the module id on LSH.
            Input.ModulID = enModulID.LSH;
            Input.Refrigerant = enRef.R449A;
            Input.Series = enSeries.LH_LH;
            Input.Flags_PreselCapa = true;
            Input.Capacity = 9;
            Input.Temp0 = -10;
            Input.TempCond = 45;
            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            Input.TempLiquid = 0;
            Input.SucTempMode = enSucTempMode.SuctionSuperheat;
            Input.TempSuction = 20;
            // With FCType set to ohne_FC, CalculateSEPR later takes its non-converter branch,
            // because myWithFc is true only when FCType differs from ohne_FC.
            Input.FCType = enFCType.ohne_FC;
            Input.FCMaxVoltage = 0;
            Input.FCMotorFrequence = 0;
            Input.FCPowerFrequence = 0;
            Input.FCVoltage = 0;
        }

        /// <summary>
        /// Adds this module's handlers on top of the base registrations; base.RegisterInputEvents
        /// runs first so its handlers stay attached.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();
            Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);
            Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
            Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
            Input.SeriesChanged += new EventHandler(Input_SeriesChanged);
            Input.ComprKindChanged += new EventHandler(Input_ComprKindChanged);
            Input.OpModeChanged += new EventHandler(Input_OpModeChanged);
            Input.LiqTempModeChanged += new EventHandler(Input_LiqTempModeChanged);
            Input.CapRegChanged += new EventHandler(Input_CapRegChanged);
            Input.ModeEERChanged += new EventHandler(Input_ModeEERChanged);
        }

        /// <summary>
        /// Runs when ModeEERChanged fires and is also called from Input_Flags_PreselCapaChanged, so
        /// toggling either EER mode or capacity preselection ends in the same pair of
        /// SetNumbOfCompr calls, (1, 1) followed by (2, 0).
        /// </summary>
        void Input_ModeEERChanged(Object sender, EventArgs e)
        {
            Input.SetNumbOfCompr(1, 1);
            Input.SetNumbOfCompr(2, 0);
        }

        /// <summary>
        /// Mirrors every CapReg change into LimitTrigger_CapReg, so the two stay equal after any
        /// change raised through CapRegChanged.
        /// </summary>
        void Input_CapRegChanged(Object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }

        /// <summary>
        /// This handler and the five below are registered but have empty bodies, so those input
        /// changes cause no LSH-specific reaction.
        /// </summary>
        void Input_ComprKindChanged(Object sender, EventArgs e) { }

        void Input_SeriesChanged(Object sender, EventArgs e) { }

        void Input_OpModeChanged(Object sender, EventArgs e) { }

        void Input_LiqTempModeChanged(Object sender, EventArgs e) { }

        void Input_Flags_UsefulSuperheatChanged(Object sender, EventArgs e) { }

        void Input_RefrigerantChanged(Object sender, EventArgs e) { }

        /// <summary>
        /// Forwards to the EER handler with the same sender and arguments, so both events share one
        /// reaction.
        /// </summary>
        void Input_Flags_PreselCapaChanged(Object sender, EventArgs e)
        {
            Input_ModeEERChanged(sender, e);
        }

        /// <summary>
        /// Adds nothing beyond the base accessories.
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The optional user is passed straight to the base constructor; ModulID is set to LSH
        /// after base(user) has run.
        /// </summary>
        public CalculationLSH(UserData user = null) : base(user)
        {
            Input.ModulID = enModulID.LSH;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reports LSH as the module this calculation belongs to, independent of the current
        /// Input.ModulID value.
        /// </summary>
        public override enModulID InheritedModule { get { return enModulID.LSH; } }

        #endregion

        #region Main-Calculation

        /// <summary>
        /// Runs one design calculation. Options are copied into Input, LLSH_Design is built from
        /// Input and Options and invoked, the preset list and user history are written in every
        /// case, and then either an error block (with neighbour-type links when no capacity was
        /// preselected) or one OpPointResult per non-blank output row is produced.
        /// </summary>
        public override void CalculateSingle()
        {
            Output.Clear();
            // Flags_BIM and Flags_OEM are recomputed from the user group on every run, so an
            // earlier override on Input does not survive into a new calculation.
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.Bt);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;
            // LLSH_Design receives Input and Options at construction, so all Input flags must be
            // set before this line for them to reach the routine.
            LLSH_Design myLSH = new LLSH_Design(Input, Options);
            int myRes = 0;
            string myResText = "";
            // A negative result such as -12 becomes the token for "Err_12" in the user's language,
            // followed by ": " plus the routine's ErrorText when that is not empty, and finally "
            // [12]". Any exception is turned into code -999966 with the exception message.
            try { myRes = myLSH.Invoke(); if (myRes < 0) { myResText = "Err_" + (myRes * -1).ToString(); myResText = DataBase.Token(myResText, Options.Lang); if (myLSH.ErrorText != "") { myResText = myResText + ": " + myLSH.ErrorText; } myResText = myResText + " [" + (myRes * -1).ToString() + "]"; } }
            catch (Exception ex) { myRes = -999966; myResText = "Internal Error [" + ex.Message + "]"; }
            // These two run whether the design succeeded or failed, so the preset list and the
            // history entry are written even for an error run.
            GetPresetList();
            WriteUserHistory(enLoggingEvents.LSH_DesignLSH);
            if (myRes < 0)
            {
                Output.FatalErrorNr = myRes;
                Output.FatalErrorTxt = myResText;
                // Navigation rows are built only when no capacity was preselected, that is when a
                // specific compressor type was chosen, because they point to neighbouring types in
                // ComprList.
                if (!Input.Flags_PreselCapa)
                {
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> myRows = new List<ResultMatrixCell>();
                    ResultMatrixCell myItem = new ResultMatrixCell();
                    myItem.Text1 = "";
                    myItem.Style = "";
                    // First row: link to the next larger entry in ComprList. If ComprType is the
                    // last entry, the row stays a blank cell. If ComprType is not found, FindIndex
                    // gives -1, so the link points to entry 0.
                    if (Input.ComprList.Count > 0)
                    {
                        int cnt = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (cnt < Input.ComprList.Count - 1)
                        {
                            myItem = new ResultMatrixCell();
                            myItem.Special = "TYPVORG_GR";
                            myItem.Link = Input.ComprList[cnt + 1];
                        }
                    }
                    myRows.Add(myItem);
                    Output.ResMatrix.Mx.Add(myRows);
                    myRows = new List<ResultMatrixCell>();
                    myItem = new ResultMatrixCell();
                    myItem.Text1 = "";
                    myItem.Style = "";
                    // Second row: link to the previous entry. It stays blank when ComprType is the
                    // first entry or is not in the list, because cnt must be above 0.
                    if (Input.ComprList.Count > 0)
                    {
                        int cnt = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (cnt > 0)
                        {
                            myItem = new ResultMatrixCell();
                            myItem.Special = "TYPVORG_KL";
                            myItem.Link = Input.ComprList[cnt - 1];
                        }
                    }
                    myRows.Add(myItem);
                    Output.ResMatrix.Mx.Add(myRows);
                }
            }
            else
            {
                // cnt counts only rows with a non-blank type, so the first real row is recognised
                // even when blank rows come before it.
                int cnt = 0;
                foreach (BelraNex.LLSH_Design_OutputData myData in myLSH.Output.o_Data)
                {
                    if (myData.o_Typ.Trim() != "")
                    {
                        cnt++;
                        OpPointResult myRes1 = new OpPointResult();
                        // Every row is labelled with the current CapReg as a percent string, e.g.
                        // CapReg 100 gives "100%", and gets step number 1.
                        myRes1.CRStep = Input.CapReg.ToString() + "%";
                        myRes1.CRStepNo = 1;
                        myRes1.ComprType = myData.o_Typ.Trim();
                        myRes1.OpMode = OpModeFromDLL(myData.o_Op, myRes1.ComprType);
                        myRes1.Capacity = myData.o_Q;
                        myRes1.CapacityEvap = myData.o_QU;
                        myRes1.PowerConsum = myData.o_P;
                        myRes1.CurrentConsum = myData.o_I;
                        myRes1.MassFlowLow = myData.o_ML;
                        myRes1.MassFlow = myData.o_MH;
                        myRes1.TempCond = myData.o_TC;
                        myRes1.TempCondAmb = myData.o_DT;
                        myRes1.TempLiquidSubc = myData.o_DTU;
                        myRes1.MotorCode = myData.o_MC;
                        myRes1.VoltageRange = myData.o_VR;
                        myRes1.MotorID = myData.o_Net;
                        // o_DS code 1 maps to part winding and 2 to Dahlander. Every other value,
                        // including 0, falls back to a single winding.
                        switch (myData.o_DS)
                        {
                            case 1: myRes1.MotorDesign = enMotorWindingType.PartWinding; break;
                            case 2: myRes1.MotorDesign = enMotorWindingType.Dahlander; break;
                            default: myRes1.MotorDesign = enMotorWindingType.Single; break;
                        }
                        myRes1.MotorVoltage = myData.o_OV;
                        // Example: type "LH104" with motor code "S4N" gives "LH104-S4N".
                        myRes1.ComprTypeMC = myRes1.ComprType + "-" + myRes1.MotorCode;
                        myRes1.ComprTypeInt = Converter.InternalComprName(myRes1.ComprType, "LSH");
                        // Only the first non-blank row writes its internal type name back into
                        // Input.ComprType, so later rows cannot replace the selected type.
                        if (cnt == 1) { Input.ComprType = myRes1.ComprTypeInt; }
                        myRes1.Hint1 = myLSH.Hint1;
                        myRes1.Hint2 = myLSH.Hint2;
                        myRes1.GetHintTxt(Options.Lang);
                        myRes1.NormTxt = GetNormen();
                        // The certificate marker is shown only when bit 0x10000 of Hint1 is set.
                        // Hint1 comes from the routine as a whole, so every row of one run gets
                        // the same value.
                        myRes1.ShowAsercomCert = ((myRes1.Hint1 & 0x10000) != 0);
                        string myComprType = myRes1.ComprType;
                        ComprDataResult myComprData = new ComprDataResult();
                        myComprData = GetComprData(myComprType);
                        // LastOpMode is overwritten on each row, so after the loop it holds the
                        // operating mode of the last non-blank row.
                        Input.LastOpMode = myRes1.OpMode;
                        myRes1.OppointNo = 1;
                        myRes1.CircleNo = 1;
                        myRes1.ComprNo = 1;
                        myRes1.CapStepNo = 1;
                        Output.CalcResList.Add(myRes1);
                    }
                }
                // A successful run clears any leftover non-fatal error state before the result
                // matrix is built from CalcResList.
                Output.NonFatalError = false;
                Output.NonFatalErrorTxt.Clear();
                GetResultMatrix();
            }
        }

        #endregion

        #region SEPR-Calculation

        /// <summary>
        /// Builds the seasonal sequence of 13 steps A, B, B+, B-, C, C+, C-, D, D+, D-, E, E+, E-.
        /// Only A and the "+" steps are calculated; the others are stored as empty placeholders so
        /// each label keeps its slot. Then surplus B/C/D/E pairs are pruned, seven capacity and
        /// power pairs go to WBSEPR_SEPRCoefficient, and its figures are written to Output.
        /// </summary>
        public override void CalculateSEPR()
        {
            Output.Clear();
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.Bt);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;
            // The history entry is written before any calculation, so it exists even if the run
            // fails.
            WriteUserHistory(enLoggingEvents.LSH_SEER);
            int myRes = 0;
            string myResText = "";
            Output.FatalErrorNr = 0;
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;
            GetPresetList();
            // Backup
            double myTemp0Backup = Input.Temp0;
            // Temp0, TempAmbient and CapReg are overwritten for each step below and restored after
            // the loop from these copies.
            double myTempAmbientBackup = Input.TempAmbient;
            float myCapRegBackup = Input.CapReg;
            // Only a CapReg of exactly 1001 makes the non-converter branch run over every entry of
            // myCRList. Any other value uses the first entry only.
            bool myCapReg =  (Input.CapReg == 1001);
            // Any FCType other than ohne_FC sends the calculated steps through the frequency
            // search instead of the capacity-step branch.
            bool myWithFc = (Input.FCType != enFCType.ohne_FC);
            // get CompressorSteps & FanPower
            List<int> myCRList = new List<int>();
            string myType = Input.ComprType;
            ComprDataResult myComprData = new ComprDataResult();
            // Compressor data for the currently selected type supplies the capacity-step count,
            // the fan power figures and the converter frequency limits used below.
            myComprData = GetComprData(myType);
            myCRList = Converter.CRList(myComprData.CRCount, true);
            // Steps run at CapReg 100 unless the non-converter branch sets a capacity step.
            // Per-op-point errors there are recorded only at 100.
            Input.CapReg = 100f;
            double myPowerConsumFan = 0;
            // plain_50_Hz and plus_60_Hz both select the 50 Hz fan figure. Any other power
            // frequency selects the 60 Hz figure.
            if ((Input.PowerFrequence == enPowerFrequence.plain_50_Hz) || (Input.PowerFrequence == enPowerFrequence.plus_60_Hz))
            { myPowerConsumFan = myComprData.PowerConsumFan50Hz; } else { myPowerConsumFan = myComprData.PowerConsumFan60Hz; }
            int myFCMax = myComprData.FCMax;
            int myFCMin = myComprData.FCMin;
            int myOpPoint = 0;
            int myVar = 0;
            string myReq = "";
            // Steps are processed in fixed order, and later steps need step A's capacity at
            // CalcResList[0], so A must run first.
            for (int i = 0; i < 13; i++)
            {
                // Once a fatal error is set, which only an op point 1 failure or the final
                // coefficient call does, the remaining steps are skipped entirely.
                if (Output.FatalErrorNr < 0) { break; }
                // Maps the step index to op point 1 to 5, variant 1 to 3 and label. For example i
                // = 5 gives op point 3, variant 2, label "C+".
                switch (i)
                {
                    case 0:
                        myOpPoint = 1;
                        myVar = 1;
                        myReq = "A";
                        break;
                    case 1:
                        myOpPoint = 2;
                        myVar = 1;
                        myReq = "B";
                        break;
                    case 2:
                        myOpPoint = 2;
                        myVar = 2;
                        myReq = "B+";
                        break;
                    case 3:
                        myOpPoint = 2;
                        myVar = 3;
                        myReq = "B-";
                        break;
                    case 4:
                        myOpPoint = 3;
                        myVar = 1;
                        myReq = "C";
                        break;
                    case 5:
                        myOpPoint = 3;
                        myVar = 2;
                        myReq = "C+";
                        break;
                    case 6:
                        myOpPoint = 3;
                        myVar = 3;
                        myReq = "C-";
                        break;
                    case 7:
                        myOpPoint = 4;
                        myVar = 1;
                        myReq = "D";
                        break;
                    case 8:
                        myOpPoint = 4;
                        myVar = 2;
                        myReq = "D+";
                        break;
                    case 9:
                        myOpPoint = 4;
                        myVar = 3;
                        myReq = "D-";
                        break;
                    case 10:
                        myOpPoint = 5;
                        myVar = 1;
                        myReq = "E";
                        break;
                    case 11:
                        myOpPoint = 5;
                        myVar = 2;
                        myReq = "E+";
                        break;
                    case 12:
                        myOpPoint = 5;
                        myVar = 3;
                        myReq = "E-";
                        break;
                }
                OpPointResult myCalcRes = new OpPointResult();
                OpPointResult myPlusRes = new OpPointResult();
                // Only A and the "+" labels are calculated. Plain and "-" labels fall through to
                // the placeholder branch at the end.
                if ((myReq == "A") || (myReq == "B+") || (myReq == "C+") || (myReq == "D+") || (myReq == "E+"))
                {
                    // BIM
                    if (!myWithFc)
                    {
                        // Evaporating temperature for the step comes from the selected op point
                        // table, where op point n lives at index n - 1.
                        Input.Temp0 = Input.SelPerOpPoints[myOpPoint - 1].Temp0;
                        // BIM is forced on for these runs and the previous flag is restored after
                        // all capacity steps are done.
                        bool myFlags_BIM = Input.Flags_BIM;
                        Input.Flags_BIM = true;
                        int cnt1 = myCRList.Count - 1;
                        // Step A, and any run without the 1001 CapReg setting, only tries the
                        // first capacity step.
                        if ((myReq == "A") || (!myCapReg)) { cnt1 = 0; }
                        for (int j = 0; j <= cnt1; j++)
                        {
                            Input.CapReg = myCRList[j];
                            int cnt2 = 1;
                            // Op point 4 may be tried at up to ten ambient temperatures. All other
                            // op points get a single try.
                            if (myOpPoint == 4) { cnt2 = 10; }
                            for (int k = 1; k <= cnt2; k++)
                            {
                                // Ambient rises by one degree per retry. With a table value of 20
                                // the tries run 20, 21, up to 29, stopping at the first success.
                                Input.TempAmbient = Input.SelPerOpPoints[myOpPoint - 1].TempCA + (k - 1);
                                LLSH_Design myLSH = new LLSH_Design(Input, Options);
                                try
                                {
                                    // When a fatal error already exists, the routine is not called
                                    // and the step is marked with -999998 and the PAR_noBcalc
                                    // text.
                                    if (Output.FatalErrorNr >= 0)
                                    {
                                        myRes = myLSH.Invoke();
                                        // Error text is prefixed with the step label, so code 12
                                        // on C+ reads "C+: <token>: <detail> [12]".
                                        if (myRes < 0) { myResText = "Err_" + (myRes * -1).ToString(); myResText = DataBase.Token(myResText, Options.Lang); if (myLSH.ErrorText != "") { myResText = myResText + ": " + myLSH.ErrorText; } myResText = myReq + ": " + myResText + " [" + (myRes * -1).ToString() + "]"; }
                                    }
                                    else { myRes = -999998; myResText = myReq + ": " + DataBase.Token("PAR_noBcalc", Options.Lang); }
                                }
                                catch (Exception ex) { myRes = -999970; myResText = "Internal Error [" + ex.Message + "]"; }
                                if (myRes < 0)
                                {
                                    // A failure is stored against its op point only when CapReg is
                                    // 100, so failures at partial capacity steps leave the op
                                    // point's error slot alone.
                                    if (Input.CapReg == 100)
                                    {
                                        Output.FatalErrorNrOpPoint[myOpPoint - 1] = myRes; Output.FatalErrorTxtOpPoint[myOpPoint - 1] = myResText;
                                    }
                                    // Only op point 1 (step A) turns a failure into a fatal error.
                                    // That stops the remaining steps and, through the check after
                                    // the loop, skips pruning and the coefficient call.
                                    if (myOpPoint == 1)
                                    {
                                        Output.FatalErrorNr = myRes;
                                        Output.FatalErrorTxt = myResText;
                                    }
                                }
                                else
                                {
                                    Output.FatalErrorNrOpPoint[myOpPoint - 1] = 0; Output.FatalErrorTxtOpPoint[myOpPoint - 1] = "";
                                    // Only the first output row of the routine is used for
                                    // seasonal steps.
                                    BelraNex.LLSH_Design_OutputData myRes1 = myLSH.Output.o_Data[0];
                                    myCalcRes = CalculateSEPR_myres(myRes1, myPowerConsumFan, myLSH.Output.o_Hint2, 0);
                                    myCalcRes.TempAmb = Input.TempAmbient;
                                    double myReqInPerc = 0;
                                    // Step A's required capacity is its own capacity, so it always
                                    // meets its requirement.
                                    if (myReq == "A") { myCalcRes.CapacityRequ = myCalcRes.Capacity; }
                                    else
                                    {
                                        // The requirement is a share of step A's capacity. With
                                        // PerAv and A at 10 kW, B+ needs 9.48, C+ 8.74, D+ 8.0 and
                                        // E+ 10 kW. With OffPeak, B+ needs 8.96, C+ 7.48 and D+
                                        // 6.0. For any other usage type the share stays 0.
                                        if (Input.UsageType == enUsageType.PerAv)
                                        {
                                            if (myReq == "B+") { myReqInPerc = 0.948; }
                                            if (myReq == "C+") { myReqInPerc = 0.874; }
                                            if (myReq == "D+") { myReqInPerc = 0.800; }
                                            if (myReq == "E+") { myReqInPerc = 1.000; }
                                        }
                                        if (Input.UsageType == enUsageType.OffPeak)
                                        {
                                            if (myReq == "B+") { myReqInPerc = 0.896; }
                                            if (myReq == "C+") { myReqInPerc = 0.748; }
                                            if (myReq == "D+") { myReqInPerc = 0.600; }
                                            if (myReq == "E+") { myReqInPerc = 1.000; }
                                        }
                                        myCalcRes.CapacityRequ = myReqInPerc * Output.CalcResList[0].Capacity;
                                    }
                                    // A step is kept under its "+" label when it is A, when its
                                    // capacity strictly exceeds the requirement, or when it is an
                                    // E step, which is accepted whatever its capacity.
                                    if ((myReq == "A") || (myCalcRes.Capacity > myCalcRes.CapacityRequ) || (myReq.Substring(0, 1) == "E"))
                                    {
                                        myCalcRes.OppointNo = myOpPoint;
                                        myCalcRes.CircleNo = 1;
                                        myCalcRes.ComprNo = 1;
                                        myCalcRes.CapStepNo = myVar;
                                        myCalcRes.CapStep = myReq;
                                        Output.CalcResList.Add(myCalcRes);
                                        // The break leaves only the ambient retry loop after the
                                        // first successful run; the outer loop still goes on to
                                        // the next capacity step.
                                        break;
                                    }
                                    else
                                    {
                                        // A run below its requirement is relabelled as the
                                        // matching "-" step. For example B+ with 9 kW against 9.48
                                        // required becomes "B-", and variant 2 becomes step number
                                        // 3.
                                        myCalcRes.OppointNo = myOpPoint;
                                        myCalcRes.CircleNo = 1;
                                        myCalcRes.ComprNo = 1;
                                        myCalcRes.CapStepNo = myVar == 2 ? 3 : myVar;
                                        myCalcRes.CapStep = myReq.Substring(0, 1) + "-";
                                        Output.CalcResList.Add(myCalcRes);
                                        break;
                                    }
                                }
                            }
                        }
                        // CapReg goes back to 100 before the next label, because the capacity
                        // steps above left it at the last entry of myCRList.
                        Input.CapReg = 100;
                        Input.Flags_BIM = myFlags_BIM;
                    }
                    // ohne BIM
                    if (myWithFc && ((myReq == "A") || (myReq == "B+") || (myReq == "C+") || (myReq == "D+") || (myReq == "E+")))
                    {
                        // Converter branch: one ambient per op point, no retries, and the motor
                        // frequency is searched between the compressor's FCMin and FCMax.
                        Input.Temp0 = Input.SelPerOpPoints[myOpPoint - 1].Temp0;
                        Input.TempAmbient = Input.SelPerOpPoints[myOpPoint - 1].TempCA;
                        int 
                        native = myFCMax;
                        // native starts at the upper frequency limit and alt at the lower one. The
                        // search narrows this interval.
                        int alt = myFCMin;
                        // Nährerungssuche über Fmin/Fmax-Bereich; maximale Iterationszahl fest auf 20 gesetzt.
                        for (int l = 0; l < 20; l++)
                        {
                            int myFan = 0;
                            // Op points 1 and 5 run once at FCMax and take that result as is.
                            if ((myOpPoint == 1) || (myOpPoint == 5)) { myFan = myFCMax; }
                            else { myFan = alt + Math.Abs((native - alt) / 2); }
                            Input.FCMotorFrequence = myFan;
                            LLSH_Design myLSH = new LLSH_Design(Input, Options);
                            try
                            {
                                if (Output.FatalErrorNr >= 0)
                                {
                                    myRes = myLSH.Invoke();
                                    if (myRes < 0) { myResText = "Err_" + (myRes * -1).ToString(); myResText = DataBase.Token(myResText, Options.Lang); if (myLSH.ErrorText != "") { myResText = myResText + ": " + myLSH.ErrorText; } myResText = myReq + ": " + myResText + " [" + (myRes * -1).ToString() + "]"; }
                                }
                                else { myRes = -999944; myResText = myReq + ": " + DataBase.Token("PAR_noBcalc", Options.Lang); }
                            }
                            catch (Exception ex) { myRes = -999969; myResText = "Internal Error [" + ex.Message + "]"; }
                            if (myRes < 0)
                            {
                                // Any failure ends the frequency search for this step and is
                                // stored for the op point. Only op point 1 also sets the fatal
                                // error.
                                Output.FatalErrorNrOpPoint[myOpPoint - 1] = myRes; Output.FatalErrorTxtOpPoint[myOpPoint - 1] = myResText;
                                if (myOpPoint == 1)
                                {
                                    Output.FatalErrorNr = myRes;
                                    Output.FatalErrorTxt = myResText;
                                }
                                break;
                            }
                            else
                            {
                                BelraNex.LLSH_Design_OutputData myRes1;
                                if ((myOpPoint == 1) || (myOpPoint == 5))
                                {
                                    myRes1 = myLSH.Output.o_Data[0];
                                    myCalcRes = CalculateSEPR_myres(myRes1, myPowerConsumFan, myLSH.Output.o_Hint2, 0);
                                    myCalcRes.TempAmb = Input.TempAmbient;
                                    break;
                                }
                                else
                                {
                                    BelraNex.LLSH_Design_OutputData myRes2 = myLSH.Output.o_Data[0];
                                    myPlusRes = CalculateSEPR_myres(myRes2, myPowerConsumFan, myLSH.Output.o_Hint2, 0);
                                    myPlusRes.TempAmb = Input.TempAmbient;
                                    double myReqInPerc = 0;
                                    if (Input.UsageType == enUsageType.PerAv)
                                    {
                                        if (myReq == "B+") { myReqInPerc = 0.948; }
                                        if (myReq == "C+") { myReqInPerc = 0.874; }
                                        if (myReq == "D+") { myReqInPerc = 0.800; }
                                        // The E+ share here is 0.5 for both usage types, unlike
                                        // the 1.0 used in the non-converter branch.
                                        if (myReq == "E+") { myReqInPerc = 0.500; }
                                    }
                                    if (Input.UsageType == enUsageType.OffPeak)
                                    {
                                        if (myReq == "B+") { myReqInPerc = 0.896; }
                                        if (myReq == "C+") { myReqInPerc = 0.748; }
                                        if (myReq == "D+") { myReqInPerc = 0.600; }
                                        if (myReq == "E+") { myReqInPerc = 0.500; }
                                    }
                                    double myReqCapa = myReqInPerc * Output.CalcResList[0].Capacity;
                                    // If the run falls short, the result is dropped and the lower
                                    // bound moves up to this frequency. Otherwise the run is kept
                                    // as the current best and the upper bound moves down. The
                                    // search ends once the bounds are 1 apart, or after 20 tries.
                                    if (myPlusRes.Capacity < myReqCapa)
                                    {
                                        myPlusRes = new OpPointResult();
                                        alt = myFan;
                                    }
                                    else
                                    {
                                        // The run is handed to CalculateSEPR_copy together with
                                        // myCalcRes, which is the object added to the list after
                                        // the search.
                                        CalculateSEPR_copy(myPlusRes, myCalcRes);
                                        native = myFan;
                                    }
                                    if (native - alt <= 1) { break; }
                                }
                            }
                        }
                        // The motor frequency is left at FCMax after each step, not at its value
                        // before the SEPR run.
                        Input.FCMotorFrequence = myFCMax;
                        // The step is added under its "+" label even if no tried frequency met the
                        // requirement. In that case myCalcRes is the empty result created for this
                        // step.
                        myCalcRes.OppointNo = myOpPoint;
                        myCalcRes.CircleNo = 1;
                        myCalcRes.ComprNo = 1;
                        myCalcRes.CapStepNo = myVar;
                        myCalcRes.CapStep = myReq;
                        Output.CalcResList.Add(myCalcRes);
                    }
                }
                else
                {
                    // Placeholder entry with only numbering and label set, so that B, B-, C, C-
                    // and similar labels occupy their slots in CalcResList.
                    myCalcRes.OppointNo = myOpPoint;
                    myCalcRes.CircleNo = 1;
                    myCalcRes.ComprNo = 1;
                    myCalcRes.CapStepNo = myVar;
                    myCalcRes.CapStep = myReq;
                    Output.CalcResList.Add(myCalcRes);
                }
            }
            // Restore
            Input.Temp0 = myTemp0Backup;
            // Flags_BIM and FCMotorFrequence were handled inside the loop; these lines return the
            // remaining per-step overrides to the user's input.
            Input.TempAmbient = myTempAmbientBackup;
            Input.CapReg = myCapRegBackup;
            // render Results:
            // Part II: delete B+/B-, C+/C-, D+/D-, E+/E- consecutively, keeping the best pair
            if (Output.FatalErrorNr >= 0)
            {
                // Part II
                List<int> myIndP = new List<int>();
                // Indices of all entries labelled B+ and B-. Placeholders count too, so a B+
                // relabelled as B- sits alongside the B- placeholder.
                List<int> myIndM = new List<int>();
                int myOptPlus = -1;
                int myOptMinus = -1;
                double myOptCOP = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "B+") { myIndP.Add(i); }
                    if (Output.CalcResList[i].CapStep == "B-") { myIndM.Add(i); }
                }
                // Pruning starts only when a label occurs more than once, as happens when several
                // capacity steps were tried or a "+" run was relabelled.
                if ((myIndP.Count > 1) || (myIndM.Count > 1))
                {
                    for (int i = 0; i < myIndP.Count; i++)
                    {
                        for (int j = 0; j < myIndM.Count; j++)
                        {
                            double myCOPTmp = CalculateSEPR_SEPR("B+", myIndP[i], "B-", myIndM[j]);
                            // The first pair with the highest strictly greater value wins. If no
                            // pair scores above 0, both indices stay -1 when passed on.
                            if (myCOPTmp > myOptCOP)
                            {
                                myOptPlus = myIndP[i];
                                myOptMinus = myIndM[j];
                                myOptCOP = myCOPTmp;
                            }
                        }
                    }
                    CalculateSEPR_remove(myIndP, myOptPlus, myIndM, myOptMinus);
                }
                // Part II
                myIndP = new List<int>();
                myIndM = new List<int>();
                myOptPlus = -1;
                myOptMinus = -1;
                myOptCOP = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "C+") { myIndP.Add(i); }
                    if (Output.CalcResList[i].CapStep == "C-") { myIndM.Add(i); }
                }
                if ((myIndP.Count > 1) || (myIndM.Count > 1))
                {
                    for (int i = 0; i < myIndP.Count; i++)
                    {
                        for (int j = 0; j < myIndM.Count; j++)
                        {
                            double myCOPTmp = CalculateSEPR_SEPR("C+", myIndP[i], "C-", myIndM[j]);
                            if (myCOPTmp > myOptCOP)
                            {
                                myOptPlus = myIndP[i];
                                myOptMinus = myIndM[j];
                                myOptCOP = myCOPTmp;
                            }
                        }
                    }
                    CalculateSEPR_remove(myIndP, myOptPlus, myIndM, myOptMinus);
                }
                // Part II
                myIndP = new List<int>();
                myIndM = new List<int>();
                myOptPlus = -1;
                myOptMinus = -1;
                myOptCOP = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "D+") { myIndP.Add(i); }
                    if (Output.CalcResList[i].CapStep == "D-") { myIndM.Add(i); }
                }
                if ((myIndP.Count > 1) || (myIndM.Count > 1))
                {
                    for (int i = 0; i < myIndP.Count; i++)
                    {
                        for (int j = 0; j < myIndM.Count; j++)
                        {
                            double myCOPTmp = CalculateSEPR_SEPR("D+", myIndP[i], "D-", myIndM[j]);
                            if (myCOPTmp > myOptCOP)
                            {
                                myOptPlus = myIndP[i];
                                myOptMinus = myIndM[j];
                                myOptCOP = myCOPTmp;
                            }
                        }
                    }
                    CalculateSEPR_remove(myIndP, myOptPlus, myIndM, myOptMinus);
                }
                // Part II
                myIndP = new List<int>();
                myIndM = new List<int>();
                myOptPlus = -1;
                myOptMinus = -1;
                myOptCOP = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "E+") { myIndP.Add(i); }
                    if (Output.CalcResList[i].CapStep == "E-") { myIndM.Add(i); }
                }
                if ((myIndP.Count > 1) || (myIndM.Count > 1))
                {
                    for (int i = 0; i < myIndP.Count; i++)
                    {
                        for (int j = 0; j < myIndM.Count; j++)
                        {
                            double myCOPTmp = CalculateSEPR_SEPR("E+", myIndP[i], "E-", myIndM[j]);
                            if (myCOPTmp > myOptCOP)
                            {
                                myOptPlus = myIndP[i];
                                myOptMinus = myIndM[j];
                                myOptCOP = myCOPTmp;
                            }
                        }
                    }
                    CalculateSEPR_remove(myIndP, myOptPlus, myIndM, myOptMinus);
                }
                // RFC
                BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[] myQP = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[7];
                int ind = 0;
                bool myOhneOel = false;
                for (int i = 0; i < myQP.Length; i++)
                {
                    myQP[i] = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray();
                    // Points beyond the end of the list are left as freshly created, unfilled
                    // entries.
                    if (Output.CalcResList.Count > ind)
                    {
                        if ((Output.CalcResList[ind].CapStep == "B") || (Output.CalcResList[ind].CapStep == "C") ||
                            (Output.CalcResList[ind].CapStep == "D") || (Output.CalcResList[ind].CapStep == "E")) { ind = ind + 1; }
                        myQP[i].Q0 = Output.CalcResList[ind].Capacity;
                        // When bit 0x1000 of the entry's Hint2 is set, fan power is left out of
                        // the power figure. Otherwise PowerConsumFan is added to PowerConsum.
                        myOhneOel = ((Output.CalcResList[ind].Hint2 & 0x1000) != 0);
                        myQP[i].PE = myOhneOel ? Output.CalcResList[ind].PowerConsum : Output.CalcResList[ind].PowerConsum + Output.CalcResList[ind].PowerConsumFan;
                    }
                    ind++;
                }
                WBSEPR_SEPRCoefficient myLSHSEPR = new WBSEPR_SEPRCoefficient(Input, Options, myQP);
                myRes = 0;
                myResText = "";
                // Same error text scheme as the design runs, but without routine detail text. An
                // exception becomes -999968.
                try { myRes = myLSHSEPR.Invoke(); if (myRes < 0) { myResText = "Err_" + (myRes * -1).ToString(); myResText = DataBase.Token(myResText, Options.Lang); myResText = myResText + " [" + (myRes * -1).ToString() + "]"; } }
                catch (Exception ex) { myRes = -999968; myResText = "Internal Error [" + ex.Message + "]"; }
                if (myRes < 0)
                {
                    Output.FatalErrorNr = myRes;
                    Output.FatalErrorTxt = myResText;
                }
                else
                {
                    Output.EERCoeff = myLSHSEPR.Output.o_SEPR;
                    Output.EERCoeff_s = ResDbl(Output.EERCoeff, enUnits.Dimensionless, true);
                    Output.AnnualPowerConsum = myLSHSEPR.Output.o_PA;
                    Output.AnnualPowerConsum_s = ResDbl(Output.AnnualPowerConsum, enUnits.IntegerSmall, true);
                    // Example: an annual consumption of 5000 gives a cost figure of 600.
                    Output.AnnualPowerCost = Output.AnnualPowerConsum * 0.12;
                    // Coefficient results go to fixed slots 0, 1, 4 and 7, which in the 13-entry
                    // layout are A, B, C and D. This happens only when the list holds more than
                    // nine entries.
                    if (Output.CalcResList.Count > 9)
                    {
                        Output.CalcResList[0].COP = myLSHSEPR.Output.o_EA;
                        Output.CalcResList[0].CapacityRequ = Output.CalcResList[0].Capacity;
                        Output.CalcResList[0].NormTxt = GetNormen();
                        Output.CalcResList[1].COP = myLSHSEPR.Output.o_EB;
                        Output.CalcResList[1].CapacityRequ = myLSHSEPR.Output.o_QRB;
                        Output.CalcResList[4].COP = myLSHSEPR.Output.o_EC;
                        Output.CalcResList[4].CapacityRequ = myLSHSEPR.Output.o_QRC;
                        Output.CalcResList[7].COP = myLSHSEPR.Output.o_ED;
                        Output.CalcResList[7].CapacityRequ = myLSHSEPR.Output.o_QRD;
                    }
                }
                // The result matrix is built only when no fatal error occurred before pruning. A
                // failed coefficient call still reaches this line with its error stored.
                GetResultMatrix();
            }
        }

        /// <summary>
        /// Converts one LLSH_Design output row into an OpPointResult for seasonal steps, labelling
        /// it with the current CapReg. PowerConsumFan is set to 0 before the COP is computed, so
        /// COP equals capacity divided by PowerConsum: 9 kW over 3 kW gives 3. EER takes the same
        /// value.
        /// </summary>
        protected override OpPointResult CalculateSEPR_myres(Object dataobj, double powconfan, int hint2, int hint3)
        {
            // The cast throws if dataobj is not an LLSH_Design_OutputData.
            BelraNex.LLSH_Design_OutputData myData = (BelraNex.LLSH_Design_OutputData)dataobj;
            OpPointResult res = new OpPointResult();
            res.CRStep = Input.CapReg.ToString() + "%";
            res.CRStepNo = 1;
            res.ComprType = myData.o_Typ.Trim();
            res.OpMode = OpModeFromDLL(myData.o_Op, res.ComprType);
            res.Capacity = myData.o_Q;
            res.CapacityEvap = myData.o_QU;
            res.PowerConsum = myData.o_P;
            res.CurrentConsum = myData.o_I;
            res.MassFlow = myData.o_MH;
            res.MassFlowLow = myData.o_ML;
            res.TempCond = myData.o_TC;
            res.TempCondAmb = myData.o_DT;
            res.TempLiquidSubc = myData.o_DTU;
            res.MotorCode = myData.o_MC;
            res.VoltageRange = myData.o_VR;
            res.MotorID = myData.o_Net;
            switch (myData.o_DS)
            {
                case 1: res.MotorDesign = enMotorWindingType.PartWinding; break;
                case 2: res.MotorDesign = enMotorWindingType.Dahlander; break;
                default: res.MotorDesign = enMotorWindingType.Single; break;
            }
            res.MotorVoltage = myData.o_OV;
            res.ComprTypeMC = res.ComprType + "-" + res.MotorCode;
            res.ComprTypeInt = Converter.InternalComprName(res.ComprType, "LSH");
            // Bit 0x1000 of hint2 selects the power term in the COP division and is kept on the
            // result for the later coefficient input.
            bool myOhneFc = ((hint2 & 0x1000) != 0);
            res.PowerConsumFan = 0;
            res.COP = res.Capacity / (myOhneFc ? res.PowerConsum : res.PowerConsum + res.PowerConsumFan);
            res.Hint2 = hint2;
            res.EER = res.COP;
            return res;
        }

        #endregion

        #region Cap-Tab-Calculation

        /// <summary>
        /// Computes one capacity-table point from the current Input. Errors are reported through
        /// ErrorNr rather than text: an exception becomes -999965 and an empty output array becomes
        /// -999942.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult res = new OpPointResult();
            // TempAmbient is overwritten with TempCond before the run and is not restored, so
            // Input keeps this value afterwards.
            Input.TempAmbient = Input.TempCond;
            LLSH_Design myLSH = new LLSH_Design(Input, Options);
            int myRes = 0;
            try { myRes = myLSH.Invoke(); }
            catch (Exception) { myRes = -999965; }
            if (myRes < 0) { res.ErrorNr = myRes; }
            else
            {
                if ((myLSH.Output.o_Data != null) && (myLSH.Output.o_Data.Length > 0))
                {
                    BelraNex.LLSH_Design_OutputData myData = myLSH.Output.o_Data[0];
                    // A blank type leaves the result at its defaults with no error number set.
                    if (myData.o_Typ.Trim() != "")
                    {
                        res.ComprType = myData.o_Typ.Trim();
                        res.OpMode = OpModeFromDLL(myData.o_Op, res.ComprType);
                        res.Capacity = myData.o_Q;
                        res.CapacityEvap = myData.o_QU;
                        res.PowerConsum = myData.o_P;
                        res.CurrentConsum = myData.o_I;
                        res.MassFlowLow = myData.o_ML;
                        res.MassFlow = myData.o_MH;
                        res.TempCond = myData.o_TC;
                        res.TempCondAmb = myData.o_DT;
                        res.TempLiquidSubc = myData.o_DTU;
                        res.MotorCode = myData.o_MC;
                        res.VoltageRange = myData.o_VR;
                        res.MotorID = myData.o_Net;
                        switch (myData.o_DS)
                        {
                            case 1: res.MotorDesign = enMotorWindingType.PartWinding; break;
                            case 2: res.MotorDesign = enMotorWindingType.Dahlander; break;
                            default: res.MotorDesign = enMotorWindingType.Single; break;
                        }
                        res.MotorVoltage = myData.o_OV;
                        res.ComprTypeMC = res.ComprType + "-" + res.MotorCode;
                        res.ComprTypeInt = Converter.InternalComprName(res.ComprType, "LSH");
                    }
                }
                else { res.ErrorNr = -999942; }
            }
            return res;
        }

        #endregion

        #region Output-Data

        /// <summary>
        /// The note is added only when no fatal error is recorded and old types are included.
        /// Otherwise the list is empty.
        /// </summary>
        public override List<string> GetNormen()
        {
            List<string> myNormen = new List<string>();
            if ((Output.FatalErrorNr == 0) && Input.InclOldTypes) { myNormen.Add(DataBase.Token("FLH_Note1", Options.Lang)); }
            return myNormen;
        }

        /// <summary>
        /// Rebuilds legend and values from scratch. Evaporating and ambient temperature are listed
        /// only outside edit view and only when neither PAR nor EER mode is on.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();
            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            if ((Input.CurrTabView != enTabView.Edit) && !Input.ModePAR && !Input.ModeEER)
            {
            GetPresetList_Fill("TEMP0");
            GetPresetList_Fill("TEMPAMB");
            }
            GetPresetList_Fill("SUBCLR");
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("PWRSUPL");
        }

        /// <summary>
        /// Rebuilds the matrix from CalcResList. EER mode adds three rows before the capacity row
        /// and PAR mode adds one after the volume-flow row. Logo and overview are always appended
        /// last.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();
            GetResultMatrix_Head();
            if (Input.ModeEER)
            {
                GetResultMatrix_Row("GLOB_LeistRegl", "");
                GetResultMatrix_Row("GLOB_KLeisErf", "");
                GetResultMatrix_Row("GLOB_LZ", "");
            }
            GetResultMatrix_Row("GLOB_KLeis", "");
            GetResultMatrix_Row("GLOB_VdpfL", "");
            if (Input.ModePAR) { GetResultMatrix_Row("PAR_outPct", ""); }
            GetResultMatrix_Row("GLOB_LAufn", "");
            GetResultMatrix_Row("GLOB_Strom", "");
            GetResultMatrix_Row("GLOB_SpannBer", "");
            GetResultMatrix_Row("GLOB_MassN", "");
            GetResultMatrix_Row("GLOB_MassH", "");
            GetResultMatrix_Row("GLOB_TTc", "");
            GetResultMatrix_Row("GLOB_TFU", "");
            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }

        /// <summary>
        /// R134a is offered only outside EER mode. cnt captures cboInd right after R449A is added,
        /// so on reset, or when NewItemIndex is still negative after the fills, R449A's position
        /// becomes the selection and the auto-change warning is raised.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult res = new GetRefrigerantsListResult();
            int cboInd = -1;
            int cnt = -1;
            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;
            if (!Input.ModeEER) { GetRefrigerantsList_Fill(res, enRef.R134a, ref cboInd); }
            GetRefrigerantsList_Fill(res, enRef.R449A, ref cboInd);
            cnt = cboInd;
            GetRefrigerantsList_Fill(res, enRef.R404A, ref cboInd);
            GetRefrigerantsList_Fill(res, enRef.R452A, ref cboInd);
            GetRefrigerantsList_Fill(res, enRef.R448A, ref cboInd);
            GetRefrigerantsList_Fill(res, enRef.R407F, ref cboInd);
            if (reset || (res.NewItemIndex < 0))
            {
                res.NewItemIndex = cnt;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// Exactly one method is offered: Points1 outside EER mode, Sepcalc in it. If both warnings
        /// apply, the IP-units warning is set second and replaces the preselection warning.
        /// </summary>
        public override GetCalcMethodListResult GetCalcMethodList(bool reset = false)
        {
            GetCalcMethodListResult res = new GetCalcMethodListResult();
            int cboInd = -1;
            int cnt = -1;
            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;
            if (!Input.ModeEER) { GetCalcMethodList_Fill(res, enCalcMethod.Points1, ref cboInd); cnt = cboInd; }
            if (Input.ModeEER) { GetCalcMethodList_Fill(res, enCalcMethod.Sepcalc, ref cboInd); cnt = cboInd; }
            if (Input.ModeEER && Input.Flags_PreselCapa)
            {
                res.WarningCode = -10003;
                res.WarningText = DataBase.Token("SEPR_ChangeToType", Options.Lang) + "<br>";
            }
            if (Input.ModeEER && (Options.UnitSystem == enUnitSystem.IP))
            {
                res.WarningCode = -10001;
                res.WarningText = DataBase.Token("SEPR_ChangeToSI", Options.Lang) + "<br>";
            }
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = cnt;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// Offers PerAv only, so CalculateSEPR's OffPeak factors are used only if UsageType is set
        /// elsewhere.
        /// </summary>
        public override GetUsageTypeListResult GetUsageTypeList(bool reset = true)
        {
            GetUsageTypeListResult res = new GetUsageTypeListResult();
            int cboInd = -1;
            int cnt = -1;
            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;
            GetUsageTypeList_Fill(res, enUsageType.PerAv, ref cboInd);
            cnt = cboInd;
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = cnt;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// Offers a single compressor kind, Single, and falls back to it when no selection matched.
        /// </summary>
        public override GetComprKindListResult GetComprKindList()
        {
            GetComprKindListResult res = new GetComprKindListResult();
            int cboInd = -1;
            int cnt = -1;
            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;
            GetComprKindList_Fill(res, enComprKind.Single, ref cboInd);
            cnt = cboInd;
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = cnt;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// The type argument is ignored. The marker is on for every country group except worldwide.
        /// </summary>
        protected override bool GetComprList_OilMarker(string type = "")
        {
            if (Options.CountryGroup != enCountryGroup.worldwide) { return true; }
            return false;
        }

        /// <summary>
        /// Lists products of the current module whose refrigerant column holds 'X' and whose
        /// software column is '1', ordered by comprid. Rows marked as old are excluded unless
        /// InclOldTypes is set.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string mySqlUnit = GetSql_EditionNotEdition();
            string mySqlOld = " and (old is null) ";
            if (Input.InclOldTypes) { mySqlOld = ""; }
            string mySql = " select * from product " +
                           " where modul like '" + Input.ModulID.ToString() + "' " + 
                           " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
                           mySqlOld + mySqlUnit + 
                           " and software like '1' " +
                           " order by comprid ";
            return mySql;
        }

        /// <summary>
        /// Exactly one type string counts as the default compressor.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "LH104/S4N-8.2") { return true; }
            return false;
        }

        /// <summary>
        /// The 60 Hz UL power-frequency entry is never offered for LSH.
        /// </summary>
        public override bool GetPowerFreqList_60HzUL()
        {
            return false;
        }
        /// <summary>
        /// In EER mode the radio is shown but locked, and Flags_PreselCapa is forced to false on
        /// Input as a side effect of this getter.
        /// </summary>
        public override CheckResult GetCapacityRadio(bool reset = true)
        {
            CheckResult res = new CheckResult();
            if (Input.ModeEER)
            {
                res.Visible = true;
                res.Enabled = false;
                Input.Flags_PreselCapa = false; res.Value = Input.Flags_PreselCapa;
            }
            else
            {
                res.Visible = true;
                res.Enabled = true;
                res.Value = Input.Flags_PreselCapa;
            }
            return res;
        }
        /// <summary>
        /// Default preselected capacity: 15 in SI units, 50 in IP units.
        /// </summary>
        public override double GetCapacityEdit_CapaSI() { return 15; }
        public override double GetCapacityEdit_CapaIP() { return 50; }

        /// <summary>
        /// Range check against -200 to 200 may switch reset on through the ref argument. On reset
        /// GetEdit_Fill receives -45 and -50 as the two defaults. The value ends up written back
        /// into Input.Temp0 either way.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult res = new EditResult();
            res.Min = -200; res.Max = 200;
            GetEdit_CheckMinMax(res, ref reset, Input.Temp0);
            if (reset) { GetEdit_Fill(res, -45.0, -50.0); } else { res.Value = Input.Temp0; }
            res.Text = Dbl2Str(res.Value, -1, true);
            res.Unit = Units(enUnits.TemperatureT);
            Input.Temp0 = res.Value;
            return res;
        }

        /// <summary>
        /// Same pattern as the evaporating-temperature edit, with defaults 32 and 90, and the
        /// result stored into Input.TempAmbient.
        /// </summary>
        public override EditResult GetTempAmbientEdit(bool reset = true)
        {
            EditResult res = new EditResult();
            res.Min = -200; res.Max = 200;
            GetEdit_CheckMinMax(res, ref reset, Input.TempAmbient);
            if (reset) { GetEdit_Fill(res, 32.0, 90.0); } else { res.Value = Input.TempAmbient; }
            res.Text = Dbl2Str(res.Value, -1, true);
            res.Unit = Units(enUnits.TemperatureT);
            Input.TempAmbient = res.Value;
            return res;
        }

        /// <summary>
        /// Only the Bt user group sees and can change the expanded-limits box. For everyone else it
        /// is hidden and Flags_ExpLimits is forced to false.
        /// </summary>
        public override CheckResult GetExpandedLimitsCheck(bool reset = true)
        {
            CheckResult res = new CheckResult();
            if (Options.UserGroup == enUserGroup.Bt)
            {
                res.Visible = true; res.Enabled = true; res.Value = Input.Flags_ExpLimits;
            }
            else
            {
                res.Visible = false; res.Enabled = false; res.Value = false;
            }
            Input.Flags_ExpLimits = res.Value;
            return res;
        }

        /// <summary>
        /// -200 is the sentinel for no value. Op point 0 reads entry 0. Op points 1 to 5 read
        /// entries 0, 2, 5, 8 and 11, which in the 13-entry SEPR layout are A, B+, C+, D+ and E+.
        /// Any other op point, or a list too short, returns -200.
        /// </summary>
        public override double GetLimitsDrawingData_TC(int oppoint = 0)
        {
            double myTC = -200.0;
            if (oppoint == 0)
            {
                if ((Output != null) && (Output.CalcResList.Count > 0)) { myTC = Output.CalcResList[0].TempCond; }
            }
            else
            {
                if ((Output != null) && (Output.CalcResList.Count > 0))
                {
                    int ind = -1;
                    if (oppoint == 1) { ind = 0; }
                    if (oppoint == 2) { ind = 2; }
                    if (oppoint == 3) { ind = 5; }
                    if (oppoint == 4) { ind = 8; }
                    if (oppoint == 5) { ind = 11; }
                    if (Output.CalcResList.Count > ind) { myTC = Output.CalcResList[ind].TempCond; }
                }
            }
            return myTC;
        }

        /// <summary>
        /// Shows the condensing temperature of the first result, or "n/a" when there is none.
        /// </summary>
        public override string GetSchemaDrawing_T5()
        {
            double myT5 = -200;
            if (Output.CalcResList.Count > 0) { myT5 = Output.CalcResList[0].TempCond; }
            if (myT5 > -200) return GetSchemaDrawing_Temp(1, myT5, enUnits.TemperatureT);
            return "n/a";
        }

        /// <summary>
        /// Without a subcooler, T7 is the bubble temperature at the first result's condensing
        /// temperature minus its subcooling: with a bubble value of 44 and subcooling 5, T7 is 39.
        /// With a subcooler, T7 is the bubble temperature alone. -200 still yields "n/a".
        /// </summary>
        public override string GetSchemaDrawing_T7()
        {
            double myT7 = -200;
            if (!Input.Flags_Subcooler)
            {
                if ((Output != null) && (Output.CalcResList.Count > 0))
                {
                    double myTC = Output.CalcResList[0].TempCond;
                    double myTSC = Output.CalcResList[0].TempLiquidSubc;
                    if ((myTSC > -200) && (myTC > -200)) { myT7 = GetTCBubble(myTC) - myTSC; }
                }
            }
            else
            {
                if ((Output != null) && (Output.CalcResList.Count > 0))
                {
                    double myTC = Output.CalcResList[0].TempCond;
                    myT7 = GetTCBubble(myTC);
                }
            }
            if (myT7 > -200) return GetSchemaDrawing_Temp(7, myT7, enUnits.TemperatureT);
            return "n/a";
        }

        /// <summary>
        /// T8 is computed only in LiquidSubcooling mode, using the same bubble-minus-subcooling
        /// rule as T7. In other modes it shows "n/a".
        /// </summary>
        public override string GetSchemaDrawing_T8()
        {
            double myT8 = -200;
            if ((Output != null) && (Output.CalcResList.Count > 0))
            {
                double myTC = Output.CalcResList[0].TempCond;
                double myTSC = Output.CalcResList[0].TempLiquidSubc;
                if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling) { myT8 = GetTCBubble(myTC) - myTSC; }
            }
            if (myT8 > -200) return GetSchemaDrawing_Temp(8, myT8, enUnits.TemperatureT);
            return "n/a";
        }

        /// <summary>
        /// Picks the schema image by subcooler flag and places the temperature labels. T7 gets a
        /// position only on the subcooler image; both variants share the other points.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult res = new SchemaDrawingDataResult();
            res.AddPoint(enSchemaPoint.T1, "", 2, 216);
            if (!Input.Flags_Subcooler)
            {
                res.FileName = "schema_shk_stnd";
                res.AddPoint(enSchemaPoint.T6, "", 2, 128);
            }
            else
            {
                res.FileName = "schema_shk_subc";
                res.AddPoint(enSchemaPoint.T6, "", 2, 128);
                res.AddPoint(enSchemaPoint.T7, "", 117, 185);
            }
            res.AddPoint(enSchemaPoint.T2, "", 352, 144);
            res.AddPoint(enSchemaPoint.T5, "", 275, 10);
            res.AddPoint(enSchemaPoint.T4, "", 58, 20);
            res.AddPoint(enSchemaPoint.T8, "", 250, 216);
            res.AddPoint(enSchemaPoint.T9, "", 352, 197);
            return res;
        }

        /// <summary>
        /// Each call returns a new UILogicLSH bound to this calculation.
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            return new UILogicLSH(this);
        }

        /// <summary>
        /// Resets the capacity-table ranges only when the stored settings do not match the current
        /// unit system, carry another tag than "OTHER", or have an empty or missing condensing
        /// list. Valid settings that match are left as the user set them.
        /// </summary>
        public override void GetCapTabRange()
        {
            string mySystem = "OTHER";
            if (   (Input.CapTab_UnitSystem == "") 
                || (Input.CapTab_UnitSystem != Options.UnitSystem.ToString()) 
                || (Input.CapTab_Extra != mySystem)
                || (Input.CapTab_TempCond == null)
                || (Input.CapTab_TempCond.Count == 0)
                || (Input.CapTab_TempCond_List == null)
                || (Input.CapTab_TempCond_List.Count == 0) )
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    // SI: eight evaporating temperatures from -25 in steps of 5, so -25 up to 10.
                    // The condensing choices run 20 to 60 in steps of 1 (41 values), with 27, 32
                    // and 43 preselected.
                    Input.CapTab_Temp0_Start = -25;
                    Input.CapTab_Temp0_Step = 5;
                    Input.CapTab_Temp0_Count = 8;
                    Input.CapTab_TempCond_List = new List<double>();
                    for (double i = 20; i < 61; i++) { Input.CapTab_TempCond_List.Add(i); }
                    Input.CapTab_TempCond = new List<double>();
                    Input.CapTab_TempCond.Add(27);
                    Input.CapTab_TempCond.Add(32);
                    Input.CapTab_TempCond.Add(43);
                }
                else
                {
                    // IP: eight evaporating temperatures from -15 in steps of 5, so -15 up to 20.
                    // The condensing choices run 0 to 150 in steps of 5 (31 values), with 90, 105
                    // and 120 preselected.
                    Input.CapTab_Temp0_Start = -15;
                    Input.CapTab_Temp0_Step = 5;
                    Input.CapTab_Temp0_Count = 8;
                    Input.CapTab_TempCond_List = new List<double>();
                    for (double i = 0; i < 151; i=i+5) { Input.CapTab_TempCond_List.Add(i); }
                    Input.CapTab_TempCond = new List<double>();
                    Input.CapTab_TempCond.Add(90);
                    Input.CapTab_TempCond.Add(105);
                    Input.CapTab_TempCond.Add(120);
                }
                // Storing the unit system and tag makes the next call skip the reset until either
                // changes.
                Input.CapTab_UnitSystem = Options.UnitSystem.ToString();
                Input.CapTab_Extra = mySystem;
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("I");
                Input.CapTab_Results.Add("MLP");
                Input.CapTab_Results.Add("MHP");
                Input.CapTab_Results.Add("TC");
                Input.CapTab_Results.Add("DTCU");
            }
        }

        /// <summary>
        /// Starts from the base decision and always disables CalcEna2 and CalcEna3 for this module.
        /// </summary>
        public override bool GetIconEnabledStatus(enIcon ico, UserData myUser)
        {
            bool status = base.GetIconEnabledStatus(ico, myUser);
            if (ico == enIcon.CalcEna2) { status = false; }
            if (ico == enIcon.CalcEna3) { status = false; }
            return status;
        }

        /// <summary>
        /// Returns an empty string for a null or empty type, or when the compressor data has no
        /// limit class.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string myClass = "";
            if (!String.IsNullOrEmpty(compr))
            {
                ComprDataResult myResult = GetComprData(compr);
                if (!String.IsNullOrEmpty(myResult.LimitClass))
                {
                    myClass = myResult.LimitClass.ToString();
                }
            }
            return myClass;
        }

        /// <summary>
        /// Both file-name templates are taken from CalculationLH's static helpers, so LSH output
        /// files are named the same way as LH ones.
        /// </summary>
        protected override string GetPdfFilenameTemplate()
        {
            return CalculationLH.GetPdfFilenameTemplate(Input);
        }

        protected override string GetLotSheetFileNameTemplate()
        {
            return CalculationLH.GetLotSheetFileNameTemplate(User);
        }

        #endregion
    }
}

/*
 * Configures and runs the ESC compressor module on top of the shared calculation base.
 * InitInputData and RegisterInputEvents set the default Input and attach handlers that keep
 * series, ModePAR, SubcMethod, OpMode and compressor counts consistent when the user changes one
 * of them. CalculateSingle runs ESC_Design, turns each non-empty engine output into an
 * OpPointResult in Output.CalcResList, and then GetResultMatrix turns those results into display
 * rows. The remaining overrides answer the base class's questions: list contents and defaults,
 * edit ranges, the product SQL filter, norm texts, limits and schema drawing data, and PDF name
 * templates. Input, Options and Output come from the base and are shared by every method;
 * compr1res is the only state kept between calls.
 */
using System;
using System.Collections.Generic;


namespace Tordalio
{
    public class CalculationESC : CalculationBase
    {
        #region timeslot data

        #region input

        /// <summary>
        /// Compressor list cached by GetCircleComprList2. It is rebuilt when still null or when
        /// circle 1, compressor 1 is requested, and later compressors reuse it to look up the type
        /// names returned by the scroll combination.
        /// </summary>
        private GetComprListResult compr1res;

        #endregion
        #endregion
        #region CalculationBase overrides

        /// <summary>
        /// The base defaults are applied first, so the ESC values below replace any that the base
        /// sets for the same properties.
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();

            Input.ModulID = enModulID.ESC;

            Input.Refrigerant = enRef.R134a;
            Input.Series = enSeries.OS;
            Input.Flags_PreselCapa = true;
            Input.Capacity = 60.0;

            Input.Temp0 = 0.0;
            Input.TempCond = 50.0;
            Input.LiqTempMode = enLiqTempMode.AT_DEW;
            Input.TempLiquid = 0.0;
            Input.SucTempMode = enSucTempMode.SuctionSuperheat;
            Input.TempSuction = 10.0;
            Input.FCType = enFCType.None;
            Input.PowerCtrlType = enPowCtrlType.None;
        }

        /// <summary>
        /// The base handlers are attached first. The handlers added here write to Input.
        /// SubcMethodChanged sets OpMode, OpModeChanged sets LiqTempSubcMode, and SeriesChanged and
        /// ModePARChanged set both OpMode and SubcMethod, so these settings move together.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();

            Input.Flags_PreselCapaChanged += Input_Flags_PreselCapaChanged;
            Input.SeriesChanged += Input_SeriesChanged;
            Input.RefrigerantChanged += Input_RefrigerantChanged;
            Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;

            Input.ModePARChanged += Input_ModePARChanged;
            Input.ModeEERChanged += Input_ModeEERChanged;
            Input.OpModeChanged += Input_OpModeChanged;
            Input.SubcMethodChanged += Input_SubcMethodChanged;
        }

        /// <summary>
        /// ECO is the only subcooling method that selects ED. Every other method selects Standard,
        /// so OpMode always follows the chosen method.
        /// </summary>
        private void Input_SubcMethodChanged(object sender, EventArgs e)
        {
            if (Input.SubcMethod == enSubcMethod.ECO)
                Input.OpMode = enOpMode.ED;
            else
                Input.OpMode = enOpMode.Standard;
        }

        /// <summary>
        /// Only the switch to ED touches LiqTempSubcMode. Switching back to Standard leaves the
        /// last LiqTempSubcMode in place.
        /// </summary>
        private void Input_OpModeChanged(object sender, EventArgs e)
        {
            if (Input.OpMode == enOpMode.ED)
                Input.LiqTempSubcMode = enLiqTempSubcMode.HSCS_DeltaTEco;
        }

        void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        private void Input_RefrigerantChanged(object sender, EventArgs e)
        {
        }

        private void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ED with ECO is chosen only when the series is ESC_ORBIT and ModePAR is on. For example,
        /// ESC_ORBIT without ModePAR gives Standard with GK, and any other series gives Standard
        /// with GK whatever ModePAR is.
        /// </summary>
        private void Input_SeriesChanged(object sender, EventArgs e)
        {
            Input.OpMode = (Input.Series == enSeries.ESC_ORBIT && Input.ModePAR) ? enOpMode.ED : enOpMode.Standard;
            Input.SubcMethod = ((Input.Series == enSeries.ESC_ORBIT && Input.ModePAR) ? enSubcMethod.ECO : enSubcMethod.GK);

            // These refreshes run after OpMode has been assigned, so GetEconomizerCheck reads the
            // new mode. The usage type list also depends on the series: ESC_ORBITBoreal defaults
            // to LowTemp.
            GetUsageTypeList();
            GetTempDiffCondModeList();
            GetTempDiffCondEdit();
            GetEconomizerCheck();
        }

        /// <summary>
        /// Leaving or entering ModePAR resets OpMode to Standard and clears the useful superheat
        /// flag. SubcMethod then follows the same ESC_ORBIT-with-ModePAR rule that the series
        /// handler uses.
        /// </summary>
        private void Input_ModePARChanged(object sender, EventArgs e)
        {
            Input.OpMode = enOpMode.Standard;
            Input.Flags_UsefulSuperheat = false;
            Input.SubcMethod = (Input.Series == enSeries.ESC_ORBIT && Input.ModePAR) ? enSubcMethod.ECO : enSubcMethod.GK;
            // GetCircleComprList is refreshed only when ModePAR turns on. GetCircleComprList2
            // fills its candidates only in that mode, so there is nothing to rebuild when it turns
            // off.
            if (Input.ModePAR == true)
            {
                Input.SetNumbOfCompr(1, 3);
                Input.SetNumbOfCompr(2, 0);
                GetCircleComprList(true, null);
            }
            else
            {
                Input.SetNumbOfCompr(1, 1);
                Input.SetNumbOfCompr(2, 0);
            }
        }

        /// <summary>
        /// ModeEER changes the capacity defaults (200 instead of 60 SI, 1000 instead of 200 IP) and
        /// the relative liquid temperature defaults. The edits that depend on them are therefore
        /// recomputed here.
        /// </summary>
        private void Input_ModeEERChanged(object sender, EventArgs e)
        {
            GetCapacityEdit();
            GetLiqTempModeList();
            GetTempLiquidEdit();
            GetTempSuctionEdit();
        }

        protected override void CreateAccessories()
        {
            base.CreateAccessories();
        }

        #endregion

        /// <summary>
        /// ModulID is assigned after the base constructor has run, so the instance reports ESC from
        /// construction on, whatever the base left there.
        /// </summary>
        public CalculationESC(UserData user = null)
            : base(user)
        {
            Input.ModulID = enModulID.ESC;
        }

        #region abstract override methods

        public override enModulID InheritedModule
        {
            get { return enModulID.ESC; }
        }

        /// <summary>
        /// Output is cleared and the user group and subcooler options are copied into Input flags
        /// before ESC_Design is built from Input. The engine's return code decides between the
        /// error path and the result path. The preset list and the user history are written on both
        /// paths.
        /// </summary>
        public override void CalculateSingle()
        {
            Output.Clear();

            Input.Flags_BIM = Options.UserGroup == enUserGroup.BIM;
            Input.Flags_OEM = Options.UserGroup == enUserGroup.OEM;
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            ESC_Design d = new ESC_Design(Input, Options);
            int err = 0;
            string errtxt = "";
            try
            {
                err = d.Invoke();

                if (err < 0)
                {
                    // The error text is looked up by token "Err_" plus the positive code, and then
                    // gets the engine's detail text and the code in brackets. For example, a
                    // return of -12 with detail text "x" gives the token text for Err_12 followed
                    // by ": x [12]".
                    errtxt = DataBase.Token("Err_" + (err * -1).ToString(), Options.Lang);

                    if (d.ErrorText != "") { errtxt += ": " + d.ErrorText; }
                    errtxt += " [" + (err * -1).ToString() + "]";
                }
            }
            catch (Exception e)
            {
                // Any exception from the engine is reported under this fixed code, with the
                // exception message as the text.
                err = -999983;
                errtxt = "Internal Error [" + e.Message + "]";
            }

            GetPresetList(); // neu: muss vor Aufruf von WriteUserHist() stehen!
            WriteUserHistory(enLoggingEvents.CalcCount);


            if (err < 0)
            {
                Output.FatalErrorNr = err; // -999983 = bsccTD Invoke() Exception
                Output.FatalErrorTxt = errtxt;
                // Without a preselected capacity, the matrix is replaced by two single-cell rows.
                // The first row links the entry after the current ComprType in ComprList, and the
                // second row links the entry before it. For list A, B, C and ComprType B, the
                // first row links C and the second links A. With C, the first row stays blank and
                // the second links B. If ComprType is not in the list, FindIndex gives -1, so the
                // first row links A and the second stays blank.
                if (Input.Flags_PreselCapa == false)
                {

                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> line = new List<ResultMatrixCell>();
                    ResultMatrixCell cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int ix = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (ix < Input.ComprList.Count - 1)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_GR";
                            cell.Link = Input.ComprList[ix + 1];
                        }
                    }
                    line.Add(cell);
                    Output.ResMatrix.Mx.Add(line);

                    line = new List<ResultMatrixCell>();
                    cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int ix = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (ix > 0)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_KL";
                            cell.Link = Input.ComprList[ix - 1];
                        }
                    }
                    line.Add(cell);
                    Output.ResMatrix.Mx.Add(line);
                }
            }
            else
            {
                // A result record is created only when the engine returned a type name that is not
                // blank after trimming. Otherwise the first output contributes nothing.
                if (d.Outputs1.Output_T.Trim() != "")
                {
                    OpPointResult cr = new OpPointResult();

                    cr.CRStepNo = 1;
                    // With a frequency converter the step label is the engine's frequency
                    // formatted by ResDbl in RPM units. Otherwise it is CapReg with a percent
                    // sign, for example 100 gives "100%".
                    if (Input.FCType != enFCType.None)
                        cr.CRStep = ResDbl(d.Outputs1.Output_FCF, enUnits.RPM, true);
                    else
                        cr.CRStep = Input.CapReg.ToString() + "%";

                    cr.ComprType = d.Outputs1.Output_T.Trim();

                    cr.Capacity = d.Outputs1.Output_Q;
                    cr.CapacityEvap = d.Outputs1.Output_QU;
                    cr.CapacityStnd = d.Outputs1.Output_QN;
                    cr.CapacityCond = d.Outputs1.Output_QC;
                    cr.CapacityCondH = d.Outputs1.Output_QH;
                    cr.PowerConsum = d.Outputs1.Output_P;
                    cr.CurrentConsum = d.Outputs1.Output_I;
                    cr.CosinusPhi = d.Outputs1.Output_COS;
                    cr.COP = d.Outputs1.Output_E;
                    cr.COPStnd = d.Outputs1.Output_EN;
                    cr.DisplaceVol = d.Outputs1.Output_VG;
                    cr.MassFlow = d.Outputs1.Output_M;
                    cr.TempHotGas = d.Outputs1.Output_TH;
                    cr.OpMode = Input.OpMode;
                    cr.MassFlow = d.Outputs1.Output_M;
                    cr.MassFlowECO = d.Outputs1.Output_ME;
                    // The low-side mass flow is the total minus the economizer share. For example,
                    // 0.50 total and 0.08 ECO give 0.42.
                    cr.MassFlowLow = cr.MassFlow - cr.MassFlowECO;
                    cr.CapacitySubc = d.Outputs1.Output_QS;
                    cr.TempECO = d.Outputs1.Output_TE;
                    cr.PressECO = d.Outputs1.Output_PE;
                    cr.TempLiquid = d.Outputs1.Output_TL;
                    cr.TempHotGas = d.Outputs1.Output_TH;
                    cr.FCFrequence = d.Outputs1.Output_FCF;
                    cr.FCFrequenceMin = d.Outputs1.Output_FCFmin;
                    cr.FCFrequenceMax = d.Outputs1.Output_FCFmax;
                    cr.CapacityMin = d.Outputs1.Output_Qmin;
                    cr.CapacityMax = d.Outputs1.Output_Qmax;

                    // GetMotorData fills MotorCode on the record, and the type name with motor
                    // code built next depends on it.
                    GetMotorData(cr);

                    // Typenbezeichnung anpassen
                    if (Input.Series == enSeries.OS ||
                        Input.Series == enSeries.ESC_ORBITBoreal ||
                        Input.Series == enSeries.ESC_ORBIT ||
                        Input.Series == enSeries.ESC_ORBITPlus)
                        cr.ComprTypeMC = cr.ComprType + "_" + cr.MotorCode;
                    else
                        cr.ComprTypeMC = cr.ComprType + "-" + cr.MotorCode;
                    cr.ComprTypeInt = Converter.InternalComprName(cr.ComprType, "ESC");

                    // Only the first output writes its internal name back to Input.ComprType. This
                    // is the value the error path's FindIndex searches for in ComprList on a later
                    // failed run.
                    Input.ComprType = cr.ComprTypeInt;

                    // Each record carries the hints of both engine outputs, and GetHintTxt then
                    // turns them into text in the current language.
                    cr.Hint1 = d.Outputs1.Output_Hint;
                    cr.Hint2 = d.Outputs2.Output_Hint;
                    cr.GetHintTxt(Options.Lang);

                    cr.NormTxt = GetNormen();

                    string ctyp = cr.ComprType;
                    ComprDataResult res = new ComprDataResult();
                    GetComprData(ctyp);

                    // Every record added here is numbered 1 on all four counters.
                    // GetSchemaDrawing_T21 in IPLV mode looks for records numbered 0, so it does
                    // not match these.
                    cr.OppointNo = 1;
                    cr.CircleNo = 1;
                    cr.ComprNo = 1;
                    cr.CapStepNo = 1;
                    Output.CalcResList.Add(cr);
                }

                // The second output is mapped in the same way as the first, but it does not update
                // Input.ComprType.
                if (d.Outputs2.Output_T.Trim() != "")
                {
                    OpPointResult cr = new OpPointResult();

                    cr.CRStepNo = 1;
                    if (Input.FCType != enFCType.None)
                        cr.CRStep = ResDbl(d.Outputs2.Output_FCF, enUnits.RPM, true);
                    else
                        cr.CRStep = Input.CapReg.ToString() + "%";
                    cr.ComprType = d.Outputs2.Output_T.Trim();


                    cr.Capacity = d.Outputs2.Output_Q;
                    cr.CapacityEvap = d.Outputs2.Output_QU;
                    cr.CapacityStnd = d.Outputs2.Output_QN;
                    cr.CapacityCond = d.Outputs2.Output_QC;
                    cr.CapacityCondH = d.Outputs2.Output_QH;
                    cr.PowerConsum = d.Outputs2.Output_P;
                    cr.CurrentConsum = d.Outputs2.Output_I;
                    cr.CosinusPhi = d.Outputs2.Output_COS;
                    cr.COP = d.Outputs2.Output_E;
                    cr.COPStnd = d.Outputs2.Output_EN;
                    cr.DisplaceVol = d.Outputs2.Output_VG;
                    cr.MassFlow = d.Outputs2.Output_M;
                    cr.TempHotGas = d.Outputs2.Output_TH;
                    cr.OpMode = Input.OpMode;
                    cr.MassFlow = d.Outputs2.Output_M;
                    cr.MassFlowECO = d.Outputs2.Output_ME;
                    cr.MassFlowLow = cr.MassFlow - cr.MassFlowECO;
                    cr.CapacitySubc = d.Outputs2.Output_QS;
                    cr.TempECO = d.Outputs2.Output_TE;
                    cr.PressECO = d.Outputs2.Output_PE;
                    cr.TempLiquid = d.Outputs2.Output_TL;
                    cr.TempHotGas = d.Outputs2.Output_TH;
                    cr.FCFrequence = d.Outputs2.Output_FCF;

                    cr.FCFrequenceMin = d.Outputs2.Output_FCFmin;
                    cr.FCFrequenceMax = d.Outputs2.Output_FCFmax;
                    cr.CapacityMin = d.Outputs2.Output_Qmin;
                    cr.CapacityMax = d.Outputs2.Output_Qmax;

                    GetMotorData(cr);

                    // Typenbezeichnung anpassen
                    if (Input.Series == enSeries.OS ||
                        Input.Series == enSeries.ESC_ORBITBoreal ||
                        Input.Series == enSeries.ESC_ORBIT ||
                        Input.Series == enSeries.ESC_ORBITPlus)
                        cr.ComprTypeMC = cr.ComprType + "_" + cr.MotorCode;
                    else
                        cr.ComprTypeMC = cr.ComprType + "-" + cr.MotorCode;
                    cr.ComprTypeInt = Converter.InternalComprName(cr.ComprType, "ESC");

                    cr.Hint1 = d.Outputs1.Output_Hint;
                    cr.Hint2 = d.Outputs2.Output_Hint;
                    cr.GetHintTxt(Options.Lang);

                    cr.NormTxt = GetNormen();

                    string ctyp = cr.ComprType;
                    ComprDataResult res = new ComprDataResult();
                    GetComprData(ctyp);

                    cr.OppointNo = 1;
                    cr.CircleNo = 1;
                    cr.ComprNo = 1;
                    cr.CapStepNo = 1;
                    Output.CalcResList.Add(cr);
                }

                // The non-fatal error state is reset only when the engine succeeded.
                // GetResultMatrix then builds its rows after CalcResList is filled.
                Output.NonFatalError = false;
                Output.NonFatalErrorTxt.Clear();

                GetResultMatrix();
            }
        }

        /// <summary>
        /// Computes one operating point for the capacity table. An engine exception gives -999982,
        /// a negative engine code is passed through, and a blank type name gives -999950. Unlike
        /// CalculateSingle, the step label here uses Input.FCMotorFrequence rather than the
        /// engine's frequency, and only the main capacity, power and temperature fields are copied.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult myres = new OpPointResult();
            ESC_Design d = new ESC_Design(Input, Options);
            int err = 0;

            try
            {
                err = d.Invoke();
            }
            catch (Exception e)
            {
                err = -999982;
            }

            if (err < 0)
            {
                myres.ErrorNr = err;
            }
            else
            {
                if (d.Outputs1.Output_T.Trim() != "")
                {
                    if (Input.FCType != enFCType.None)
                        myres.CRStep = ResDbl(Input.FCMotorFrequence, enUnits.RPM, true);
                    else
                        myres.CRStep = Input.CapReg.ToString() + "%";
                    myres.ComprType = d.Outputs1.Output_T.Trim();
                    myres.Capacity = d.Outputs1.Output_Q;
                    myres.CapacityEvap = d.Outputs1.Output_QU;
                    myres.CapacityStnd = d.Outputs1.Output_QN;
                    myres.CapacityCond = d.Outputs1.Output_QC;
                    myres.CapacityCondH = d.Outputs1.Output_QH;
                    myres.PowerConsum = d.Outputs1.Output_P;
                    myres.CurrentConsum = d.Outputs1.Output_I;
                    myres.CosinusPhi = d.Outputs1.Output_COS;
                    myres.COP = d.Outputs1.Output_E;
                    myres.COPStnd = d.Outputs1.Output_EN;
                    myres.DisplaceVol = d.Outputs1.Output_VG;
                    myres.MassFlow = d.Outputs1.Output_M;
                    myres.TempHotGas = d.Outputs1.Output_TH;
                }
                else
                    myres.ErrorNr = -999950;
            }
            return myres;
        }

        /// <summary>
        /// Returns an empty list while a fatal error is recorded. Otherwise it returns exactly one
        /// token text, chosen by unit system, refrigerant and series.
        /// </summary>
        public override List<string> GetNormen()
        {
            List<string> normen = new List<string>();
            if (Output.FatalErrorNr == 0)
            {
                if (Input.Flags_IPUnits)
                {
                    if (Input.Series == enSeries.OS ||
                        Input.Series == enSeries.ESC_ORBITBoreal ||
                        Input.Series == enSeries.ESC_ORBIT ||
                        Input.Series == enSeries.ESC_ORBITPlus)
                        normen.Add(DataBase.Token(@"FESC_NormUSorb", Options.Lang));
                    else
                        normen.Add(DataBase.Token(@"FESC_NormUS", Options.Lang));

                }
                else
                {
                    // R407C is tested before the series, so R407C keeps its own norm text even
                    // with an ORBIT series. That check applies only in SI units.
                    if (Input.Refrigerant == enRef.R407C)
                        normen.Add(DataBase.Token(@"FESC_Norm407C1", Options.Lang));
                    else if (Input.Series == enSeries.OS ||
                    Input.Series == enSeries.ESC_ORBITBoreal ||
                    Input.Series == enSeries.ESC_ORBIT ||
                    Input.Series == enSeries.ESC_ORBITPlus)
                        normen.Add(DataBase.Token(@"FESC_NormENorb", Options.Lang));
                    else
                        normen.Add(DataBase.Token(@"FESC_NormEN", Options.Lang));
                }
            }
            return normen;
        }

        /// <summary>
        /// Both lists are recreated, so earlier entries are dropped, and entries appear in call
        /// order. TEMP0 and TEMPC are left out in the capacity table view and in ModePAR or
        /// ModeEER. OPMODE appears only for ESC_ORBIT. FU appears only with a converter in the
        /// capacity table view.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();
            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            if (Input.CurrTabView != enTabView.CapTab && !Input.ModePAR && !Input.ModeEER)
            {
                GetPresetList_Fill("TEMP0");
                GetPresetList_Fill("TEMPC");
            }
            GetPresetList_Fill("TEMPL");
            GetPresetList_Fill("TEMPS");
            if (Input.Series == enSeries.ESC_ORBIT)
                GetPresetList_Fill("OPMODE");
            GetPresetList_Fill("PWRSUPL");
            if (Input.FCType != enFCType.None && Input.CurrTabView == enTabView.CapTab)
                GetPresetList_Fill("FU");
            GetPresetList_Fill("TEMPN");
        }

        /// <summary>
        /// Rows are added in display order: header, the three ModeEER rows, capacity, volume flow,
        /// power, current and the optional cosPhi row, then voltage and the condenser or heat row.
        /// The optional rows follow before the logo and overview, which always come last.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();
            GetResultMatrix_Head();

            if (Input.ModeEER)
            {
                GetResultMatrix_Row("PAR_runtime", "");
                GetResultMatrix_Row("GLOB_LeistRegl", "");
                GetResultMatrix_Row("GLOB_TTc", "");
            }
            // Leistung
            GetResultMatrix_Row("GLOB_KLeis"); // Kapazität
            if (Input.ModeEER == false)
                GetResultMatrix_Row("GLOB_KLeisN"); // Pot.Leistung

            // Volumenstrom
            GetResultMatrix_Row("GLOB_VdpfL");

            // PAR
            if (Input.ModePAR)
                GetResultMatrix_Row("PAR_outPct");

            GetResultMatrix_Row("GLOB_LAufn");

            // Stromaufnahme
            GetResultMatrix_Row("GLOB_Strom");

			if (Options.UserGroup == enUserGroup.BIM && Input.FCType == enFCType.None)
			{
				GetResultMatrix_Row("GLOB_cosPhi");
			}

            // Spannung U/f
            GetResultMatrix_Row("GLOB_SpannBer");

            // The heat-loss option chooses between the QH and QC rows in the same way
            // GetCapTabRange chooses its result column.
            if (Options.CalcWithHeatLoss)
                GetResultMatrix_Row("GLOB_QH2");
            else
                GetResultMatrix_Row("GLOB_QC2");


            // Both branches add LZ and LZN. ED also adds the two mass flow rows.
            if (Input.OpMode == enOpMode.ED)
            {
                GetResultMatrix_Row("GLOB_LZ");
                GetResultMatrix_Row("GLOB_LZN"); // N - Normzahl
                GetResultMatrix_Row("GLOB_MassN");
                GetResultMatrix_Row("GLOB_MassH");
            }
            else
            {
                GetResultMatrix_Row("GLOB_LZ");
                GetResultMatrix_Row("GLOB_LZN"); // N - Normzahl
            }

            // VSD motor interval
            if (Input.FCType != enFCType.None)
            {
                GetResultMatrix_Row("FLH_LAufnMin");  // VSD motor interval minimum
                GetResultMatrix_Row("FLH_LAufnMax");  // VSD motor interval maximum
            }

            // P-Regelung
            if (Input.Series == enSeries.ESC_ORBIT)
                GetResultMatrix_Row("GLOB_Betr");

            // ECO 

			if (Input.OpMode == enOpMode.ED)
			{
				GetResultMatrix_Row("HSOS_TLsc");
				GetResultMatrix_Row("HSOS_ECOMass"); // Einspritzmassenstrom R134a Eco
				GetResultMatrix_Row("HSOS_SubcLeist"); // Subcoolerleistung
				GetResultMatrix_Row("HSOS_ECOTemp"); // Verdampfungstemperatur ECO
				GetResultMatrix_Row("HSOS_MDrk"); // Druckseitiger Massenstrom
			}

            // Massenstrom
            if (Input.OpMode != enOpMode.ED)
                GetResultMatrix_Row("GLOB_Mass");

			// Hot gas temp
            GetResultMatrix_Row("GLOB_HGTemp");

            
            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
            
        }

        /// <summary>
        /// All types are hidden in ModePAR. Otherwise None is always visible, and FIInternal is
        /// visible except for ESC_ORBITBoreal, ESC_ESSerie and ESC_ELH. For example, ESC_ORBIT
        /// without ModePAR shows None and FIInternal.
        /// </summary>
        public override bool IsPowerControlTypeVisible(enPowCtrlType pctype)
        {
            return ((pctype == enPowCtrlType.None ||
                    (pctype == enPowCtrlType.FIInternal &&
                     Input.Series != enSeries.ESC_ORBITBoreal &&
                     Input.Series != enSeries.ESC_ESSerie &&
                     Input.Series != enSeries.ESC_ELH)) && !Input.ModePAR);
        }

        /// <summary>
        /// Follows the list pattern used below. Each _Fill call appends one entry and updates
        /// lastclips by ref. defclip copies lastclips right after the entry meant as default. If
        /// NewItemIndex is still negative after filling, the default is taken and WarningAutoChange
        /// is set.
        /// </summary>
        public override GetMethodListResult GetMethodList()
        {
            GetMethodListResult result = new GetMethodListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetMethodList_Fill(result, enMethod.Product, ref lastclips);
            defclip = lastclips;
            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }

        /// <summary>
        /// R134a is the default. R22, R404A, R407C and R744 are offered only when neither ModePAR
        /// nor ModeEER is on. Passing reset forces the default even when NewItemIndex was set.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult result = new GetRefrigerantsListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.ModePAR == false && Input.ModeEER == false)
            {
                GetRefrigerantsList_Fill(result, enRef.R22, ref lastclips);
                GetRefrigerantsList_Fill(result, enRef.R404A, ref lastclips);
                GetRefrigerantsList_Fill(result, enRef.R507A, ref lastclips);
                GetRefrigerantsList_Fill(result, enRef.R407C, ref lastclips);
            }
            GetRefrigerantsList_Fill(result, enRef.R134a, ref lastclips);
            defclip = lastclips;
            GetRefrigerantsList_Fill(result, enRef.R507A, ref lastclips);
            GetRefrigerantsList_Fill(result, enRef.R513A, ref lastclips);
            GetRefrigerantsList_Fill(result, enRef.R448A, ref lastclips);
            if (Input.ModePAR == false && Input.ModeEER == false)
                GetRefrigerantsList_Fill(result, enRef.R744, ref lastclips);

            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }

        /// <summary>
        /// The last defclip assignment wins. With R134a, ES is not offered and OS stays the
        /// default, because ORBITPlus does not take over for R134a. With R507A outside ModePAR and
        /// ModeEER, ES, then OS, then ORBITPlus is taken, so ORBITPlus is the default. With R22,
        /// ELH and ES are offered and ES is the default. With R744 in ModePAR nothing is added and
        /// defclip stays -1.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            GetSeriesListResult result = new GetSeriesListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R407C || Input.Refrigerant == enRef.R744)
            {
                if (Input.ModeEER == false && Input.ModePAR == false)
                    GetSeriesList_Fill(result, enSeries.ESC_ELH, ref lastclips);
            }

            if (Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R507A || Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R407C || Input.Refrigerant == enRef.R744)
            {
                if (Input.ModeEER == false && Input.ModePAR == false)
                {
                    GetSeriesList_Fill(result, enSeries.ESC_ESSerie, ref lastclips);
                    defclip = lastclips;
                }
            }
            if (Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R507A || Input.Refrigerant == enRef.R513A || Input.Refrigerant == enRef.R448A)
            {
                GetSeriesList_Fill(result, enSeries.OS, ref lastclips);
                defclip = lastclips;
                GetSeriesList_Fill(result, enSeries.ESC_ORBITPlus, ref lastclips);
                if (Input.Refrigerant != enRef.R134a)
                    defclip = lastclips;
                GetSeriesList_Fill(result, enSeries.ESC_ORBIT, ref lastclips);
            }

            if (Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R513A)
                GetSeriesList_Fill(result, enSeries.ESC_ORBITBoreal, ref lastclips);

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }

        /// <summary>
        /// Single is always offered and is the default. Tandem is added only for R22, R407C, R744,
        /// R507A and R404A.
        /// </summary>
        public override GetComprKindListResult GetComprKindList()
        {
            GetComprKindListResult result = new GetComprKindListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;
            GetComprKindList_Fill(result, enComprKind.Single, ref lastclips);
            defclip = lastclips;

            if (Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R407C ||
                Input.Refrigerant == enRef.R744 || Input.Refrigerant == enRef.R507A ||
                Input.Refrigerant == enRef.R404A)
                GetComprKindList_Fill(result, enComprKind.Tandem, ref lastclips);

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }

        /// <summary>
        /// ESC_ELH always gets the oil marker. ESC_ESSerie gets it only when the country group is
        /// known.
        /// </summary>
        protected override bool GetComprList_OilMarker(string type = "")
        {
            if ((Input.Series == enSeries.ESC_ESSerie && Options.CountryGroup != enCountryGroup.Unknown) || Input.Series == enSeries.ESC_ELH)
                return true;
            return false;
        }

        /// <summary>
        /// Builds the product query by concatenating clauses. Module and refrigerant column marked
        /// 'X' are always applied. The series clause applies only for the six series handled in the
        /// switch, and an unlisted series adds no series filter.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string sEditNEdit = GetSql_EditionNotEdition();
            string serie = "";
            switch (Input.Series)
            {
                case enSeries.ESC_ESSerie: serie = " and series like 'ES' "; break;
                case enSeries.OS: serie = " and series like 'ORBIT' "; break;
                case enSeries.ESC_ORBITBoreal: serie = " and series like 'ORBITBOR' "; break;
                case enSeries.ESC_ELH: serie = " and series like 'ELH' "; break;
                case enSeries.ESC_ORBIT: serie = " and series like 'ORBITFIT' "; break;
                case enSeries.ESC_ORBITPlus: serie = " and series like 'ORBITPlus' "; break;
            }
            string comprkind = "";
            if (Input.ComprKind == enComprKind.Tandem)
                comprkind = " and comprkind like 'TANDEM' ";
            else
                comprkind = " and comprkind is null ";

            // By default old types are excluded. With InclOldTypes, BIM users see all types, and
            // other users see the old types except product groups E-ESD and E-ESH.
            string old = " and (old is null) ";
            if (Input.InclOldTypes == true)
            {
                old = "";
                if (Options.UserGroup == enUserGroup.BIM)
                    old = "";
                else
                    old = " and prodgrp not like 'E-ESD'  and prodgrp not like 'E-ESH' ";

            }
            else
                old = " and (old is null) ";

            string enh = "";
            enh = " and software like '1' ";

            // The series codes written here must match the ones GetComprData_Series maps back to
            // enSeries.
            return
                " select * from product " +
                " where modul like '" + Input.ModulID.ToString() + "' " +
                " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
                serie +
                comprkind +
                 old +
                sEditNEdit +
                enh +
                " order by comprid ";
        }

        /// <summary>
        /// A fixed set of type names counts as default compressors. Any other name, including an
        /// empty one, returns false.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "ESH730" || type == "GSD80235VA" || type == "GSD80295VW" || type == "ESH77-60" || type == "GED60235VA" || type == "GSU60235VL")
                return true;
            return false;
        }

        protected override void GetCircleComprList_Filter(GetCircleComprListResult result, int circleno, int comprno)
        {
        }

        /// <summary>
        /// Returns an empty result unless ModePAR is on and capacity is not preselected.
        /// WBCFG_ScrollComb receives comprno minus 1. Each non-blank type it returns is looked up
        /// in the cached list, and names not found there are dropped. An engine exception is
        /// recorded as -99001, and any non-zero code leaves the result empty.
        /// </summary>
        public override GetCircleComprListResult GetCircleComprList2(bool reset, int circleno, int comprno)
        {
            GetCircleComprListResult result = new GetCircleComprListResult();

            // RegParallel
            if (Input.ModePAR == true && Input.Flags_PreselCapa == false)
            {
                // PAR
                if (compr1res == null || (circleno == 1 && comprno == 1))
                    compr1res = GetComprList();
                int err = 0;
                WBCFG_ScrollComb d = new WBCFG_ScrollComb(Input, Options, circleno, comprno - 1);
                try
                {
                    err = d.Invoke();
                }
                catch (Exception e)
                {
                    err = -99001;
                }

                if (err == 0)
                {
                    GetComprListResult res = new GetComprListResult();
                    foreach (string typ in d.Output.o_TScroll)
                    {
                        if (!string.IsNullOrEmpty(typ))
                        {
                            GetComprListResult.comprdata dat = compr1res.Data.Find(c => c.type == typ);
                            if (dat != null)
                                res.Data.Add(dat);
                        }
                    }
                    // The available types are always set for circle 1, compressor 1, whatever
                    // circleno and comprno were passed in.
                    result.SetAvailTypes(res.Data, 1, 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses the series codes used in GetComprList_Sql. An unknown code leaves the value 0
        /// cast to enSeries.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            enSeries ser = 0;
            switch (sr)
            {
                case @"ES": ser = enSeries.ESC_ESSerie; break;
                case @"ORBIT": ser = enSeries.OS; break;
                case @"ORBITBOR": ser = enSeries.ESC_ORBITBoreal; break;
                case @"ELH": ser = enSeries.ESC_ELH; break;
                case @"ORBITFIT": ser = enSeries.ESC_ORBIT; break;
                case @"ORBITPlus": ser = enSeries.ESC_ORBITPlus; break;
            }
            return ser;
        }

        /// <summary>
        /// Runs ESC_TechData for the given compressor. On success it returns o_PC with one decimal
        /// and " kW", for example 12.36 gives "12.4 kW", using the current culture's number format.
        /// Any non-zero code or exception gives an empty string.
        /// </summary>
        protected override string GetTechData_PMAX(string compr)
        {
            int err = 0;
            string pmax = "";
            string comti = compr;

            ESC_TechData limi = new ESC_TechData(Input, Options, comti);
            try
            {
                err = limi.Invoke();
            }
            catch (Exception e)
            {
                err = -999853;
            }

            if (err == 0)
                pmax += limi.Output.o_PC.ToString("0.0") + " kW";
            return pmax;
        }

        /// <summary>
        /// The 60 Hz UL choice applies only to OS and ESC_ORBITBoreal, and only when the internal
        /// frequency inverter is not the power control type.
        /// </summary>
        public override bool GetPowerFreqList_60HzUL()
        {
            if ((Input.Series == enSeries.OS ||
                Input.Series == enSeries.ESC_ORBITBoreal) &&
                Input.PowerCtrlType != enPowCtrlType.FIInternal)
                return true;
            return false;
        }

        /// <summary>
        /// ModeEER raises the SI capacity default from 60 to 200, and GetCapacityEdit_CapaIP does
        /// the same in IP from 200 to 1000.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (Input.ModeEER == true)
                return 200.0;
            return 60.0;
        }

        public override double GetCapacityEdit_CapaIP()
        {
            if (Input.ModeEER == true)
                return 1000.0;
            return 200.0;
        }

        /// <summary>
        /// The -200 to 200 bounds are checked against the current Temp0 first, and that check can
        /// set reset through the ref parameter. When reset is true, GetEdit_Fill supplies 0.0 or
        /// 45.0. The chosen value is written back to Input.Temp0, so the edit and Input agree.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Min = -200.0;
            result.Max = 200.0;
            GetEdit_CheckMinMax(result, ref reset, Input.Temp0);

            if (reset == true)
                GetEdit_Fill(result, 0.0, 45.0);
            else
                result.Value = Input.Temp0;

            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temp);

            // final
            Input.Temp0 = result.Value;

            return result;
        }
        /// <summary>
        /// Visible only for ESC_ORBIT outside ModePAR and ModeEER. The tick mirrors OpMode rather
        /// than a stored flag, so it reflects the mode set by the subcooling and series handlers.
        /// </summary>
        public override CheckResult  GetEconomizerCheck(bool reset = true)
        {
            CheckResult result = new CheckResult();

            result.Visible = ((Input.Series == enSeries.ESC_ORBIT) && !Input.ModePAR && !Input.ModeEER);
            result.Enabled = true;
            result.Value = (Input.OpMode == enOpMode.ED);

            return result;
        }

        /// <summary>
        /// Uses the same check-then-fill pattern as GetTemp0Edit, with 50.0 and 115.0 as fill
        /// values and the result written back to Input.TempCond.
        /// </summary>
        public override EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult result = new EditResult();

            result.Min = -200.0;
            result.Max = 200.0;
            GetEdit_CheckMinMax(result, ref reset, Input.TempCond);
            if (reset == true)
                GetEdit_Fill(result, 50.0, 115.0);
            else
                result.Value = Input.TempCond;

            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temp);

            // final
            Input.TempCond = result.Value;
            
            return result;
        }

        /// <summary>
        /// ModeEER uses 2.0 and otherwise 0.0 in SI. GetTempLiquidEdit_relIP uses 5.0 and 15.0.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            if (Input.ModeEER)
                return 2.0;
            else
                return 0.0;
        }

        public override double GetTempLiquidEdit_relIP()
        {
            if (Input.ModeEER)
                return 5.0;
            else
                return 15.0;
        }

        /// <summary>
        /// SuctionSuperheat is listed first, but AT_EVAP replaces it as default unless the
        /// refrigerant is R410A.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult result = new GetSucTempModeListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;
            GetSucTempModeList_Fill(result, enSucTempMode.SuctionSuperheat, ref lastclips);
            defclip = lastclips;
            GetSucTempModeList_Fill(result, enSucTempMode.AT_EVAP, ref lastclips);
            if (Input.Refrigerant != enRef.R410A)
                defclip = lastclips;

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }
        /// <summary>
        /// GK is always the default. ECO is offered only for ESC_ORBIT, which matches the only
        /// series where the handlers select ECO.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            GetSubcMethodListResult result = new GetSubcMethodListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSubcMethodList_Fill(result, enSubcMethod.GK, ref lastclips);
            defclip = lastclips;
            if (Input.Series == enSeries.ESC_ORBIT)
                GetSubcMethodList_Fill(result, enSubcMethod.ECO, ref lastclips);

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }
            return result;
        }
        /// <summary>
        /// LowTemp is the default for ESC_ORBITBoreal and MediumTemp for every other series.
        /// Passing reset forces the default. The selected entry is written back to Input.UsageType,
        /// so a refresh from the series handler also changes the input.
        /// </summary>
        public override GetUsageTypeListResult GetUsageTypeList(bool reset = true)
        {
            GetUsageTypeListResult result = new GetUsageTypeListResult();
            int lastclips = -1;
            int defclip = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;
            GetUsageTypeList_Fill(result, enUsageType.LowTemp, ref lastclips);
            if (Input.Series == enSeries.ESC_ORBITBoreal)
                defclip = lastclips;
            GetUsageTypeList_Fill(result, enUsageType.MediumTemp, ref lastclips);
            if (Input.Series != enSeries.ESC_ORBITBoreal)
                defclip = lastclips;

            if (result.NewItemIndex < 0 | reset)
            {
                result.NewItemIndex = defclip;
                result.WarningAutoChange = true;
            }

            // final
            Input.UsageType = result.Data[result.NewItemIndex].type;

            return result;
        }

        /// <summary>
        /// Maps the engine's mode number: 1 is Standard, 2 and 3 are both ED, 4 is EH2, and any
        /// other number is undefined. The type argument is not consulted.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            enOpMode om = enOpMode.undefined;
            switch (i)
            {
                case 1: om = enOpMode.Standard; break;
                case 2: om = enOpMode.ED; break;//ECO - nur für Anzeige ausgehende Sauggastemp. in Plannungsgrunddaten ausstehend Sauggastemp. Economiser
                case 3: om = enOpMode.ED; break;
                case 4: om = enOpMode.EH2; break; // - nur für Anzeige ausgehende Sauggastemp. in Plannungsgrunddaten ausstehend Sauggastemp. Economiser
                default: om = enOpMode.undefined; break;
            }
            return om;
        }

        public override GetDocResult GetDoc(string typ)
        {
            GetDocResult result = base.GetDoc(typ);

            return result;
        }

        /// <summary>
        /// With a compressor name, the limit class comes from its data and stays empty if that data
        /// has none. Without a name, a default class is chosen per series, and ESC_ELH or any
        /// unlisted series gives an empty string.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string limclass = "";
            if (!string.IsNullOrEmpty(compr))
            {
                ComprDataResult cmpr = GetComprData(compr);
                if (!string.IsNullOrEmpty(cmpr.LimitClass))
                    limclass = cmpr.LimitClass.ToString();
            }
            else
            {
                // Opening limits chart, when no compr selected
                switch (Input.Series)
                {
                    case enSeries.ESC_ESSerie: limclass = "ESH"; break;
                    case enSeries.OS: limclass = "ORBIT_GSD"; break;
                    case enSeries.ESC_ORBITPlus: limclass = "ORBIT_GSU"; break;
                    case enSeries.ESC_ORBIT: limclass = "ORBIT_GED"; break;
                    case enSeries.ESC_ORBITBoreal: limclass = @"BOREAL_GSD8"; break;
                }
            }
            return limclass;
        }

        /// <summary>
        /// Builds the mode key from "STD" or "ECO", with "FU" appended for the internal frequency
        /// inverter. For example, ED with FIInternal gives "ECOFU".
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            string opmode = "STD";

            if (Input.OpMode == enOpMode.ED)
                opmode = "ECO";
            if (Input.PowerCtrlType == enPowCtrlType.FIInternal)
                opmode += "FU";

            return opmode;
        }

        /// <summary>
        /// Six points are always placed on the standard drawing. ED switches to the eco drawing and
        /// adds the liquid and ECO suction points, and adds SP_TEVNORB only for IPLV on ESC_ORBIT.
        /// Outside ED, SP_TEVNORB is added for every series except ESC_ORBIT.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult result = new SchemaDrawingDataResult();
            result.FileName = @"schema_es_stnd";
            result.AddPoint(enSchemaPoint.SP_TSUC, "", 2, 216);
            result.AddPoint(enSchemaPoint.SP_PD, "", 352, 144);
            result.AddPoint(enSchemaPoint.SP_PS, "", 352, 80);
            result.AddPoint(enSchemaPoint.SP_TC, "", 115, 64);
            result.AddPoint(enSchemaPoint.SP_TH, "", 250, 216);
            result.AddPoint(enSchemaPoint.SP_TDCH, "", 352, 197);
            if (Input.OpMode == enOpMode.ED)
            {
                result.FileName = @"schema_es_eco";
                result.AddPoint(enSchemaPoint.SP_TL, "", 135, 205);
                result.AddPoint(enSchemaPoint.SP_TSUCECO, "", 190, 110);
                if (Input.CalcMethod == enCalcMethod.IPLV && Input.Series == enSeries.ESC_ORBIT)
                    result.AddPoint(enSchemaPoint.SP_TEVNORB, "", 2, 128);
            }
            else if (Input.Series != enSeries.ESC_ORBIT)
            {
                result.AddPoint(enSchemaPoint.SP_TEVNORB, "", 2, 128);
            }
            return result;
        }

        /// <summary>
        /// For IPLV on ESC_ORBIT, the value is the first result's TempCond minus Input.TempLiquid,
        /// for example 50 minus 5 gives 45. With no results, the text stays empty. Every other case
        /// uses the base value.
        /// </summary>
        public override string GetSchemaDrawing_T7()
        {
            string t7txt = "";
            if (Input.CalcMethod == enCalcMethod.IPLV && Input.Series == enSeries.ESC_ORBIT)
            {
                if ((Output != null) && (Output.CalcResList != null) && Output.CalcResList.Count > 0)
                {
                    double T7 = Output.CalcResList[0].TempCond - Input.TempLiquid;
                    t7txt = GetSchemaDrawing_Temp(0, T7, enUnits.Temp);
                }
            }
            else
                t7txt = base.GetSchemaDrawing_T7();
            return t7txt;
        }

        /// <summary>
        /// For ESC_ORBIT, the loop stops at the first record it considers. In IPLV mode only a
        /// record numbered 0 on CapStepNo, CircleNo and ComprNo qualifies, and in other methods the
        /// first record does. TempECO is shown only above -273, and otherwise the text stays empty.
        /// </summary>
        public override string GetSchemaDrawing_T21()
        {
            string t21txt = "";
            if (Input.Series == enSeries.ESC_ORBIT)
            {
                if ((Output != null) && (Output.CalcResList != null) && Output.CalcResList.Count > 0)
                {
                    foreach (OpPointResult res in Output.CalcResList)
                    {
                        if (Input.CalcMethod == enCalcMethod.IPLV)
                        {
                            if (res.CapStepNo == 0 && res.CircleNo == 0 && res.ComprNo == 0)
                            {
                                if (res.TempECO > -273.0)
                                {
                                    double t21 = res.TempECO;
                                    t21txt = GetSchemaDrawing_Temp(0, t21, enUnits.Temp);
                                }
                                break;
                            }
                        }
                        else
                        {
                            if (res.TempECO > -273.0)
                            {
                                double t21 = res.TempECO;
                                t21txt = GetSchemaDrawing_Temp(0, t21, enUnits.Temp);
                            }
                            break;
                        }
                    }
                }
            }
            else
                t21txt = base.GetSchemaDrawing_T7();
            return t21txt;
        }

        public override UILogicBase GetUILogic()
        {
            return new UILogicESC(this);
        }


        /// <summary>
        /// The defaults and the standard result columns are reset when no unit system was stored,
        /// when the unit system has changed, or when the condensing temperature lists are missing
        /// or empty. Otherwise the user's ranges and columns are kept.
        /// </summary>
        public override void GetCapTabRange()
        {
            if ((Input.CapTab_UnitSystem == "") ||
                (Input.CapTab_UnitSystem != Options.UnitSystem.ToString()) ||
                (Input.CapTab_TempCond == null) || Input.CapTab_TempCond.Count == 0 ||
                (Input.CapTab_TempCond_List == null) || Input.CapTab_TempCond_List.Count == 0)
            {
                GetCapTabRange_Default();
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("QN");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("I");
                if (Options.CalcWithHeatLoss)
                    Input.CapTab_Results.Add("QH");
                else
                    Input.CapTab_Results.Add("QC");
                Input.CapTab_Results.Add("COP");
                Input.CapTab_Results.Add("COPN");
                Input.CapTab_Results.Add("M");
            }
        }


        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }

        /// <summary>
        /// Static so callers can get the template from an input alone. ModePAR and ModeEER use the
        /// CalculationCS template, and every other case uses the CalculationHHK one.
        /// </summary>
        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            string fileName = "";

            if (input.ModePAR || input.ModeEER)
                fileName = CalculationCS.GetPdfFilenameTemplate(input);
            else
                fileName = CalculationHHK.GetPdfFilenameTemplate(input);

            return fileName;
        }

        #endregion
    }
}

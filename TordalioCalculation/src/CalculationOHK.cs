/*
 * Configures the input defaults, reacts to input changes and runs one compressor selection through
 * OHK_Design, then turns up to two result sets from that run into OpPointResult entries, presets
 * and a result matrix. Input, Output and Options come from CalculationBase, and every override
 * here reads or writes them. The change handlers mostly re-run the list and edit getters below,
 * which write the chosen value back into Input, so those getters change state as well as returning
 * it. The refchanged field links the refrigerant and suction-mode handlers to
 * GetTempSuctionEdit_Reset. The capacity-table path and the file-name template follow the same
 * pattern with less output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tordalio
{
    /// <summary>
    /// Several overrides here (GetTemp0Edit, GetTempCondEdit, GetSucTempModeList, GetComprRpmEdit,
    /// GetExpandedLimitsCheck, GetAccKindList) also store their result in Input, so calling them is
    /// not read-only.
    /// </summary>
    public class CalculationOHK : CalculationBase
    {
        /// <summary>
        /// gefüllt der Wert "refchanged" hier
        /// </summary>
        bool refchanged;

        #region Protected Member 

        protected override void InitInputData()
        {
            // The base defaults are applied first, so any property the base also sets is
            // overwritten by the values assigned below.
            base.InitInputData();
            Input.ModulID = enModulID.OHK;
            Input.Refrigerant = enRef.R134a;
            Input.Series = enSeries.Standard;
            Input.Flags_PreselCapa = true;
            // 28 is the same figure GetCapacityEdit_CapaSI returns outside PAR mode, so the
            // initial input agrees with the edit default.
            Input.Capacity = 28;
            Input.Temp0 = 0;
            Input.TempCond = 50;
            Input.LiqTempMode = enLiqTempMode.LiquidTemp;
            Input.TempLiquid = 0;
            Input.SucTempMode = enSucTempMode.SuctionTemp;
            Input.TempSuction = 20;
            // With OnOff the capacity-regulation list is visible (GetCapacityRegulationList) and
            // the "CR" preset is listed (GetPresetList). The frequency and voltage fields are
            // zeroed to match.
            Input.FCType = enFCType.OnOff;
            Input.FCMaxVoltage = 0;
            Input.FCMotorFrequence = 0;
            Input.FCPowerFrequence = 0;
            Input.FCVoltage = 0;

        }

        /// <summary>
        /// Each line adds a new delegate, so running this twice on the same Input would make every
        /// handler fire twice per change.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();
            // The handlers for PreselCapa, UsefulSuperheat, Series, ComprKind, DriveType and
            // CalcMethod have empty bodies, so those events trigger no extra work in this class.
            Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);
            Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
            Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
            Input.SeriesChanged += new EventHandler(Input_SeriesChanged);
            Input.ComprKindChanged += new EventHandler(Input_ComprKindChanged);
            Input.CapRegChanged += new EventHandler(Input_CapRegChanged);
            Input.DriveTypeChanged += new EventHandler(Input_DriveTypeChanged);
            Input.SucTempModeChanged += new EventHandler(Input_SucTempModeChanged);
            Input.ModePARChanged += new EventHandler(Input_ModePARChanged);
            Input.CalcMethodChanged += new EventHandler(Input_CalcMethodChanged);
            Input.Flags_IPUnitsChanged += new EventHandler(Input_Flags_IPUnitsChanged);
            Input.SubcMethodChanged += new EventHandler(Input_SubcMethodChanged);
        }

        #endregion


        #region Event Management: Inputs

        /// <summary>
        /// Flags_Subcooler is true only for externalSC and innerHtEx. With R717, GetSubcMethodList
        /// offers only Ambient, so the flag stays false.
        /// </summary>
        void Input_SubcMethodChanged(object sender, EventArgs e)
        {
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
        /// Delegates to the CalcMethod handler, which is empty, so a unit-system toggle currently
        /// causes no work here.
        /// </summary>
        void Input_Flags_IPUnitsChanged(object sender, EventArgs e)
        {
            Input_CalcMethodChanged(sender, e);
        }

        void Input_CalcMethodChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching PAR mode resets subcooling to Ambient and turns off useful superheat. It then
        /// sets the compressor counts and refreshes the refrigerant, compressor, subcooling,
        /// liquid, suction and rpm controls. The counts are set first so that the
        /// GetCircleComprList calls that follow see them.
        /// </summary>
        void Input_ModePARChanged(object sender, EventArgs e)
        {
            Input.SubcMethod = enSubcMethod.Ambient;
            Input.Flags_UsefulSuperheat = false;

            if (Input.ModePAR)
            {
                // The call with first argument 1 gets 3 in PAR mode and 1 otherwise. The call with
                // first argument 2 gets 0 in both modes.
                Input.SetNumbOfCompr(1, 3);
            }
            else
            {
                Input.SetNumbOfCompr(1, 1);
            }
            Input.SetNumbOfCompr(2, 0);

            if (Input.ModePAR)
            {
                GetCircleComprList(true);
            }

            // GetRefrigerantsList is called with reset false here, so the current refrigerant is
            // kept when it is in the list.
            GetRefrigerantsList();

            GetCircleComprList(true);

            GetSubcMethodList();

            GetLiqTempModeList(true);
            GetTempLiquidEdit(true);

            GetTempSuctionEdit(true);

            // PAR mode uses the fixed rpm list from GetComprRpmList. Otherwise the editable rpm
            // field is rebuilt, and GetComprRpmEdit writes Input.ComprRPM only outside PAR mode.
            // Each branch raises its own trigger flag.
            if (Input.ModePAR)
            {
                GetComprRpmList(true);
                Input.Rpmtrigger_par = true;
            }
            else
            {
                GetComprRpmEdit(true);
                Input.Rpmtrigger_std = true;
            }
        }

        void Input_DriveTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the chosen regulation step into the limit trigger, so the limit data follows the
        /// current CapReg value.
        /// </summary>
        void Input_CapRegChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }

        void Input_ComprKindChanged(object sender, EventArgs e)
        {
        }

        void Input_SeriesChanged(object sender, EventArgs e)
        {
        }

        void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The test is true when exactly one of Refrigerant and LastRefrigerant is R717, for
        /// example R134a to R717 or R717 to R22, but not R22 to R404A. Only such a crossing resets
        /// the evaporating and condensing temperatures to the other default range.
        /// </summary>
        void Input_RefrigerantChanged(object sender, EventArgs e)
        {
            if ((Input.Refrigerant == enRef.R717 && Input.LastRefrigerant != enRef.R717) ||
                (Input.Refrigerant != enRef.R717 && Input.LastRefrigerant == enRef.R717))
            {
                GetTemp0Edit(true);
                GetTempCondEdit(true);
            }

            // Set before GetTempSuctionEdit runs. With the flag true, GetTempSuctionEdit_Reset
            // returns false for a non-crossing change such as R22 to R404A, so the user's suction
            // value is kept.
            refchanged = true;
            // Uses the default reset=true, so a crossing to or from R717 forces the default mode:
            // SuctionSuperheat for R717, SuctionTemp otherwise. The result is written into
            // Input.SucTempMode.
            GetSucTempModeList();
            GetTempSuctionEdit(true);
        }

        /// <summary>
        /// Clearing the flag makes GetTempSuctionEdit_Reset return true for any reset request, so a
        /// mode change always reloads the suction default for the new mode.
        /// </summary>
        void Input_SucTempModeChanged(object sender, EventArgs e)
        {
            refchanged = false;
            GetTempSuctionEdit(true);
        }

        void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }

        #endregion


        #region Protected Members

        /// <summary>
        /// The motor coupling is added after the base accessories. It is also the only kind
        /// GetAccKindList offers.
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();

            CreateMotorCoupling();
        }

        #endregion


        #region Constructors

        /// <summary>
        /// The module ID is set here and again in InitInputData, so it is OHK whichever path fills
        /// Input last.
        /// </summary>
        public CalculationOHK(UserData user = null)
            : base(user)
        {
            Input.ModulID = enModulID.OHK;
        }

        #endregion


        #region Public Members

        /// <summary>
        /// Always reports OHK, whatever Input.ModulID currently holds.
        /// </summary>
        public override enModulID InheritedModule
        {
            get
            {
                return enModulID.OHK;
            }
        }

        /// <summary>
        /// Output is cleared and the user flags are copied into Input before OHK_Design is built
        /// from Input. After Invoke, the presets and user history are written whatever the outcome.
        /// A failure then produces only the error fields and, without capacity preselection, two
        /// neighbour-link rows. On success, each non-blank result set becomes an OpPointResult and
        /// the result matrix is built from them.
        /// </summary>
        public override void CalculateSingle()
        {
            Output.Clear();
            // Exactly one of BIM/OEM can be true, and both are false for any other user group.
            Input.Flags_BIM = Options.UserGroup == enUserGroup.BIM;
            Input.Flags_OEM = Options.UserGroup == enUserGroup.OEM;
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // A negative return is an error code. For example, ret -12 looks up token "Err_12",
            // appends ": " plus tk.ErrorText when that text is non-empty, and ends with " [12]".
            OHK_Design tk = new OHK_Design(Input, Options);
            int ret = 0;
            string ErrorTxt = "";

            try
            {
                ret = tk.Invoke(false);
                if (ret < 0)
                {
                    ErrorTxt = DataBase.Token("Err_" + (ret * -1).ToString(), Options.Lang);
                    if (tk.ErrorText != "") ErrorTxt += ": " + tk.ErrorText;
                    ErrorTxt += " [" + (ret * -1).ToString() + "]";
                }
            }
            catch (Exception ex)
            {
                // Any exception is turned into this fixed code with the exception message, so the
                // error branch below handles it like a design error.
                ret = -999962;
                ErrorTxt = "Internal Error [" + ex.Message + "]";
            }

            // These run before the error check, so presets and history are recorded for failed
            // selections too.
            GetPresetList();
            WriteUserHistory(enLoggingEvents.OfflineSelection);

            if (ret < 0)
            {
                //Fehlerauswertung
                Output.FatalErrorNr = ret;
                Output.FatalErrorTxt = ErrorTxt;
                // When the user picked a type instead of preselecting by capacity, the matrix gets
                // exactly two one-cell rows. The first links to the next entry of ComprList
                // (TYPVORG_GR), the second to the previous entry (TYPVORG_KL). Example: list
                // [A,B,C] with ComprType B gives links C and A.
                if (Input.Flags_PreselCapa == false)
                {
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> rmLi = new List<ResultMatrixCell>();
                    ResultMatrixCell rm = new ResultMatrixCell();
                    rm.Text1 = "";
                    rm.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        // If ComprType is not found, FindIndex gives -1. The next-entry check then
                        // links ComprList[0], and the previous-entry check adds no link.
                        int ind = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (ind < Input.ComprList.Count - 1)
                        {
                            rm = new ResultMatrixCell();
                            rm.Special = "TYPVORG_GR";
                            rm.Link = Input.ComprList[ind + 1];
                        }
                    }
                    // A blank cell is added even when there is no neighbour, so the error matrix
                    // always keeps two rows.
                    rmLi.Add(rm);
                    Output.ResMatrix.Mx.Add(rmLi);
                    rmLi = new List<ResultMatrixCell>();
                    rm = new ResultMatrixCell();
                    rm.Text1 = "";
                    rm.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int ind = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (ind > 0)
                        {
                            rm = new ResultMatrixCell();
                            rm.Special = "TYPVORG_KL";
                            rm.Link = Input.ComprList[ind - 1];
                        }
                    }
                    rmLi.Add(rm);
                    Output.ResMatrix.Mx.Add(rmLi);
                }
                return;

            }
            else
            {
                // Output

                if (tk.Output.o_T1.Trim() != "")
                {
                    // Result set 1 is mapped only when its type text is not blank; otherwise no
                    // entry is added for it.
                    OpPointResult o = new OpPointResult();
                    o.CRStep = Input.CapReg.ToString() + "%";
                    o.CRStepNo = 1;
                    o.ComprType = tk.Output.o_T1.Trim();
                    o.Capacity = tk.Output.o_Q1;
                    o.CapacityEvap = tk.Output.o_QU1;
                    o.CapacityStnd = tk.Output.o_QN1;
                    o.CapacityCond = tk.Output.o_QC1;
                    o.CapacityCondH = tk.Output.o_QH1;
                    o.OpMode = enOpMode.Standard;
                    // An operating value of 0 forces a pulley value of 1.0, which GetResultMatrix
                    // shows as a 1:1 coupling. Any other value uses the reported pulley figure.
                    if (tk.Output.o_OP1 == 0) o.MotorPulley = 1.0;
                    else o.MotorPulley = tk.Output.o_MP1;
                    o.PowerConsum = tk.Output.o_P1;
                    o.COP = tk.Output.o_E1;
                    o.COPStnd = tk.Output.o_EN1;
                    o.DisplaceVol = tk.Output.o_VG1;
                    o.ComprRPM = (double)tk.Output.o_SP1;
                    // The motor value is rounded to two decimals before display.
                    o.DrivingMotor = Math.Round((double)tk.Output.o_MT1, 2);
                    o.MassFlow = tk.Output.o_M1;
                    o.TempHotGas = tk.Output.o_TH1;
                    o.ComprTypeMC = o.ComprType;
                    o.ComprTypeInt = Converter.InternalComprName(o.ComprType, "OHK");
                    // Only result set 1 updates Input.ComprType. This is the type that a later
                    // failing run uses to find neighbour links in ComprList.
                    Input.ComprType = o.ComprTypeInt;
                    o.Hint1 = tk.Output.o_Hint1;
                    o.Hint2 = tk.Output.o_Hint2;
                    o.GetHintTxt(Options.Lang);
                    o.NormTxt = GetNormen();
                    // The certificate mark is shown when bit 0x00010000 of Hint1 is set.
                    o.ShowAsercomCert = ((o.Hint1 & 0x00010000) != 0);

                    string comprtype = o.ComprType;
                    ComprDataResult dt = new ComprDataResult();
                    dt = GetComprData(comprtype);

                    // Gemeinsame Voreinstellungen für die weiteren Ergebnisdaten
                    Input.LastOpMode = o.OpMode;

                    // ParentsKeys
                    o.OppointNo = 1;
                    // Both result sets get the same parent keys (all 1), so they sit under the
                    // same operating point, circle, compressor and step.
                    o.CircleNo = 1;
                    o.ComprNo = 1;
                    o.CapStepNo = 1;

                    Output.CalcResList.Add(o);
                }

                // Result set 2 uses the same mapping from the fields ending in 2. It does not
                // change Input.ComprType or LastOpMode.
                if (tk.Output.o_T2.Trim() != "")
                {
                    OpPointResult o = new OpPointResult();
                    o.CRStep = Input.CapReg.ToString() + "%";
                    o.CRStepNo = 1;
                    o.ComprType = tk.Output.o_T2.Trim();
                    o.Capacity = tk.Output.o_Q2;
                    o.CapacityEvap = tk.Output.o_QU2;
                    o.CapacityStnd = tk.Output.o_QN2;
                    o.CapacityCond = tk.Output.o_QC2;
                    o.CapacityCondH = tk.Output.o_QH2;
                    o.OpMode = enOpMode.Standard;
                    if (tk.Output.o_OP2 == 0) o.MotorPulley = 1.0;
                    else o.MotorPulley = tk.Output.o_MP2;
                    o.PowerConsum = tk.Output.o_P2;
                    o.COP = tk.Output.o_E2;
                    o.COPStnd = tk.Output.o_EN2;
                    o.DisplaceVol = tk.Output.o_VG2;
                    o.ComprRPM = (double)tk.Output.o_SP2;
                    o.DrivingMotor = Math.Round((double)tk.Output.o_MT2, 2);
                    o.MassFlow = tk.Output.o_M2;
                    o.TempHotGas = tk.Output.o_TH2;
                    o.ComprTypeMC = o.ComprType;
                    o.ComprTypeInt = Converter.InternalComprName(o.ComprType, "OHK");
                    o.Hint1 = tk.Output.o_Hint1;
                    o.Hint2 = tk.Output.o_Hint2;
                    o.GetHintTxt(Options.Lang);
                    o.NormTxt = GetNormen();
                    o.ShowAsercomCert = ((o.Hint1 & 0x00010000) != 0);

                    string comprtype = o.ComprType;
                    ComprDataResult dt = new ComprDataResult();
                    dt = GetComprData(comprtype);

                    // ParentsKeys
                    o.OppointNo = 1;
                    o.CircleNo = 1;
                    o.ComprNo = 1;
                    o.CapStepNo = 1;
                    Output.CalcResList.Add(o);
                }

                // The matrix has one result column for each entry in CalcResList, so with no
                // non-blank result set only the labels remain.
                GetResultMatrix();
            }
        }

        /// <summary>
        /// Single-point variant used for capacity tables. It maps only result set 1 into a fresh
        /// OpPointResult and writes nothing to Output, Input.ComprType or the history. Error codes
        /// are Invoke's negative return, -999961 for an exception, or -999940 when result set 1 is
        /// blank.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult o = new OpPointResult();
            // Berechnungsaufruf
            OHK_Design tk = new OHK_Design(Input, Options);
            int ret = 0;
            try
            {
                ret = tk.Invoke(false);
            }
            catch (Exception)
            {
                ret = -999961;
            }
            if (ret < 0)
            {
                o.ErrorNr = ret;
            }
            else
            {
                if (tk.Output.o_T1.Trim() != "")
                {
                    o.CRStep = Input.CapReg.ToString() + "%";
                    o.ComprType = tk.Output.o_T1.Trim();
                    o.Capacity = tk.Output.o_Q1;
                    o.CapacityEvap = tk.Output.o_QU1;
                    o.CapacityStnd = tk.Output.o_QN1;
                    o.CapacityCond = tk.Output.o_QC1;
                    o.CapacityCondH = tk.Output.o_QH1;
                    o.OpMode = enOpMode.Standard;
                    if (tk.Output.o_OP1 == 0) o.MotorPulley = 1.0;
                    else o.MotorPulley = tk.Output.o_MP1;
                    o.PowerConsum = tk.Output.o_P1;
                    o.COP = tk.Output.o_E1;
                    o.COPStnd = tk.Output.o_EN1;
                    o.DisplaceVol = tk.Output.o_VG1;
                    o.ComprRPM = (double)tk.Output.o_SP1;
                    o.DrivingMotor = Math.Round((double)tk.Output.o_MT1, 2);
                    o.MassFlow = tk.Output.o_M1;
                    o.TempHotGas = tk.Output.o_TH1;
                    o.ComprTypeMC = o.ComprType;
                    o.ComprTypeInt = Converter.InternalComprName(o.ComprType, "OHK");
                    o.Hint1 = tk.Output.o_Hint1;
                    o.Hint2 = tk.Output.o_Hint2;
                    o.GetHintTxt(Options.Lang);
                    o.NormTxt = GetNormen();
                    o.ShowAsercomCert = ((o.Hint1 & 0x00010000) != 0);
                }
                else
                {
                    o.ErrorNr = -999940;
                }
            }
            return o;
        }

        public override List<string> GetNormen()
        {
            List<string> tmp = new List<string>();
            // A nonzero FatalErrorNr gives an empty list. Otherwise exactly one token is chosen
            // from refrigerant (R717 or not) and unit system (IP or not), four cases in all.
            if (Output.FatalErrorNr == 0)
            {
                if (Input.Refrigerant == enRef.R717)
                {
                    if (Options.UnitSystem == enUnitSystem.IP)
                    {
                        tmp.Add(DataBase.Token("FOHK_NormNH3US", Options.Lang));
                    }
                    else
                    {
                        tmp.Add(DataBase.Token("FOHK_NormNH3", Options.Lang));
                    }
                }
                else if (Options.UnitSystem == enUnitSystem.IP)
                {
                    tmp.Add(DataBase.Token("FOHK_NormUS", Options.Lang));
                }
                else
                {
                    tmp.Add(DataBase.Token("FOHK_Norm", Options.Lang));
                }
            }
            return tmp;
        }

        /// <summary>
        /// Both lists are replaced on every call, so the presets reflect only the current Input.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();

            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            // Evaporating and condensing temperatures are listed only outside the capacity tab and
            // only when neither PAR nor EER mode is active.
            if (Input.CurrTabView != enTabView.CapacityTab)
            {
                if (Input.ModePAR == false && Input.ModeEER == false)
                {
                    GetPresetList_Fill("TEMP0");
                    GetPresetList_Fill("TEMPC");
                }
            }
            GetPresetList_Fill("TEMPL");
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("DRIVE");
            // The regulation preset appears only for OnOff, matching the visibility in
            // GetCapacityRegulationList.
            if (Input.FCType == enFCType.OnOff)
                GetPresetList_Fill("CR");
            if (Input.ModeACC == true)
                GetPresetList_Fill("ACC");
        }

        /// <summary>
        /// Rows are added in a fixed order after the header. The heat-loss option chooses QH2 or
        /// QC2, the same choice GetCapTabRange makes between QH and QC.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear(); // Ergebnismatrix löschen

            GetResultMatrix_Head();

            GetResultMatrix_Row("GLOB_KLeis", "");
            GetResultMatrix_Row("GLOB_KLeisN", "");
            GetResultMatrix_Row("GLOB_VdpfL", "");
            GetResultMatrix_Row("FOHK_LAufn", "");
            if (Options.CalcWithHeatLoss)
            {
                GetResultMatrix_Row("GLOB_QH2", "");
            }
            else
            {
                GetResultMatrix_Row("GLOB_QC2", "");
            }
            if (Input.ModePAR == true)
            {
                GetResultMatrix_Row("PAR_outPct", "");
            }
            GetResultMatrix_Row("GLOB_LZ", "");
            GetResultMatrix_Row("GLOB_LZN", "");
            GetResultMatrix_Row("GLOB_Mass", "");

            // The drive row is built by hand: an empty first cell, the label cell, then one cell
            // per result in CalcResList order.
            List<ResultMatrixCell> ml = new List<ResultMatrixCell>();
            ResultMatrixCell m = new ResultMatrixCell();
            ml.Add(m);
            m = new ResultMatrixCell();
            m.Text1 = DataBase.Token("GLOB_Betr", Options.Lang);
            ml.Add(m);
            foreach (OpPointResult o in Output.CalcResList)
            {
                m = new ResultMatrixCell();
                if (o.ErrorNr == 0)
                {
                    // Examples: pulley 1.0 gives the coupling token with "(1:1)". 180.4 gives the
                    // belt token with "(180 mm)", because format "0" rounds. Any value below 1.0
                    // shows "indiv.".
                    if (o.MotorPulley == 1.0)
                    {
                        m.Text1 = DataBase.Token("FOHK_Kupplg", Options.Lang) + " (1:1)";
                    }
                    else if (o.MotorPulley > 1.0)
                    {
                        m.Text1 = DataBase.Token("FOHK_Riemen", Options.Lang);
                        m.Text1 = m.Text1 + " (" + o.MotorPulley.ToString("0") + " mm)";
                    }
                    else
                    {
                        m.Text1 = "indiv.";
                    }
                }
                else
                {
                    // Results that carry an error show "--" so the columns stay aligned.
                    m.Text1 = "--";
                }
                ml.Add(m);
            }
            Output.ResMatrix.Mx.Add(ml);

            GetResultMatrix_Row("FOHK_VDreh", "");
            // The motor row is left out only when the country code is exactly "US".
            if (Options.CountryCode != "US") GetResultMatrix_Row("FOHK_Motor", "");
            GetResultMatrix_Row("GLOB_HGTemp", "");

            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }

        /// <summary>
        /// Refrigerants are offered in fixed order. The default is whatever oldListIndex holds
        /// right after the R134a entry, since the fill helper updates it by ref. With reset, or
        /// when NewItemIndex stays negative, the default is chosen and WarningAutoChange is set.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult rlv = new GetRefrigerantsListResult();

            int oldListIndex = -1;
            int defaultListIndex = -1;

            // Ergebnis vorbereiten
            rlv.ErrorCode = 0;
            rlv.ErrorText = "";
            rlv.WarningAutoChange = false;
            GetRefrigerantsList_Fill(rlv, enRef.R22, ref oldListIndex);
            GetRefrigerantsList_Fill(rlv, enRef.R134a, ref oldListIndex);
            defaultListIndex = oldListIndex;
            GetRefrigerantsList_Fill(rlv, enRef.R404A, ref oldListIndex);
            GetRefrigerantsList_Fill(rlv, enRef.R507A, ref oldListIndex);
            GetRefrigerantsList_Fill(rlv, enRef.R407C, ref oldListIndex);
            GetRefrigerantsList_Fill(rlv, enRef.R717, ref oldListIndex);

            if (reset || rlv.NewItemIndex < 0)
            {
                rlv.NewItemIndex = defaultListIndex;
                rlv.WarningAutoChange = true;
            }
            return rlv;
        }

        /// <summary>
        /// Returns false only for country group CG1 and true for every other group.
        /// </summary>
        protected override bool GetComprList_OilMarker(string type = "")
        {
            if (Options.CountryGroup == enCountryGroup.CG1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The query filters by module, by the refrigerant column marked 'X', by series, by the
        /// edition condition and by software '1', ordered by comprid. The series value is 'WA' for
        /// R717 and 'STD' otherwise. GetComprData_Series maps both back.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string ChkNotNE = GetSql_EditionNotEdition();
            string sr = "";
            if (Input.Refrigerant == enRef.R717)
            {
                sr = " and series like 'WA' ";
            }
            else
            {
                sr = " and series like 'STD' ";
            }


            // Module ID and series come from enums and constants, while the refrigerant column
            // name and edition condition come from Ref and GetSql_EditionNotEdition.
            string mm = " select *" +
                        " from product " +
                        " where modul like '" + Input.ModulID.ToString() + "' " +
                        " and " + Ref(Input.Refrigerant, false) + " like 'X' " + sr +
                        ChkNotNE + " and software like '1' " +
                        " order by comprid ";
            return mm;
        }

        /// <summary>
        /// Only these two type strings count as the default compressor; every other string returns
        /// false.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "4N.2" || type == "W4NA")
                return true;

            return false;
        }

        /// <summary>
        /// "WA" maps to NH3. "STD" and any unknown text map to Standard.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            enSeries rs = enSeries.Standard;
            switch (sr)
            {
                case "STD":
                    rs = enSeries.Standard;
                    break;
                case "WA":
                    rs = enSeries.NH3;
                    break;
            }
            return rs;
        }

        /// <summary>
        /// Returns 2 in PAR mode and 0 otherwise; GetTempLiquidEdit_relIP returns 5 and 15 for the
        /// same cases.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            if (Input.ModePAR == true)
            {
                return 2;
            }
            else
            {
                return (double)0;
            }
        }

        public override double GetTempLiquidEdit_relIP()
        {
            if (Input.ModePAR == true)
            {
                return (double)5;
            }
            else
            {
                return (double)15;
            }
        }

        /// <summary>
        /// The list always holds SuctionSuperheat then SuctionTemp. The default is SuctionSuperheat
        /// for R717 and SuctionTemp otherwise. The default is forced when the current mode is not
        /// found, or when reset is set and the refrigerant crossed to or from R717. The chosen
        /// entry is then written into Input.SucTempMode.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult rlv = new GetSucTempModeListResult();

            int oldListIndex = -1;
            int defaultListIndex = -1;

            // Ergebnis vorbereiten
            rlv.ErrorCode = 0;
            rlv.ErrorText = "";
            rlv.WarningAutoChange = false;
            GetSucTempModeList_Fill(rlv, enSucTempMode.SuctionSuperheat, ref oldListIndex);
            if (Input.Refrigerant == enRef.R717)
            {
                defaultListIndex = oldListIndex;
            }
            GetSucTempModeList_Fill(rlv, enSucTempMode.SuctionTemp, ref oldListIndex);
            if (Input.Refrigerant != enRef.R717)
            {
                defaultListIndex = oldListIndex;
            }

            bool newRefrigerant = false;
            if (reset)
            {
                if ((Input.Refrigerant == enRef.R717 && Input.LastRefrigerant != enRef.R717) ||
                    (Input.Refrigerant != enRef.R717 && Input.LastRefrigerant == enRef.R717))
                {
                    newRefrigerant = true;
                }
            }
            // The single | evaluates both operands, so the result is the same as ||, with no side
            // effects involved.
            if (rlv.NewItemIndex < 0 | newRefrigerant)
            {
                rlv.NewItemIndex = defaultListIndex;
                rlv.WarningAutoChange = true;
            }

            Input.SucTempMode = rlv.Data[rlv.NewItemIndex].type;

            return rlv;
        }

        /// <summary>
        /// Ambient is always the first entry and the default. The other two methods are added only
        /// for refrigerants other than R717. Unlike the suction list, this method does not write
        /// its choice back into Input.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            GetSubcMethodListResult rlv = new GetSubcMethodListResult();

            int oldListIndex = -1;
            int defaultListIndex = -1;

            // Ergebnis vorbereiten
            rlv.ErrorCode = 0;
            rlv.ErrorText = "";
            rlv.WarningAutoChange = false;
            GetSubcMethodList_Fill(rlv, enSubcMethod.Ambient, ref oldListIndex);
            defaultListIndex = oldListIndex;
            if (Input.Refrigerant != enRef.R717)
            {
                GetSubcMethodList_Fill(rlv, enSubcMethod.externalSC, ref oldListIndex);
            }
            if (Input.Refrigerant != enRef.R717)
            {
                GetSubcMethodList_Fill(rlv, enSubcMethod.innerHtEx, ref oldListIndex);
            }

            if (rlv.NewItemIndex < 0)
            {
                rlv.NewItemIndex = defaultListIndex;
                rlv.WarningAutoChange = true;
            }

            return rlv;
        }

        /// <summary>
        /// 100 is always listed and is the default. Extra steps appear only for BIM users who
        /// picked a type themselves (no capacity preselection) and only for OnOff. The list is
        /// visible only for OnOff.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            GetCapacityRegulationListResult rlv = new GetCapacityRegulationListResult();

            int oldListIndex = -1;
            int defaultListIndex = -1;

            // Ergebnis vorbereiten
            rlv.ErrorCode = 0;
            rlv.ErrorText = "";
            rlv.WarningAutoChange = false;
            rlv.Visible = (Input.FCType == enFCType.OnOff);

            GetCapacityRegulationList_Fill(rlv, 100, ref oldListIndex);
            defaultListIndex = oldListIndex;
            if (Options.UserGroup == enUserGroup.BIM)
            {
                if (Input.Flags_PreselCapa == false)
                if (Input.FCType == enFCType.OnOff)
                {
                    string comprtype = Input.ComprType;
                    ComprDataResult m = new ComprDataResult();
                    m = GetComprData(comprtype);
                    // Steps by CRCount: 2 adds 50; 3 adds 66, 33; 33 adds 75, 50; 4 adds 75, 50,
                    // 25; 6 adds 83, 66, 50, 33, 17. Any other count, such as 5, adds nothing
                    // beyond 100.
                    if (m.CRCount >= 2)
                    {
                        if (m.CRCount == 2) GetCapacityRegulationList_Fill(rlv, 50, ref oldListIndex);
                        if (m.CRCount == 3)
                        {
                            GetCapacityRegulationList_Fill(rlv, 66, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 33, ref oldListIndex);
                        }
                        if (m.CRCount == 33)
                        {
                            GetCapacityRegulationList_Fill(rlv, 75, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 50, ref oldListIndex);
                        }
                        if (m.CRCount == 4)
                        {
                            GetCapacityRegulationList_Fill(rlv, 75, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 50, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 25, ref oldListIndex);
                        }
                        if (m.CRCount == 6)
                        {
                            GetCapacityRegulationList_Fill(rlv, 83, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 66, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 50, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 33, ref oldListIndex);
                            GetCapacityRegulationList_Fill(rlv, 17, ref oldListIndex);
                        }
                    }
                }
            }
            // When CapReg is not among the listed steps, the 100 entry is chosen and
            // WarningAutoChange is set.
            if (rlv.NewItemIndex < 0)
            {
                rlv.NewItemIndex = defaultListIndex;
                rlv.WarningAutoChange = true;
            }

            return rlv;
        }

        /// <summary>
        /// PAR mode returns 150 (IP: 800); otherwise 28 (IP: 95), which matches InitInputData.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (Input.ModePAR == true)
            {
                return 150;
            }
            else
            {
                // Änderungsanforderung von Vertrieb: 20.10.2009
                return 28;
            }
        }

        public override double GetCapacityEdit_CapaIP()
        {
            if (Input.ModePAR == true)
            {
                return 800;
            }
            else
            {
                // Änderungsanforderung von Vertrieb: 20.10.2009
                return 95;
            }
        }

        /// <summary>
        /// The range is -200 to 200. GetEdit_CheckMinMax receives reset by ref, so the branch below
        /// follows whatever that helper leaves in it. The value is written back into Input.Temp0 in
        /// every case.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult r = new EditResult();
            r.Min = -200;
            r.Max = 200;
            GetEdit_CheckMinMax(r, ref reset, Input.Temp0);

            // On reset the two defaults depend on the refrigerant: 0 and 30 for R717, -10 and 20
            // otherwise. Without reset, the current Input value is kept.
            if (reset)
            {
                if (Input.Refrigerant == enRef.R717)
                {
                    GetEdit_Fill(r, 0, 30);
                }
                else
                {
                    // Änderungsanforderung von Vetrieb: 20.10.2009
                    GetEdit_Fill(r, -10, 20);
                }
            }
            else
            {
                r.Value = Input.Temp0;
            }
            r.Text = Dbl2Str(r.Value, -1, true);
            r.Unit = Units(enUnits.Temperature);

            Input.Temp0 = r.Value;

            return r;
        }

        /// <summary>
        /// Same pattern as GetTemp0Edit with defaults 50 and 120 for R717, or 45 and 110 otherwise,
        /// written back into Input.TempCond.
        /// </summary>
        public override EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult r = new EditResult();
            r.Min = -200;
            r.Max = 200;
            GetEdit_CheckMinMax(r, ref reset, Input.TempCond);

            if (reset)
            {
                if (Input.Refrigerant == enRef.R717)
                {
                    GetEdit_Fill(r, 50, 120);
                }
                else
                {
                    // Änderungsanforderung von Vetrieb: 20.10.2009
                    GetEdit_Fill(r, 45, 110);
                }
            }
            else
            {
                r.Value = Input.TempCond;
            }
            r.Text = Dbl2Str(r.Value, -1, true);
            r.Unit = Units(enUnits.Temperature);

            Input.TempCond = r.Value;

            return r;
        }

        /// <summary>
        /// Absolute mode returns 20, or 65 for IP. Relative mode returns 1 for R717 in both unit
        /// systems, and otherwise 10 (SI) or 20 (IP).
        /// </summary>
        public override double GetTempSuctionEdit_Value(bool abs, bool si)
        {
            if (abs == true)
            {
                if (si == false)
                {
                    return (double)65; // Temperatur vom Referenzkondensator in °F umgerechnet (18°C)
                }
                else
                {
                    return 20;
                }
            }
            else
            {
                // Änderungsanforderung von Vertrieb: 20.10.2009
                if (Input.Refrigerant == enRef.R717)
                {
                    if (si == false)
                    {
                        return (double)1;
                    }
                    else
                    {
                        return (double)1;
                    }
                }
                else
                {
                    if (si == false)
                    {
                        return (double)20;
                    }
                    else
                    {
                        return (double)10;
                    }
                }
            }
        }

        public override bool GetTempSuctionEdit_Reset(bool reset)
        {
            bool RefrigerantChanged = false;
            // True only when reset is requested and either the refrigerant crossed to or from
            // R717, or refchanged is false. Example: after an R22 to R404A change refchanged is
            // true, so this returns false. After a suction-mode change it returns true.
            if (reset)
            {
                if ((Input.Refrigerant == enRef.R717 &&
                      Input.LastRefrigerant != enRef.R717) ||
                     (Input.Refrigerant != enRef.R717 &&
                      Input.LastRefrigerant == enRef.R717) ||
                      !refchanged
                   )
                {
                    RefrigerantChanged = true;
                }
            }
            return RefrigerantChanged;
        }

        /// <summary>
        /// Supplies the fixed pair 1450 and 1750 to the 50/60 Hz list helper; reset is not used.
        /// </summary>
        public override GetComprRpmListResult GetComprRpmList(bool reset = false)
        {
            return GetComprRpmList_50_60Hz(1450, 1750);
        }

        public override EditResult GetComprRpmEdit(bool reset = true)
        {
            EditResult r = new EditResult();
            // Änderungsanforderung von Vertrieb: 20.10.2009
            if (Input.DriveIndiv)
            {
                // Individual drive allows 500 to 2000. GetEdit_CheckMinMax can change reset
                // through the ref parameter before the branch below.
                r.Min = 500;
                r.Max = 2000;
                GetEdit_CheckMinMax(r, ref reset, Input.ComprRPM);

                if (reset)
                {
                    float dr = 0;
                    // Direct drive takes the motor speed unchanged. Belt drive reads the
                    // compressor speed from a fixed table keyed by DriveDiameter.
                    if (Input.DriveType == enDriveType.Direct)
                    {
                        dr = Input.MotorRPM;
                    }
                    else
                    {
                        // Sonst Antrieb durch Keilriemen - Motordrehzahl mal Riemenscheibendurchmesser
                        if (Input.MotorRPM == 1450)
                        {
                            // The table for motor speed 1450 is used only when MotorRPM equals
                            // 1450 exactly. Example: diameter 190 gives 1165, and a diameter not
                            // listed gives 1450.
                            switch (Input.DriveDiameter)
                            {
                                case 130:
                                    dr = 809;
                                    break;
                                case 150:
                                    dr = 906;
                                    break;
                                case 170:
                                    dr = 1036;
                                    break;
                                case 190:
                                    dr = 1165;
                                    break;
                                case 210:
                                    dr = 1295;
                                    break;
                                case 230:
                                    dr = 1450;
                                    break;
                                case 250:
                                    dr = 1618;
                                    break;
                                default:
                                    dr = 1450;
                                    break;
                            }
                        }
                        else
                        {
                            // Any motor speed other than 1450 uses this table. Example: diameter
                            // 170 gives 1250, and diameter 250 or any unlisted value gives 1750.
                            switch (Input.DriveDiameter)
                            {
                                case 130:
                                    dr = 977;
                                    break;
                                case 150:
                                    dr = 1094;
                                    break;
                                case 170:
                                    dr = 1250;
                                    break;
                                case 190:
                                    dr = 1406;
                                    break;
                                case 210:
                                    dr = 1563;
                                    break;
                                case 230:
                                    dr = 1750;
                                    break;
                                case 250:
                                    dr = 1750;
                                    break;
                                default:
                                    dr = 1750;
                                    break;
                            }
                        }
                    }
                    // Both defaults get the same derived speed, so the reset value does not depend
                    // on the unit system.
                    GetEdit_Fill(r, dr, dr);
                }
                else
                {
                    r.Value = Input.ComprRPM;
                }
                r.Text = Dbl2Str(r.Value, -1, true);
                r.Unit = Units(enUnits.ComprRPM);
            }
            else
            {
                // Without individual drive the field shows "Auto", is disabled and holds 0.
                r.Min = 0;
                r.Max = 0;
                r.Value = 0;
                r.Text = "Auto";
                r.Unit = "";
                r.Enabled = false;
            }
            // Outside PAR mode the value is stored, so turning off individual drive sets
            // Input.ComprRPM to 0 there. In PAR mode Input.ComprRPM is left untouched.
            if (Input.ModePAR == false)
            {
                Input.ComprRPM = r.Value;
            }
            return r;
        }

        public override CheckResult GetExpandedLimitsCheck(bool reset = true)
        {
            CheckResult r = new CheckResult();

            // BIM users keep their current flag. For every other group the flag is hidden and
            // forced to false, and that value is written back into Input.
            if (Options.UserGroup == enUserGroup.BIM)
            {
                r.Visible = true;
                r.Enabled = true;
                r.Value = Input.Flags_ExpLimits;
            }
            else
            {
                r.Visible = false;
                r.Enabled = false;
                r.Value = false;
            }
            Input.Flags_ExpLimits = r.Value;

            return r;
        }

        /// <summary>
        /// Always "STD", whatever compressor is passed.
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            return "STD";
        }

        /// <summary>
        /// A base schema file and four points are always set. CO2 band mode replaces the file and
        /// adds two points. Otherwise the subcooling method picks a file and adds four points.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult sdd = new SchemaDrawingDataResult();

            // Position of the connecting points to define the linestyle
            // Top
            sdd.FileName = "schema_hhk_stnd";
            sdd.AddPoint(enSchemaPoint.Evaporator, "", 2, 216);
            sdd.AddPoint(enSchemaPoint.Condenser, "", 352, 144);
            sdd.AddPoint(enSchemaPoint.Receiver, "", 352, 80);
            sdd.AddPoint(enSchemaPoint.Economizer, "", 352, 197);
            #region CO2
            if (Input.OpMode == enOpMode.HHK_CO2_TC_Band)
            {
                sdd.FileName = "schema_hhk_co2trans";
                sdd.AddPoint(enSchemaPoint.SubcoolerH, "", 60, 28);
                sdd.AddPoint(enSchemaPoint.Evaporator2, "", 120, 216);
            }
            #endregion
            else
            {
                if (Input.SubcMethod == enSubcMethod.externalSC)
                {
                    sdd.FileName = "schema_hhk_extwt";
                }
                if (Input.SubcMethod == enSubcMethod.innerHtEx)
                {
                    sdd.FileName = "schema_hhk_intwt";
                }
                // This check comes after the subcooling checks, so R717 always gets its own file,
                // even with externalSC or innerHtEx.
                if (Input.Refrigerant == enRef.R717)
                {
                    sdd.FileName = "schema_ohk_nh3_stnd";
                }
                // These points are added in every case that is not CO2; Evaporator2 sits at 250
                // here, not at 120 as in the CO2 case.
                sdd.AddPoint(enSchemaPoint.SubcoolerIn, "", 115, 64);
                sdd.AddPoint(enSchemaPoint.SubcoolerH, "", 2, 128);
                sdd.AddPoint(enSchemaPoint.Receiver2, "", 140, 210);
                sdd.AddPoint(enSchemaPoint.Evaporator2, "", 250, 216);
            }


            return sdd;
        }

        /// <summary>
        /// A new UI logic object bound to this calculation is returned on each call.
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            return new UILogicOHK(this);
        }

        public override void GetCapTabRange()
        {
            string ex = "OTHER";
            // Defaults are rebuilt when no unit system is stored, when it differs from the current
            // one, when the extra tag is not "OTHER", or when either condensing-temperature list
            // is null or empty. Otherwise the stored table settings are kept.
            if (Input.CapTab_UnitSystem == "" ||
                Input.CapTab_UnitSystem != Options.UnitSystem.ToString() ||
                Input.CapTab_Extra != ex ||
                Input.CapTab_TempCond == null ||
                Input.CapTab_TempCond.Count == 0 ||
                Input.CapTab_TempCond_List == null ||
                Input.CapTab_TempCond_List.Count == 0)
            {
                GetCapTabRange_Default();
                Input.CapTab_Extra = ex;
                Input.CapTab_Results.Clear();
                // Result columns are added in a fixed order: Q, QN, P, then QH or QC by the
                // heat-loss option, then COP, COPN, M and SP.
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("QN");
                Input.CapTab_Results.Add("P");
                if (Options.CalcWithHeatLoss)
                {
                    Input.CapTab_Results.Add("QH");
                }
                else
                {
                    Input.CapTab_Results.Add("QC");
                }
                Input.CapTab_Results.Add("COP");
                Input.CapTab_Results.Add("COPN");
                Input.CapTab_Results.Add("M");
                Input.CapTab_Results.Add("SP");
            }
        }

        public override Dictionary<string, string> GetAccKindList()
        {
            Dictionary<string, string> li = new Dictionary<string, string>();
            li.Add(enAccKind.MotorCoupling.ToString(), Converter.AccKindToken(enAccKind.MotorCoupling, Options.Lang));
            // Besides returning the single entry, this sets Input.Acc_Kind to MotorCoupling, so
            // the selection matches the only option offered.
            Input.Acc_Kind = enAccKind.MotorCoupling;
            return li;
        }

        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }

        /// <summary>
        /// Delegates to CalculationHHK, so both calculations produce PDF names from the same
        /// template.
        /// </summary>
        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            return CalculationHHK.GetPdfFilenameTemplate(input);
        }
        #endregion
    }
}

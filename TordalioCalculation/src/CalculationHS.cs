/*
 * Supplies the module-specific behaviour on top of CalculationBase for the HS module: default
 * inputs, reactions to input changes, choice lists, edit defaults, drawing data and the mapping of
 * HS_Design results into output records. InitInputData and RegisterInputEvents set defaults and
 * wire handlers, and those handlers keep Input fields consistent with one another, for example
 * rewriting OpMode and Flags_Subcooler when the subcooling method changes. CalculateSingle runs
 * HS_Design on the current Input and Options and copies up to two result sets into
 * Output.CalcResList. It then builds the preset list and the result matrix, whose conditional rows
 * read both Input and the stored results. Input, Output and Options are the shared state that most
 * methods here read or write.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    public class CalculationHS : CalculationBase
    {
        public override enModulID InheritedModule { get { return enModulID.HS; } }

        /// <summary>
        /// Sets the module defaults for a fresh input set. base.InitInputData runs first so that
        /// every assignment below overrides whatever the base class put into the same fields.
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();

            Input.ModulID = enModulID.HS;
            Input.Refrigerant = enRef.R404A;
            Input.BaseTemp = enBaseTemp.saugseitig;
            Input.Flags_PreselCapa = true;
            Input.Capacity = 100;
            Input.Temp0 = -10;
            Input.TempCond = 45;
            // TempLiquid 0 together with LiquidSubcooling is the same pairing that
            // input_LiqTempModeChanged restores when the mode is switched back to subcooling.
            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            Input.TempLiquid = 0;
            Input.SucTempMode = enSucTempMode.SuctionSuperheat;
            Input.TempSuction = 10;
            Input.TempUsefSuperh = 0;
            Input.MotorID = 100;
            Input.FCType = enFCType.ohne;
            Input.PowerCtrlType = enPowCtrlType.None;
            Input.OpMode = enOpMode.HSCS_Standard;
            // Both defaults depend on the active unit system: IP gets 3000 and 100, and any other
            // unit system gets 1000 and 40.
            Input.EfiSeaHeight = (Options.UnitSystem == enUnitSystem.IP ? 3000 : 1000);
            Input.EfiTempAmbient = (Options.UnitSystem == enUnitSystem.IP ? 100 : 40);

        }
        /// <summary>
        /// Subscribes the handlers below after the base subscriptions. Each += adds a new
        /// subscription, so running this method twice on the same Input would make each handler
        /// fire twice per change.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();
            Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);
            Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
            Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
            Input.LiqTempModeChanged += new EventHandler(input_LiqTempModeChanged);
            Input.OpModeChanged += new EventHandler(Input_OpModeChanged);
            Input.Temp0Changed += new EventHandler(Input_Temp0Changed);
            Input.TempCondChanged += new EventHandler(Input_TempChanged);
            Input.CapRegChanged += new EventHandler(Input_CapRegChanged);
            Input.ModePARChanged += new EventHandler(Input_ModePARChanged);
            Input.CalcMethodChanged += new EventHandler(Input_CalcMethodChanged);
            Input.Flags_IPUnitsChanged += new EventHandler(Input_Flags_IPUnitsChanged);
            Input.SubcMethodChanged += new EventHandler(Input_SubcMethodChanged);

            UILogic.LogicChangeBeginEvent += new EventHandler(UILogic_LogicChangeBeginEvent);
            UILogic.LogicChangeEvent += new EventHandler<LogicChangeData>(UILogic_LogicChangeEvent);
        }
        private void UILogic_LogicChangeEvent(object sender, LogicChangeData e)
        {
            switch (e.Type)
            {
                default:
                    break;
            }
        }

        private void UILogic_LogicChangeBeginEvent(object sender, EventArgs e)
        {
        }

        private void Input_TempChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Derives OpMode and the subcooler flag from the chosen subcooling method. Only Subcool
        /// yields HSCS_ECO; every other method, ECO included, yields HSCS_Standard.
        /// </summary>
        private void Input_SubcMethodChanged(object sender, EventArgs e)
        {
            if (Input.SubcMethod == enSubcMethod.Subcool)
            {
                Input.OpMode = enOpMode.HSCS_ECO;
            }
            else
            {
                Input.OpMode = enOpMode.HSCS_Standard;
            }

            // The subcooler flag follows a different grouping than OpMode: externalSC and ECO set
            // it, while Standard and Subcool clear it. Subcool therefore gives HSCS_ECO with
            // Flags_Subcooler false.
            if (Input.SubcMethod == enSubcMethod.externalSC || Input.SubcMethod == enSubcMethod.ECO)
            {
                Input.Flags_Subcooler = true;
            }
            else
            {
                Input.Flags_Subcooler = false;
            }
        }

        /// <summary>
        /// A change of the IP-units flag is handled exactly like a change of the calculation
        /// method.
        /// </summary>
        private void Input_Flags_IPUnitsChanged(object sender, EventArgs e)
        {
            Input_CalcMethodChanged(sender, e);
        }

        private void Input_CalcMethodChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching PAR mode on or off resets op mode, subcooling method and useful superheat to
        /// their standard values before the dependent lists are rebuilt. With PAR on, power control
        /// is cleared and SetNumbOfCompr gets 1 and 3; with PAR off it gets 1 and 1. The call with
        /// 2 and 0 runs in both cases.
        /// </summary>
        private void Input_ModePARChanged(object sender, EventArgs e)
        {
            Input.OpMode = enOpMode.HSCS_Standard;
            Input.SubcMethod = enSubcMethod.Standard;
            Input.Flags_UsefulSuperheat = false;
            if (Input.ModePAR)
            {
                Input.PowerCtrlType = enPowCtrlType.None;
                Input.SetNumbOfCompr(1, 3);
            }
            else
            {
                Input.SetNumbOfCompr(1, 1);
            }
            Input.SetNumbOfCompr(2, 0);

            // The list and edit getters run after the Input resets above, because they read
            // ModePAR, Flags_PreselCapa and the other fields just changed. The circle compressor
            // list is rebuilt only in PAR mode.
            GetSeriesList();
            GetCapacityEdit(true);
            if (Input.ModePAR)
                GetCircleComprList(true);
            GetSubcMethodList(true);
            GetLiqTempModeList(true);
            GetTempLiquidEdit(true);
            GetTempSuctionEdit(true);

        }
        private void Input_CapRegChanged(object sender, EventArgs e)
        {
            // Keeps LimitTrigger_CapReg equal to CapReg after every change of CapReg.
            Input.LimitTrigger_CapReg = Input.CapReg;
        }
        private void Input_Temp0Changed(object sender, EventArgs e)
        {
            // The economizer check is refreshed before the shared temperature handler runs.
            GetEconomizerCheck(true);
            Input_TempChanged(sender, e);
        }
        private void Input_OpModeChanged(object sender, EventArgs e)
        {
            // Entering HSCS_ECO forces LiqTempSubcMode to BubbleTemp. Leaving ECO does not restore
            // the previous LiqTempSubcMode.
            if (Input.OpMode == enOpMode.HSCS_ECO)
            {
                Input.LiqTempSubcMode = enLiqTempSubcMode.BubbleTemp;
            }
        }
        private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }
        private void Input_RefrigerantChanged(object sender, EventArgs e)
        {
        }
        private void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }
        void input_LiqTempModeChanged(object sender, EventArgs e)
        {
            // Switching back to LiquidSubcooling resets TempLiquid to 0, the same pairing
            // InitInputData uses. Any other mode keeps the value already entered.
            if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
            {
                Input.TempLiquid = 0;
            }
        }

        /// <summary>
        /// Adds this module's accessories after the base ones, in the order frequency inverter, oil
        /// cooler, oil separator.
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();
            CreateExtFrequInverter();
            CreateOilCooler();
            CreateOilSeparator();
        }

        /// <summary>
        /// The optional user is passed on to the base constructor unchanged. ModulID is set again
        /// after base construction, so Input carries HS once the constructor returns; InitInputData
        /// assigns the same value.
        /// </summary>
        public CalculationHS(UserData user = null)
            : base(user)
        {
            Input.ModulID = enModulID.HS;
        }

        /// <summary>
        /// Runs one design calculation and fills Output. On failure it stores the error and, when
        /// no capacity preselection is active, builds a two-row neighbour matrix. On success it
        /// maps each non-blank HS_Design result set into an OpPointResult and then builds the
        /// preset list and the result matrix.
        /// </summary>
        public override void CalculateSingle()
        {
            // Output is cleared first so that results and errors from an earlier run do not mix
            // with this one; CalcResList entries are only appended below.
            Output.Clear();
            // The user-group flags are copied into Input before HS_Design is constructed, because
            // HS_Design receives Input.
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            HS_Design hs = new HS_Design(Input, Options);
            int ret = 0;
            string errtxt = "";
            try
            {
                // A negative return value marks a failed design; zero and positive values take the
                // success path below.
                ret = hs.Invoke();
                if (ret < 0)
                {
                    // The message is built from the database token "Err_" plus the absolute code,
                    // then ": " and HS_Design's own ErrorText if that is non-empty, then the code
                    // in brackets. Example: ret = -12 with ErrorText "x" gives the text of token
                    // Err_12, then ": x [12]".
                    errtxt = DataBase.Token("Err_" + (ret * -1).ToString(), Options.Lang);
                    if (hs.ErrorText != "")
                    {
                        errtxt += ": " + hs.ErrorText;
                    }
                    errtxt += " [" + (ret * -1).ToString() + "]";
                }
            }
            catch (Exception e)
            {
                // An exception is reported under a fixed negative code with the exception message,
                // so it falls into the same failure branch as a negative return value, without any
                // token lookup.
                ret = -999978;
                errtxt = "Internal Error [" + e.Message + "]";
            }

            // The preset list and the history entry are written on both paths, before the results
            // are evaluated.
            GetPresetList();
            WriteUserHistory(enLoggingEvents.MainCalculation);

            if (ret < 0)
            {
                Output.FatalErrorNr = ret;
                Output.FatalErrorTxt = errtxt;
                // With capacity preselection off, the matrix is replaced by two single-cell rows
                // linking the neighbours of the current ComprType in ComprList: the first row
                // links the entry after it, the second the entry before it. Example: list [A, B,
                // C] with ComprType B gives links C and A; with ComprType C the first row stays
                // blank and the second links B.
                if (!Input.Flags_PreselCapa)
                {
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> l = new List<ResultMatrixCell>();
                    // A blank cell is created up front so that each row still holds exactly one
                    // cell when there is no neighbour to link.
                    ResultMatrixCell c = new ResultMatrixCell();
                    c.Text1 = "";
                    c.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        // FindIndex returns -1 when ComprType is not in the list; -1 is still
                        // below Count - 1 for a non-empty list, so the first row then links
                        // ComprList[0].
                        int n = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (n < Input.ComprList.Count - 1)
                        {
                            c = new ResultMatrixCell();
                            c.Special = "TYPVORG_GR";
                            c.Link = Input.ComprList[n + 1];
                        }
                    }
                    l.Add(c);
                    Output.ResMatrix.Mx.Add(l);
                    l = new List<ResultMatrixCell>();
                    c = new ResultMatrixCell();
                    c.Text1 = "";
                    c.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int n = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        // For n = -1 or n = 0 there is no previous entry, so the second row keeps
                        // the blank cell.
                        if (n > 0)
                        {
                            c = new ResultMatrixCell();
                            c.Special = "TYPVORG_KL";
                            c.Link = Input.ComprList[n - 1];
                        }
                    }
                    l.Add(c);
                    Output.ResMatrix.Mx.Add(l);

                }
            }
            else
            {
                // Each result set becomes an entry only if its type string is not blank after
                // trimming, so zero, one or two entries can be added.
                if (hs.Outputs1.Output_T.Trim() != "")
                {
                    OpPointResult opp1 = new OpPointResult();
                    opp1.CRStepNo = 1;
                    // With internal frequency control the step column shows the calculated
                    // frequency; otherwise it shows CapReg as an absolute percentage, for example
                    // CapReg -75 gives "75%".
                    if (Input.PowerCtrlType == enPowCtrlType.FIInternal)
                    {
                        opp1.CRStep = ResDbl(hs.Outputs1.Output_FCF, enUnits.frequency, true);
                    }
                    else
                    {
                        opp1.CRStep = Math.Abs(Input.CapReg).ToString() + "%";
                    }

                    opp1.ComprType = hs.Outputs1.Output_T.Trim();
                    opp1.OpMode = OpModeFromDLL(hs.Outputs1.Output_OP, opp1.ComprType);

                    opp1.Capacity = hs.Outputs1.Output_Q;
                    opp1.CapacityEvap = hs.Outputs1.Output_QU;
                    opp1.CapacityStnd = hs.Outputs1.Output_QN;
                    opp1.CapacityCond = hs.Outputs1.Output_QC;
                    opp1.CapacityCondH = hs.Outputs1.Output_QH;
                    opp1.PowerConsum = hs.Outputs1.Output_P;
                    opp1.CurrentConsum = hs.Outputs1.Output_I;
                    opp1.CosinusPhi = hs.Outputs1.Output_COS;
                    opp1.COP = hs.Outputs1.Output_E;
                    opp1.COPStnd = hs.Outputs1.Output_EN;
                    opp1.DisplaceVol = hs.Outputs1.Output_VG;
                    opp1.MassFlow = hs.Outputs1.Output_M;
                    opp1.MassFlowECO = hs.Outputs1.Output_ME;
                    // The low-side mass flow is derived as total mass flow minus ECO mass flow,
                    // for example 1.2 - 0.3 = 0.9.
                    opp1.MassFlowLow = opp1.MassFlow - opp1.MassFlowECO;
                    opp1.CapacitySubc = hs.Outputs1.Output_QS;
                    opp1.TempECO = hs.Outputs1.Output_TE;
                    opp1.PressECO = hs.Outputs1.Output_PE;
                    opp1.TempLiquid = hs.Outputs1.Output_TL;
                    opp1.TempHotGas = hs.Outputs1.Output_TH;
                    opp1.CapacityAddc = hs.Outputs1.Output_QA;
                    opp1.OilVolFlow = hs.Outputs1.Output_VOL;
                    opp1.OilCoolOutlTemp = hs.Outputs1.Output_TOL;
                    opp1.LiqInjectTemp = hs.Outputs1.Output_TJ;
                    opp1.LiqInjectPress = hs.Outputs1.Output_PJ;

                    opp1.FCFrequence = hs.Outputs1.Output_FCF;
                    opp1.FCFrequenceMin = hs.Outputs1.Output_FCFmin;
                    opp1.FCFrequenceMax = hs.Outputs1.Output_FCFmax;
                    opp1.CapacityMin = hs.Outputs1.Output_Qmin;
                    opp1.CapacityMax = hs.Outputs1.Output_Qmax;

                    // GetMotorData receives opp1 and runs before the next line, which reads
                    // opp1.MotorCode to form the type, a hyphen and the motor code.
                    GetMotorData(opp1);
                    opp1.ComprTypeMC = opp1.ComprType + "-" + opp1.MotorCode;

                    // The internal compressor name is written back to Input.ComprType, which the
                    // neighbour lookup on failure, IsPowerControlTypeVisible and ShowIQIcon read
                    // later.
                    opp1.ComprTypeInt = Converter.InternalComprName(opp1.ComprType, "HS");
                    Input.ComprType = opp1.ComprTypeInt;

                    // Both hint fields are taken from both result sets, and GetHintTxt then turns
                    // them into text in the current language.
                    opp1.Hint1 = hs.Outputs1.Output_Hint;
                    opp1.Hint2 = hs.Outputs2.Output_Hint;
                    opp1.GetHintTxt(Options.Lang);

                    // GetNormen returns entries only while Output.FatalErrorNr is 0, and this
                    // success path does not set it.
                    opp1.NormTxt = GetNormen();

                    string comprtype = opp1.ComprType;
                    ComprDataResult comprdata = new ComprDataResult();
                    GetComprData(comprtype);

                    // This entry is numbered as op point 1, circle 1, compressor 1 and capacity
                    // step 1.
                    opp1.OppointNo = 1;
                    opp1.CircleNo = 1;
                    opp1.ComprNo = 1;
                    opp1.CapStepNo = 1;
                    Output.CalcResList.Add(opp1);

                }
                // The second result set is mapped field by field like the first one. The step
                // percentage uses CapReg as it stands, and Input.ComprType is not updated here, so
                // Input keeps the internal name taken from the first set.
                if (hs.Outputs2.Output_T.Trim() != "")
                {
                    OpPointResult opp2 = new OpPointResult();
                    opp2.CRStepNo = 1;
                    if (Input.PowerCtrlType == enPowCtrlType.FIInternal)
                    {
                        opp2.CRStep = ResDbl(hs.Outputs2.Output_FCF, enUnits.frequency, true);
                    }
                    else
                    {
                        opp2.CRStep = Input.CapReg.ToString() + "%";
                    }

                    opp2.ComprType = hs.Outputs2.Output_T.Trim();
                    opp2.OpMode = OpModeFromDLL(hs.Outputs2.Output_OP, opp2.ComprType);

                    opp2.Capacity = hs.Outputs2.Output_Q;
                    opp2.CapacityEvap = hs.Outputs2.Output_QU;
                    opp2.CapacityStnd = hs.Outputs2.Output_QN;
                    opp2.CapacityCond = hs.Outputs2.Output_QC;
                    opp2.CapacityCondH = hs.Outputs2.Output_QH;
                    opp2.PowerConsum = hs.Outputs2.Output_P;
                    opp2.CurrentConsum = hs.Outputs2.Output_I;
                    opp2.CosinusPhi = hs.Outputs2.Output_COS;
                    opp2.COP = hs.Outputs2.Output_E;
                    opp2.COPStnd = hs.Outputs2.Output_EN;
                    opp2.DisplaceVol = hs.Outputs2.Output_VG;
                    opp2.MassFlow = hs.Outputs2.Output_M;
                    opp2.MassFlowECO = hs.Outputs2.Output_ME;
                    opp2.MassFlowLow = opp2.MassFlow - opp2.MassFlowECO;
                    opp2.CapacitySubc = hs.Outputs2.Output_QS;
                    opp2.TempECO = hs.Outputs2.Output_TE;
                    opp2.PressECO = hs.Outputs2.Output_PE;
                    opp2.TempLiquid = hs.Outputs2.Output_TL;
                    opp2.TempHotGas = hs.Outputs2.Output_TH;
                    opp2.CapacityAddc = hs.Outputs2.Output_QA;
                    opp2.OilVolFlow = hs.Outputs2.Output_VOL;
                    opp2.OilCoolOutlTemp = hs.Outputs2.Output_TOL;
                    opp2.LiqInjectTemp = hs.Outputs2.Output_TJ;
                    opp2.LiqInjectPress = hs.Outputs2.Output_PJ;

                    opp2.FCFrequence = hs.Outputs2.Output_FCF;
                    opp2.FCFrequenceMin = hs.Outputs2.Output_FCFmin;
                    opp2.FCFrequenceMax = hs.Outputs2.Output_FCFmax;
                    opp2.CapacityMin = hs.Outputs2.Output_Qmin;
                    opp2.CapacityMax = hs.Outputs2.Output_Qmax;

                    GetMotorData(opp2);
                    opp2.ComprTypeMC = opp2.ComprType + "-" + opp2.MotorCode;

                    opp2.ComprTypeInt = Converter.InternalComprName(opp2.ComprType, "HS");

                    opp2.Hint1 = hs.Outputs1.Output_Hint;
                    opp2.Hint2 = hs.Outputs2.Output_Hint;
                    opp2.GetHintTxt(Options.Lang);

                    opp2.NormTxt = GetNormen();

                    string comprtype = opp2.ComprType;
                    ComprDataResult comprdata = new ComprDataResult();
                    GetComprData(comprtype);

                    // The second entry gets the same numbering as the first, so both entries carry
                    // op point, circle, compressor and capacity step 1.
                    opp2.OppointNo = 1;
                    opp2.CircleNo = 1;
                    opp2.ComprNo = 1;
                    opp2.CapStepNo = 1;
                    Output.CalcResList.Add(opp2);
                }

                // On success the non-fatal error state is reset before the result matrix is built.
                // GetResultMatrix reads Output.CalcResList, so it has to run after the entries
                // above have been added.
                GetPresetList();
                Output.NonFatalError = false;
                Output.NonFatalErrorTxt.Clear();
                GetResultMatrix();
            }

        }
        /// <summary>
        /// Calculates one capacity-table point from the first HS_Design result set only and reports
        /// failure through ErrorNr instead of Output. It fills fewer fields than CalculateSingle:
        /// no frequency range, no motor data and no hints.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult opp = new OpPointResult();
            HS_Design hs = new HS_Design(Input, Options);
            int ret = 0;
            try
            {
                ret = hs.Invoke();
            }
            catch (Exception)
            {
                // An exception maps to a fixed negative code in ErrorNr; the exception message is
                // not kept.
                ret = -999976;
            }

            if (ret < 0)
            {
                opp.ErrorNr = ret;
            }
            else
            {
                if (hs.Outputs1.Output_T.Trim() != "")
                {
                    // CapReg is shown as a percentage as it stands, whatever the power control
                    // type.
                    opp.CRStep = Input.CapReg.ToString() + "%";

                    opp.ComprType = hs.Outputs1.Output_T.Trim();
                    opp.OpMode = OpModeFromDLL(hs.Outputs1.Output_OP, opp.ComprType);

                    opp.Capacity = hs.Outputs1.Output_Q;
                    opp.CapacityEvap = hs.Outputs1.Output_QU;
                    opp.CapacityStnd = hs.Outputs1.Output_QN;
                    opp.CapacityCond = hs.Outputs1.Output_QC;
                    opp.CapacityCondH = hs.Outputs1.Output_QH;
                    opp.PowerConsum = hs.Outputs1.Output_P;
                    opp.CurrentConsum = hs.Outputs1.Output_I;
                    opp.CosinusPhi = hs.Outputs1.Output_COS;
                    opp.COP = hs.Outputs1.Output_E;
                    opp.COPStnd = hs.Outputs1.Output_EN;
                    opp.DisplaceVol = hs.Outputs1.Output_VG;
                    opp.MassFlow = hs.Outputs1.Output_M;
                    opp.MassFlowECO = hs.Outputs1.Output_ME;
                    opp.MassFlowLow = opp.MassFlow - opp.MassFlowECO;
                    opp.CapacitySubc = hs.Outputs1.Output_QS;
                    opp.TempECO = hs.Outputs1.Output_TE;
                    opp.PressECO = hs.Outputs1.Output_PE;
                    opp.TempLiquid = hs.Outputs1.Output_TL;
                    opp.TempHotGas = hs.Outputs1.Output_TH;
                    opp.CapacityAddc = hs.Outputs1.Output_QA;
                    opp.OilVolFlow = hs.Outputs1.Output_VOL;
                    opp.OilCoolOutlTemp = hs.Outputs1.Output_TOL;
                    opp.LiqInjectTemp = hs.Outputs1.Output_TJ;
                    opp.LiqInjectPress = hs.Outputs1.Output_PJ;

                }
                else
                {
                    // A successful call without a first-set type still counts as an error and gets
                    // its own fixed negative code.
                    opp.ErrorNr = -999948;
                }
            }

            return opp;
        }

        /// <summary>
        /// Returns the token for the calculation standard, or an empty list when a fatal error is
        /// stored. IP units always select FHS_NormUS. Otherwise any op mode other than
        /// HSCS_Standard selects HSOS_NormECO, and the standard op mode selects FHS_NormSI407 for
        /// R407C and FHS_NormSI for every other refrigerant.
        /// </summary>
        public override List<string> GetNormen()
        {
            List<string> normen = new List<string>();
            if (Output.FatalErrorNr == 0)
            {
                if (!Input.Flags_IPUnits)
                {
                    if (Input.OpMode == enOpMode.HSCS_Standard)
                    {
                        if (Input.Refrigerant == enRef.R407C)
                        {
                            normen.Add(DataBase.Token("FHS_NormSI407", Options.Lang));
                        }
                        else
                        {
                            normen.Add(DataBase.Token("FHS_NormSI", Options.Lang));
                        }
                    }
                    else
                    {
                        normen.Add(DataBase.Token("HSOS_NormECO", Options.Lang));
                    }
                }
                else
                {
                    normen.Add(DataBase.Token("FHS_NormUS", Options.Lang));
                }
            }
            return normen;
        }
        /// <summary>
        /// Rebuilds both preset lists from new instances, so repeated calls do not add up. The
        /// order of the fill calls is the order of the entries.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();

            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            // The evaporating and condensing temperature presets are left out in the capacity tab
            // view and in PAR or EER mode.
            if (Input.CurrTabView != enTabView.Capacity && !Input.ModePAR && !Input.ModeEER)
            {
                GetPresetList_Fill("TEMP0");
                GetPresetList_Fill("TEMPC");
            }
            GetPresetList_Fill("TEMPL");
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("OPMODE");
            GetPresetList_Fill("PWRSUPL");
            if (Options.UserGroup == enUserGroup.BIM)
            {
                GetPresetList_Fill("CR");
            }
            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("ADDCOOL");
            if (Input.ModeACC)
            {
                GetPresetList_Fill("ACC");
            }
        }
        /// <summary>
        /// Rebuilds the result matrix from scratch: head, rows in a fixed order, then logo and
        /// overview. Several rows depend on Input and Options, and the additional-cooling rows
        /// depend on the results already stored in Output.CalcResList.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();

            GetResultMatrix_Head();
            GetResultMatrix_Row("GLOB_KLeis");
            GetResultMatrix_Row("GLOB_KLeisN");
            GetResultMatrix_Row("GLOB_VdpfL");
            if (Input.ModePAR) GetResultMatrix_Row("PAR_outPct");
            GetResultMatrix_Row("GLOB_LAufn");
            GetResultMatrix_Row("GLOB_Strom");
            // The cosPhi row is shown only to BIM users and only when FCType is ohne.
            if (Options.UserGroup == enUserGroup.BIM
                && Input.FCType == enFCType.ohne)
            {
                GetResultMatrix_Row("GLOB_cosPhi");
            }
            GetResultMatrix_Row("GLOB_SpannBer");
            // Exactly one of the two condenser capacity rows appears, chosen by
            // Options.CalcWithHeatLoss.
            if (Options.CalcWithHeatLoss)
            {
                GetResultMatrix_Row("GLOB_QH2");
            }
            else
            {
                GetResultMatrix_Row("GLOB_QC2");
            }
            GetResultMatrix_Row("GLOB_LZ");
            GetResultMatrix_Row("GLOB_LZN");
            GetResultMatrix_Row("GLOB_MassN");
            GetResultMatrix_Row("GLOB_MassH");
            if (Input.FCType != enFCType.ohne)
            {
                GetResultMatrix_Row("FLH_LAufnMin");
                GetResultMatrix_Row("FLH_LAufnMax");
            }
            GetResultMatrix_Row("GLOB_Betr");
            // The standard op mode shows a single liquid temperature row; any other op mode shows
            // the subcooled liquid temperature plus four ECO and subcooler rows.
            if (Input.OpMode == enOpMode.HSCS_Standard)
            {
                GetResultMatrix_Row("HSOS_TL");
            }
            else
            {
                GetResultMatrix_Row("HSOS_TLsc");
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
            // Scans all stored results and stops at the first one with CapacityAddc above 0.
            // Example: results with 0 and 2.5 set anyaddcool to true; an empty result list leaves
            // it false.
            bool anyaddcool = false;
            foreach (OpPointResult opp in Output.CalcResList)
            {
                if (opp.CapacityAddc > 0)
                {
                    anyaddcool = true;
                    break;
                }
            }
            if (anyaddcool)
            {
                // Liquid injection gets capacity, pressure and temperature rows; every other
                // cooling method gets the temperature and oil rows.
                if (Input.CoolingMethod != enAdditionalCooling.LiquidInjection)
                {
                    GetResultMatrix_Row("HSOS_ZKTemp");
                    GetResultMatrix_Row("GLOB_OlkL");
                }
                else
                {
                    GetResultMatrix_Row("HSOS_ZKLeist");
                    GetResultMatrix_Row("HSOS_FEDruck");
                    GetResultMatrix_Row("HSOS_FETemp");
                }
            }
            GetResultMatrix_Row("GLOB_HGTemp");
            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }

        /// <summary>
        /// Decides which power control options are offered. The conditions for None and bypass are
        /// exact opposites, so exactly one of the two is visible: bypass only outside PAR mode,
        /// without capacity preselection and for type HSK95103-320. FIInternal and CRStepless share
        /// a condition, but CRStepless is offered only to BIM users; any other type and non-BIM
        /// CRStepless return false.
        /// </summary>
        public override bool IsPowerControlTypeVisible(enPowCtrlType pctype)
        {
            if (pctype == enPowCtrlType.None)
            {
                return (Input.ModePAR
                    || Input.Flags_PreselCapa
                    || Input.ComprType != "HSK95103-320");
            }
            else if (pctype == enPowCtrlType.FIInternal)
            {
                return (!Input.ModePAR
                    && Input.ComprType != "HSN95103-280");
            }
            else if (pctype == enPowCtrlType.bypass)
            {
                return (!Input.ModePAR
                    && !Input.Flags_PreselCapa
                    && Input.ComprType == "HSK95103-320");
            }
            else if (pctype == enPowCtrlType.CRStepless
                && Options.UserGroup == enUserGroup.BIM)
            {
                return (!Input.ModePAR
                    && Input.ComprType != "HSN95103-280");
            }
            return false;
        }

        /// <summary>
        /// In HSCS_ECO an enabled stepless slider from the base class is locked at 100 and labelled
        /// "Auto". A slider the base class already disabled is returned unchanged.
        /// </summary>
        public override EditResult GetCRSteplessSlider()
        {
            EditResult res = base.GetCRSteplessSlider();
            if (res.Enabled && Input.OpMode == enOpMode.HSCS_ECO)
            {
                res.Enabled = false;
                res.Max = 100;
                res.Value = 100;
                res.Text = "Auto";
            }
            return res;
        }

        /// <summary>
        /// GetSeriesList_Fill advances i by reference. j records i right after Auto, so the
        /// fallback is the Auto entry; if i is still negative at that point, j takes i after HSK
        /// instead. HSK and HSN are offered only in PAR mode or without capacity preselection. When
        /// no current item was found, the fallback is selected and the auto-change warning is set.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            GetSeriesListResult res = new GetSeriesListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            GetSeriesList_Fill(res, enSeries.Auto, ref i);
            j = i;
            if (Input.ModePAR || !Input.Flags_PreselCapa)
            {
                GetSeriesList_Fill(res, enSeries.HS_HSK, ref i);
                if (j < 0)
                {
                    j = i;
                }
                GetSeriesList_Fill(res, enSeries.HS_HSN, ref i);
            }
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }
        /// <summary>
        /// j captures the index right after R404A, so the fallback is R404A, which matches the
        /// InitInputData default. The fallback is taken when the current refrigerant was not found,
        /// or always when reset is true, and in both cases the auto-change warning is set.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult res = new GetRefrigerantsListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            GetRefrigerantsList_Fill(res, enRef.R134a, ref i);
            GetRefrigerantsList_Fill(res, enRef.R290, ref i);
            GetRefrigerantsList_Fill(res, enRef.R404A, ref i);
            j = i;
            GetRefrigerantsList_Fill(res, enRef.R407A, ref i);
            GetRefrigerantsList_Fill(res, enRef.R407C, ref i);
            GetRefrigerantsList_Fill(res, enRef.R449A, ref i);
            GetRefrigerantsList_Fill(res, enRef.R448A, ref i);
            GetRefrigerantsList_Fill(res, enRef.R450A, ref i);
            GetRefrigerantsList_Fill(res, enRef.R513A, ref i);
            GetRefrigerantsList_Fill(res, enRef.R22, ref i);
            if (reset || res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }
        /// <summary>
        /// Treats two type names as similar when a four-character slice matches: from index 4 for
        /// R407A, from index 3 otherwise. Example: HSK8591-180 and HSN8591-160 share "8591" at
        /// index 3, and "591-" at index 4 under R407A. Null or empty names give false, and a name
        /// too short for Substring throws inside the try, so the result stays false.
        /// </summary>
        public override bool IsSameOrSimilarType(string type1, string type2)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(type1) && !string.IsNullOrEmpty(type2))
            {
                try
                {
                    if (Input.Refrigerant == enRef.R407A)
                    {
                        if (type1.Substring(4, 4) == type2.Substring(4, 4))
                        {
                            result = true;
                        }
                    }
                    else if (type1.Substring(3, 4) == type2.Substring(3, 4))
                    {
                        result = true;
                    }
                }
                catch { }
            }
            return result;
        }
        /// <summary>
        /// Returns the index of the exact type, or of the nearest type in the other series.
        /// Example: HSK8591-180 is missing, so it becomes HSN8591-180, and the first entry starting
        /// with "HSN8591" is returned. Any type not starting with HSK has HSN replaced by HSK. The
        /// result is -1 for an empty list, an empty type or no match.
        /// </summary>
        public override int FindSameOrSimilarType(List<GetComprListResult.comprdata> avtypes, string type)
        {
            int i = -1;
            if (avtypes.Count > 0 && !string.IsNullOrEmpty(type))
            {
                i = avtypes.FindIndex(typ => typ.type == type);
                if (i < 0)
                {
                    if (type.StartsWith("HSK"))
                    {
                        type = type.Replace("HSK", "HSN");
                    }
                    else
                    {
                        type = type.Replace("HSN", "HSK");
                    }
                    string[] parts = type.Split("-".ToCharArray());
                    i = avtypes.FindIndex(typ => typ.type.StartsWith(parts[0]));
                }
            }
            return i;
        }

        /// <summary>
        /// Picks series "K" or "N" from evaporating and condensing temperature. In PAR or EER mode
        /// these come from the first SelPerOpPoints entry, so that list must not be empty there.
        /// </summary>
        protected override string GetComprList_AutoSeries()
        {
            double T0 = Input.Temp0;
            double TC = Input.TempCond;
            if (Input.ModePAR || Input.ModeEER)
            {
                T0 = Input.SelPerOpPoints[0].Temp0;
                TC = Input.SelPerOpPoints[0].TempCA;
            }

            // Refrigerants not checked below always get "K". Example in SI for R134a: T0 = -15
            // with TC = 40 gives "N" through the second condition, while T0 = -5 with TC = 40
            // stays "K".
            string serie = "K";
            if (Input.Refrigerant == enRef.R134a)
            {
                // Any unit system other than SI uses the second set of thresholds.
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    if (T0 < -20 || (TC >= 30 && TC <= 55 && T0 < -10))
                    {
                        serie = "N";
                    }
                }
                else
                {
                    if (T0 < 0 || (TC >= 90 && TC <= 130 && T0 < 15))
                    {
                        serie = "N";
                    }
                }
            }
            if (Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R407A)
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    if (T0 < -20 || (TC >= 25 && TC <= 55 && T0 < -15))
                    {
                        serie = "N";
                    }
                }
                else
                {
                    if (T0 < -5 || (TC >= 75 && TC <= 130 && T0 < 5))
                    {
                        serie = "N";
                    }
                }
            }
            // R407A passes through both this block and the R404A/R407A block above. Both can only
            // switch to "N", so a condition met in either block gives "N".
            if (Input.Refrigerant == enRef.R407A)
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    if (T0 < -20 || (TC >= 30 && TC <= 50 && T0 < -10))
                    {
                        serie = "N";
                    }
                }
                else
                {
                    if (T0 < -5 || (TC >= 90 && TC <= 122 && T0 < 15))
                    {
                        serie = "N";
                    }
                }
            }

            return serie;
        }
        /// <summary>
        /// Builds the product query for the compressor list. The series pattern is HS plus K or N
        /// when a series is chosen, or SqlDataBase.Joker1 for Auto. The refrigerant expression from
        /// Ref must match 'X', and rows are ordered by comprid.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string addwhere = GetSql_EditionNotEdition();
            string serieswhere = "";
            string joker = SqlDataBase.Joker1;
            if (Input.Series == enSeries.HS_HSK)
            {
                joker = "K";
            }
            if (Input.Series == enSeries.HS_HSN)
            {
                joker = "N";
            }
            serieswhere = " and series like 'HS" + joker + "' ";

            // Old types: InclOldTypes drops the filter entirely; otherwise R290 allows only rows
            // with old null, and every other refrigerant also allows old '3'.
            string oldtwhere = " and (old is null) ";
            if (Input.InclOldTypes)
            {
                oldtwhere = "";
            }
            else
            {
                if (Input.Refrigerant == enRef.R290)
                {
                    oldtwhere = " and (old is null) ";
                }
                else
                {
                    oldtwhere = " and (old is null or old like '3') ";
                }
            }
            return " select * from product " +
                " where modul like '" + Input.ModulID.ToString() + "' " +
                " and " + Ref(Input.Refrigerant, false) + " like 'X' " + serieswhere + oldtwhere + addwhere +
                " and software like '1' " +
                " order by comprid ";
        }

        /// <summary>
        /// HSK8591-180 counts as the default compressor in every series; HSN8591-160 counts only
        /// while the HSN series is selected.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "HSK8591-180"
                || (Input.Series == enSeries.HS_HSN && type == "HSN8591-160"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For every compressor after the first in a circle, removes available types whose series
        /// differs from the series of the compressor that GetSelPerCompr returns for index 0 of
        /// that circle.
        /// </summary>
        protected override void GetCircleComprList_Filter(GetCircleComprListResult result, int circleno, int comprno)
        {
            if (comprno > 1)
            {
                var prevcompr = Input.GetSelPerCompr(0, circleno);
                enSeries prevserie = GetComprData(prevcompr.Ctype).Series;
                var avtypes = result.GetAvailTypes(circleno, 1);
                // i is advanced only when nothing is removed, because RemoveAt shifts the next
                // element into position i.
                for (int i = 0; i < avtypes.Count; )
                {
                    if (avtypes[i].serie != prevserie)
                    {
                        avtypes.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the three-letter series prefix to its enum; any other string gives Auto.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            enSeries res = enSeries.Auto;
            switch (sr)
            {
                case "HSK":
                    res = enSeries.HS_HSK;
                    break;
                case "HSN":
                    res = enSeries.HS_HSN;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns the tech-data value formatted with one decimal and " kW", for example 12.345
        /// gives "12.3 kW". Only a return code of exactly 0 counts as success; any other code,
        /// including the fixed code used for exceptions, returns an empty string.
        /// </summary>
        protected override string GetTechData_PMAX(string compr)
        {
            int ret = 0;
            string res = "";
            var hs = new HS_TechData(Input, Options, compr);
            try
            {
                ret = hs.Invoke();
            }
            catch (Exception)
            {
                ret = -999856;
            }
            if (ret == 0)
            {
                res += hs.Output.o_PC.ToString("0.0") + " kW";
            }
            return res;
        }

        /// <summary>
        /// The 60 Hz UL option is offered for every power control type except FIInternal.
        /// </summary>
        public override bool GetPowerFreqList_60HzUL()
        {
            return !(Input.PowerCtrlType == enPowCtrlType.FIInternal);
        }

        /// <summary>
        /// DefaultCooling is the fallback entry when the current cooling method was not found.
        /// </summary>
        public override GetCoolingMethodListResult GetCoolingMethodList()
        {
            GetCoolingMethodListResult res = new GetCoolingMethodListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            GetCoolingMethodList_Fill(res, enAdditionalCooling.DefaultCooling, ref i);
            j = i;
            GetCoolingMethodList_Fill(res, enAdditionalCooling.LiquidInjection, ref i);
            GetCoolingMethodList_Fill(res, enAdditionalCooling.ExternalCooling, ref i);
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// Standard is the fallback entry when the current subcooling method was not found.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            GetSubcMethodListResult res = new GetSubcMethodListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            GetSubcMethodList_Fill(res, enSubcMethod.Standard, ref i);
            j = i;
            GetSubcMethodList_Fill(res, enSubcMethod.externalSC, ref i);
            GetSubcMethodList_Fill(res, enSubcMethod.Subcool, ref i);
            GetSubcMethodList_Fill(res, enSubcMethod.ECO, ref i);

            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// The list is visible only to BIM users. 100 is always offered and is the fallback; 75 and
        /// 50 are added only for BIM users without capacity preselection and outside PAR mode.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            GetCapacityRegulationListResult res = new GetCapacityRegulationListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;
            res.Visible = (Options.UserGroup == enUserGroup.BIM);

            GetCapacityRegulationList_Fill(res, 100, ref i);
            j = i;
            if (!Input.Flags_PreselCapa && !Input.ModePAR
                && Options.UserGroup == enUserGroup.BIM)
            {
                GetCapacityRegulationList_Fill(res, 75, ref i);
                GetCapacityRegulationList_Fill(res, 50, ref i);
            }
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// The default capacity rises in PAR mode: 350 instead of 100 in SI, and 1500 instead of
        /// 500 in IP.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (Input.ModePAR) return 350;
            return 100;
        }
        public override double GetCapacityEdit_CapaIP()
        {
            if (Input.ModePAR) return 1500;
            return 500;
        }

        /// <summary>
        /// Allows -200 to 200. GetEdit_CheckMinMax can change reset by reference. On reset
        /// GetEdit_Fill gets -10 and 20, the first matching the InitInputData default; otherwise
        /// the current Temp0 is kept. The final value is written back to Input.Temp0, so Input
        /// always holds what the edit shows.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult res = new EditResult();
            res.Min = -200;
            res.Max = 200;
            GetEdit_CheckMinMax(res, ref reset, Input.Temp0);
            if (reset)
            {
                GetEdit_Fill(res, -10, 20);
            }
            else
            {
                res.Value = Input.Temp0;
            }
            res.Text = Dbl2Str(res.Value);
            res.Unit = Units(enUnits.temperature);
            Input.Temp0 = res.Value;
            return res;
        }
        /// <summary>
        /// Works like GetTemp0Edit, with 45 and 120 for GetEdit_Fill, 45 matching the InitInputData
        /// default, and writes the result back to Input.TempCond.
        /// </summary>
        public override EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult res = new EditResult();
            res.Min = -200;
            res.Max = 200;
            GetEdit_CheckMinMax(res, ref reset, Input.TempCond);
            if (reset)
            {
                GetEdit_Fill(res, 45, 120);
            }
            else
            {
                res.Value = Input.TempCond;
            }
            res.Text = Dbl2Str(res.Value);
            res.Unit = Units(enUnits.temperature);
            Input.TempCond = res.Value;
            return res;
        }

        /// <summary>
        /// Relative liquid temperature default: 2 in PAR mode and 0 otherwise for SI; the IP
        /// variant below gives 5 in PAR mode and 15 otherwise.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            if (Input.ModePAR) return 2;
            return 0;
        }
        public override double GetTempLiquidEdit_relIP()
        {
            if (Input.ModePAR) return 5;
            return 15;
        }

        /// <summary>
        /// j moves to the SuctionTemp index for every refrigerant except R410A, so the fallback is
        /// SuctionTemp in general and SuctionSuperheat only for R410A.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult res = new GetSucTempModeListResult();
            int i = -1;
            int j = -1;

            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            GetSucTempModeList_Fill(res, enSucTempMode.SuctionSuperheat, ref i);
            j = i;
            GetSucTempModeList_Fill(res, enSucTempMode.SuctionTemp, ref i);

            if (Input.Refrigerant != enRef.R410A)
            {
                j = i;
            }

            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = j;
                res.WarningAutoChange = true;
            }
            return res;
        }

        /// <summary>
        /// Default maximum discharge gas temperature: 80 in SI, 175 in IP.
        /// </summary>
        protected override double GetMaxDischargeGasTempEdit_DefSI()
        {
            return 80;
        }
        protected override double GetMaxDischargeGasTempEdit_DefIP()
        {
            return 175;
        }

        /// <summary>
        /// Maps the numeric op mode returned by the design calculation: 1 is standard, 2 and 3 are
        /// both ECO, 4 is supercooling, and any other number is undefined.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            enOpMode res = enOpMode.undefined;
            switch (i)
            {
                case 1:
                    res = enOpMode.HSCS_Standard;
                    break;
                case 2:
                    res = enOpMode.HSCS_ECO;
                    break;
                case 3:
                    res = enOpMode.HSCS_ECO;
                    break;
                case 4:
                    res = enOpMode.Supercooling;
                    break;
                default:
                    res = enOpMode.undefined;
                    break;
            }
            return res;
        }

        public override GetDocResult GetDoc(string typ)
        {
            return base.GetDoc(typ);
        }

        /// <summary>
        /// Starts from HSK, switches to HSN for names beginning with HSN, and lets a non-empty
        /// LimitClass from the compressor data override both. A null or empty name keeps HSK
        /// without any data lookup.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string res = "";
            res = "HSK";
            if (!string.IsNullOrEmpty(compr))
            {
                if (!string.IsNullOrEmpty(compr) && compr.Substring(0, 3) == "HSN")
                {
                    res = "HSN";
                }
                ComprDataResult comprdata = GetComprData(compr);
                if (!string.IsNullOrEmpty(comprdata.LimitClass))
                {
                    res = comprdata.LimitClass.ToString();
                }
            }
            return res;
        }
        /// <summary>
        /// Any op mode other than HSCS_Standard gives ECO. In the standard mode, types beginning
        /// with HSK95 give STDFU when FCType is mit_Bypass, and every other case gives STD.
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            string res = "";
            if (Input.OpMode == enOpMode.HSCS_Standard)
            {
                if (compr.StartsWith("HSK95") && Input.FCType == enFCType.mit_Bypass)
                {
                    res = "STDFU";
                }
                else
                {
                    res = "STD";
                }
            }
            else
            {
                res = "ECO";
            }
            return res;
        }
        /// <summary>
        /// Chooses the schema drawing file and its point positions. The base file follows the
        /// subcooling method, and seven points are always added. Cooling method and op mode may
        /// then replace the file name and add more points. The oil-cooler files for DefaultCooling
        /// depend on the first stored result having CapacityAddc above 0, so they need a
        /// calculation to have run first.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult res = new SchemaDrawingDataResult();
            res.FileName = "schema_hs_stnd";
            if (Input.SubcMethod == enSubcMethod.externalSC)
            {
                res.FileName = "schema_hs_extwt";
            }
            if (Input.SubcMethod == enSubcMethod.ECO)
            {
                res.FileName = "schema_hs_intwt";
            }
            res.AddPoint(enSchemaPoint.pSauggas, "", 2, 216);
            res.AddPoint(enSchemaPoint.pHeissgas, "", 352, 144);
            res.AddPoint(enSchemaPoint.pLiquid, "", 352, 80);
            res.AddPoint(enSchemaPoint.pLiqFromCond, "", 115, 64);
            res.AddPoint(enSchemaPoint.pECOSaugLin, "", 140, 210);
            res.AddPoint(enSchemaPoint.pSauggasECO, "", 250, 216);
            res.AddPoint(enSchemaPoint.pECOin, "", 352, 197);

            // In ECO op mode the file no longer depends on the subcooling method. Example: ECO
            // with ExternalCooling gives schema_hs_eco_oilc, and ECO with LiquidInjection gives
            // schema_hs_eco_li.
            if (Input.OpMode == enOpMode.HSCS_ECO)
            {
                res.AddPoint(enSchemaPoint.pECOSaugLin, "", 135, 205);
                if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling)
                {
                    if (Output != null && Output.CalcResList.Count > 0 && Output.CalcResList[0].CapacityAddc > 0)
                    {
                        res.FileName = "schema_hs_eco_oilc";
                        res.AddPoint(enSchemaPoint.pECOinECO, "", 190, 110);
                        res.AddPoint(enSchemaPoint.pOilInj, "", 290, 80);
                    }
                    else
                    {
                        res.FileName = "schema_hs_eco";
                        res.AddPoint(enSchemaPoint.pECOinECO, "", 190, 110);
                    }
                }
                if (Input.CoolingMethod == enAdditionalCooling.ExternalCooling)
                {
                    res.FileName = "schema_hs_eco_oilc";
                    res.AddPoint(enSchemaPoint.pECOinECO, "", 190, 110);
                    res.AddPoint(enSchemaPoint.pOilInj, "", 290, 80);
                }
                if (Input.CoolingMethod == enAdditionalCooling.LiquidInjection)
                {
                    res.FileName = "schema_hs_eco_li";
                    res.AddPoint(enSchemaPoint.pECOinECO, "", 260, 125);
                    res.AddPoint(enSchemaPoint.pLiqInj, "", 140, 100);
                }
            }
            else
            {
                // In the other op modes the file combines the subcooling prefix with the cooling
                // suffix. Example: standard mode with SubcMethod ECO and LiquidInjection gives
                // schema_hs_intwt_li.
                res.AddPoint(enSchemaPoint.pEcoSucc, "", 2, 128);
                if (Input.CoolingMethod == enAdditionalCooling.DefaultCooling
                    && Output != null && Output.CalcResList.Count > 0 && Output.CalcResList[0].CapacityAddc > 0)
                {
                    res.FileName = "schema_hs_stnd_oilc";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                    {
                        res.FileName = "schema_hs_extwt_oilc";
                    }
                    if (Input.SubcMethod == enSubcMethod.ECO)
                    {
                        res.FileName = "schema_hs_intwt_oilc";
                    }
                    res.AddPoint(enSchemaPoint.pOilInj, "", 290, 80);
                }

                if (Input.CoolingMethod == enAdditionalCooling.ExternalCooling)
                {
                    res.FileName = "schema_hs_stnd_oilc";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                    {
                        res.FileName = "schema_hs_extwt_oilc";
                    }
                    if (Input.SubcMethod == enSubcMethod.ECO)
                    {
                        res.FileName = "schema_hs_intwt_oilc";
                    }
                    res.AddPoint(enSchemaPoint.pOilInj, "", 290, 80);
                }
                if (Input.CoolingMethod == enAdditionalCooling.LiquidInjection)
                {
                    res.FileName = "schema_hs_stnd_li";
                    if (Input.SubcMethod == enSubcMethod.externalSC)
                    {
                        res.FileName = "schema_hs_extwt_li";
                    }
                    if (Input.SubcMethod == enSubcMethod.ECO)
                    {
                        res.FileName = "schema_hs_intwt_li";
                    }
                    res.AddPoint(enSchemaPoint.pLiqInj, "", 270, 115);
                }
            }
            return res;
        }

        public override UILogicBase GetUILogic()
        {
            // Each call returns a new UILogicHS bound to this calculation.
            return new UILogicHS(this);
        }

        /// <summary>
        /// Resets the capacity table to its default range and the fixed list of result keys when no
        /// range is stored, when the stored range belongs to another unit system, or when either
        /// condensing temperature list is missing or empty. Otherwise the existing range and result
        /// selection are kept.
        /// </summary>
        public override void GetCapTabRange()
        {
            if (Input.CapTab_UnitSystem == ""
                || Input.CapTab_UnitSystem != Options.UnitSystem.ToString()
                || Input.CapTab_TempCond == null
                || Input.CapTab_TempCond.Count == 0
                || Input.CapTab_TempCond_List == null
                || Input.CapTab_TempCond_List.Count == 0)
            {
                GetCapTabRange_Default();
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("I");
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
        /// Returns the three accessory kinds keyed by enum name with localized display text. As a
        /// side effect, any Acc_Kind other than sound or iq is set to drive, so Input always holds
        /// a kind from the returned list.
        /// </summary>
        public override Dictionary<string, string> GetAccKindList()
        {
            Dictionary<string, string> accl = new Dictionary<string, string>();
            accl.Add(enAccKind.drive.ToString(), Converter.AccKindToken(enAccKind.drive, Options.Lang));
            accl.Add(enAccKind.sound.ToString(), Converter.AccKindToken(enAccKind.sound, Options.Lang));
            accl.Add(enAccKind.iq.ToString(), Converter.AccKindToken(enAccKind.iq, Options.Lang));
            if (Input.Acc_Kind != enAccKind.sound && Input.Acc_Kind != enAccKind.iq)
            {
                Input.Acc_Kind = enAccKind.drive;
            }
            return accl;
        }

        /// <summary>
        /// The IQ icon appears only without capacity preselection, with a compressor type chosen,
        /// outside PAR mode, and when either ShowIQModul is true or internal frequency control is
        /// selected.
        /// </summary>
        public override bool ShowIQIcon()
        {
            if (!Input.Flags_PreselCapa)
            {
                if (!string.IsNullOrEmpty(Input.ComprType))
                {
                    if (!Input.ModePAR)
                    {
                        if (ShowIQModul()
                            || Input.PowerCtrlType == enPowCtrlType.FIInternal)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Optional accessories are visible only with internal frequency control; every other kind
        /// follows the base class rule.
        /// </summary>
        public override bool IsAccModulVisible(enAccKind acckind)
        {
            bool res = false;
            if (acckind == enAccKind.Optional)
            {
                res = (Input.PowerCtrlType == enPowCtrlType.FIInternal);
            }
            else
            {
                res = base.IsAccModulVisible(acckind);
            }
            return res;
        }

        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }
        /// <summary>
        /// Hides the base static method with new and selects the template by mode: PAR mode
        /// delegates to CalculationCS, every other case to CalculationHHK. The instance override
        /// above passes the current Input to it.
        /// </summary>
        public static new string GetPdfFilenameTemplate(CalculationInput input)
        {
            string res = "";
            if (input.ModePAR)
            {
                res = CalculationCS.GetPdfFilenameTemplate(input);
            }
            else
            {
                res = CalculationHHK.GetPdfFilenameTemplate(input);
            }
            return res;
        }
    }
}

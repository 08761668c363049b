/*
 * Provides the LH module's calculation logic on top of CalculationBase. It seeds the shared Input
 * with start values, reacts to Input change events, and supplies the option lists, edit fields,
 * SQL text and drawing data that the surrounding UI asks for. CalculateSingle runs one LH_Design,
 * turns each returned data row into an OpPointResult in Output.CalcResList and builds the result
 * matrix. CalculateSEPR walks thirteen labelled points from A to E-, runs designs per point, keeps
 * the best plus/minus pair per letter, and hands seven capacity/power pairs to
 * WBSEPR_SEPRCoefficient for the seasonal figures. Input, Output and Options are shared by many
 * members, and both calculations change Input while they run, so the order of those changes and
 * the restores matters.
 */
#define USE_NEW_SLLIB

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BelraNex;



namespace Tordalio
{
    /// <summary>
    /// Overrides of CalculationBase for the LH, LHZ, LHV, LHL, LHP and LHQ series; the overrides
    /// branch on the series, refrigerant and mode flags held in Input.
    /// </summary>
    public class CalculationLH:
        CalculationBase
    {

        /// <summary>
        /// Sets the LH start values after the base defaults; because base.InitInputData runs first,
        /// these assignments win over any value the base sets for the same properties.
        /// </summary>
        protected override void InitInputData()
        {
            //Basisklasse
            base.InitInputData();


            //Ausgangswerte setzen
            Input.ModulID = enModulID.LH;
            // R134a and LH_LH are also the entries that GetRefrigerantsList and GetSeriesList fall
            // back to.
            Input.Refrigerant = enRef.R134a;
            Input.Series = enSeries.LH_LH;
            Input.Flags_PreselCapa = true;
            // Capacity 9.0 equals the SI default returned by GetCapacityEdit_CapaSI.
            Input.Capacity = 9.0;
            Input.Temp0 = -10.0;
            Input.TempCond = 45.0;
            // GetSchemaDrawing_T7 derives a liquid temperature only while LiqTempMode is
            // LiquidSubcooling, the start mode set here.
            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            Input.TempLiquid = 0.0;
            Input.SucTempMode = enSucTempMode.SuctionTemp;
            Input.TempSuction = 20.0;
            // With Standard FCType the capacity regulation list is visible and the result matrix
            // uses its fixed-speed rows; any other FC type switches both.
            Input.FCType = enFCType.Standard;
        }

        /// <summary>
        /// Subscribes the LH handlers after the base handlers; calling it again would attach each
        /// handler a second time.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            //Basisklasse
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
        /// On a ModeEER change it calls SetNumbOfCompr with (1, 1) and (2, 0) and reapplies
        /// GetCapacityRadio, which forces Flags_PreselCapa to false while EER mode is on.
        /// </summary>
        private void Input_ModeEERChanged(object sender, EventArgs e)
        {
            Input.SetNumbOfCompr(1, 1);
            Input.SetNumbOfCompr(2, 0);
            GetCapacityRadio();
        }

        /// <summary>
        /// Copies each new CapReg value into LimitTrigger_CapReg so the two stay in step.
        /// </summary>
        private void Input_CapRegChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }

        private void Input_ComprKindChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the chosen compressor type, since GetComprList_Sql filters types by series, and
        /// for every series except LH_LHV resets the converter type to Standard with all voltage
        /// and frequency fields at zero.
        /// </summary>
        private void Input_SeriesChanged(object sender, EventArgs e)
        {
            Input.ComprType = "";
            // Only LH_LHV keeps its converter settings; GetOpModeList also gives LH_LHV its own
            // OTC/CR choices.
            if (Input.Series != enSeries.LH_LHV)
            {
                Input.FCType = enFCType.Standard;
                Input.FCMaxVoltage = 0;
                Input.FCMotorFrequence = 0;
                Input.FCPowerFrequence = 0;
                Input.FCVoltage = 0;
            }
        }

        private void Input_OpModeChanged(object sender, EventArgs e)
        {
        }

        private void Input_LiqTempModeChanged(object sender, EventArgs e)
        {
        }

        private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        private void Input_RefrigerantChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A change of the capacity preselection takes the same path as an EER change, so
        /// GetCapacityRadio can undo it while ModeEER is on.
        /// </summary>
        private void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
            Input_ModeEERChanged(sender, e);
        }

        protected override void CreateAccessories()
        {
            base.CreateAccessories();
        }

        /// <summary>
        /// Sets ModulID to LH once the base constructor has run; user may be null and is passed on
        /// unchanged.
        /// </summary>
        public CalculationLH(UserData user = null) :
            base(user)
        {
            Input.ModulID = enModulID.LH;
        }

        #region Properties

        /// <summary>
        /// Always reports LH, independent of the current Input.ModulID.
        /// </summary>
        public override enModulID InheritedModule
        {
            get { return enModulID.LH; }
        }
        #endregion

        /// <summary>
        /// Runs one LH design for the current Input and fills Output. On failure it stores a fatal
        /// error and, for a chosen compressor type, links to neighbouring types; on success it adds
        /// one OpPointResult per returned row with a non-blank type and builds the result matrix.
        /// Output is cleared first, so nothing from an earlier run survives.
        /// </summary>
        public override void CalculateSingle()
        {
            Output.Clear();

            // The user-group flags and the subcooler option are copied from Options into Input
            // before LH_Design reads Input.
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            //Auslegung
            LH_Design d = new LH_Design(Input, Options);
            int r = 0;
            string s = "";
            try
            {
                // Invoke returns a negative number on failure; the message is the localized token
                // Err_<n>, then the design's ErrorText if any, then the code in brackets. For r =
                // -12 and ErrorText "x" it reads the Err_12 text, then ": x", then " [12]".
                r = d.Invoke();
                if (r < 0)
                {
                    s = DataBase.Token("Err_" + (r * -1).ToString(), Options.Lang);
                    if (d.ErrorText != "")
                        s = s + ": " + d.ErrorText;
                    s = s + " [" + (r * -1).ToString() + "]";
                }
            }
            catch (Exception e)
            {
                // Any exception becomes one fixed error code carrying the exception message, so
                // the evaluation below still runs and reports it as fatal.
                r = -999975;
                s = "Internal Error [" + e.Message + "]";
            }

            // The preset list and the usage log are written whether the design failed or not.
            GetPresetList();
            WriteUserHistory(enLoggingEvents.FastCalculation);

            #region ---- Auswertung ----

            if (r < 0)
            {
                Output.FatalErrorNr = r;
                Output.FatalErrorTxt = s;
                // Only when the user chose a type (no capacity preselection) are two one-cell rows
                // built, each linking to a neighbour of the current type in ComprList; a blank
                // cell is added when no neighbour exists, so both rows are always present.
                if (!Input.Flags_PreselCapa)
                {
                    //Typenblatt vorhanden?
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> row;
                    ResultMatrixCell cell;
                    row = new List<ResultMatrixCell>();
                    cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    //next one smaller
                    if (Input.ComprList.Count > 0)
                    {
                        // FindIndex yields -1 when the current type is not in the list; then
                        // curridx + 1 is 0 and the first row links to the list's first entry. With
                        // five types and the current one at index 4, no higher index exists and
                        // the cell stays blank.
                        int curridx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (curridx < Input.ComprList.Count - 1)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_GR";
                            cell.Link = Input.ComprList[curridx + 1];
                        }
                    }
                    row.Add(cell);
                    Output.ResMatrix.Mx.Add(row);
                    //and one bigger
                    row = new List<ResultMatrixCell>();
                    cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        // The second row links to the entry one position lower; at index 0, or
                        // when the type is missing (-1), the cell stays blank.
                        int currIdx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (currIdx > 0)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_KL";
                            cell.Link = Input.ComprList[currIdx - 1];
                        }
                    }
                    row.Add(cell);
                    Output.ResMatrix.Mx.Add(row);
                }
            }
            else
            {
                #region ==============LH==============

                // cnt counts rows that carry a type; only the first of them updates
                // Input.ComprType.
                int cnt = 0;

                foreach (BelraNex.LH_Design_OutputData od in d.Output.o_Data)
                {
                    // Rows whose trimmed type is empty are skipped and produce no result.
                    if (od.o_Typ.Trim() != "")
                    {
                        cnt += 1;

                        OpPointResult r1 = new OpPointResult();
                        // With a frequency converter the step text is the converter frequency in
                        // Hertz; otherwise it is CapReg with a percent sign, e.g. 100 gives
                        // "100%".
                        if (Input.FCType != enFCType.Standard)
                        {
                            r1.CRStep = ResDbl(od.o_FCF, enUnits.Hertz);
                        }
                        else
                        {
                            r1.CRStep = Input.CapReg.ToString() + "%";
                        }
                        r1.CRStepNo = 1;
                        r1.ComprType = od.o_Typ.Trim();
                        r1.OpMode = OpModeFromDLL(od.o_Op, r1.ComprType);
                        r1.FCFrequence = od.o_FCF;
                        r1.FCFrequenceMin = od.o_FCFmin;
                        r1.FCFrequenceMax = od.o_FCFmax;
                        r1.Capacity = od.o_Q;
                        r1.CapacityMin = od.o_Qmin;
                        r1.CapacityMax = od.o_Qmax;
                        r1.CapacityEvap = od.o_QU;
                        r1.PowerConsum = od.o_P;
                        r1.CurrentConsum = od.o_I;
                        r1.MassFlow = od.o_M;
                        r1.TempCond = od.o_TC;
                        r1.TempCondAmb = od.o_DT;
                        r1.TempLiquidSubc = od.o_DTU;
                        r1.PowerConsumFan = od.o_PF;
                        r1.MotorCode = od.o_MC;
                        r1.VoltageRange = od.o_VR;
                        r1.MotorID = od.o_Net;
                        // o_DS 1 maps to part winding and 2 to star-delta; every other value, 0
                        // included, gives the standard winding.
                        switch (od.o_DS)
                        {
                            case 1:
                                r1.MotorDesign = enMotorWindingType.PartWinding50_60Hz;
                                break;
                            case 2:
                                r1.MotorDesign = enMotorWindingType.StarDelta50_60Hz;
                                break;
                            default:
                                r1.MotorDesign = enMotorWindingType.Standard;
                                break;
                        }
                        r1.MotorVoltage = od.o_OV;
                        // ComprTypeMC joins type and motor code with a hyphen, so type T with code
                        // M gives "T-M".
                        r1.ComprTypeMC = r1.ComprType + "-" + r1.MotorCode;
                        r1.ComprTypeInt = Converter.InternalComprName(r1.ComprType, "LH");
                        // The first accepted row's internal name becomes Input.ComprType, so later
                        // type-based requests use the compressor the design picked.
                        if (cnt == 1)
                        {
                            //Verdichter auf Ausgabe setzen
                            this.Input.ComprType = r1.ComprTypeInt;
                        }
                        // Hints come from the design object, not from the row, so every row gets
                        // the same values; Output.Hint2 and Hint3 are overwritten on each pass
                        // with those same values.
                        r1.Hint1 = d.Hint1;
                        Output.Hint2 = r1.Hint2 = d.Hint2;
                        Output.Hint3 = r1.Hint3 = d.Hint3;
                        r1.GetHintTxt(Options.Lang);
                        r1.NormTxt = GetNormen();
                        // The certificate flag is bit 21 (value 2097152) of Hint2.
                        r1.ShowAsercomCert = ((r1.Hint2 & 2097152) != 0);
                        string compr = r1.ComprType;
                        ComprDataResult cdr = new ComprDataResult();
                        cdr = GetComprData(compr);
                        // LastOpMode is overwritten per row, so after the loop it holds the last
                        // row's mode; GetLimitsDrawingData_Opmode reads it when OpMode is
                        // Standard.
                        Input.LastOpMode = r1.OpMode;

                        // A single design counts as operating point 1 of circuit 1, compressor 1,
                        // capacity step 1.
                        r1.OppointNo = 1;
                        r1.CircleNo = 1;
                        r1.ComprNo = 1;
                        r1.CapStepNo = 1;

                        Output.CalcResList.Add(r1);
                    }
                }

                // A successful run clears any non-fatal error state before the matrix is built
                // from CalcResList.
                Output.NonFatalError = false;
                Output.NonFatalErrorTxt.Clear();

                GetResultMatrix();
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Converts one design row into an OpPointResult for the SEPR run, with the same field
        /// mapping as CalculateSingle plus COP, EER and hints taken from the arguments. COP is
        /// capacity over power, and fan power is added only when bit 4096 of hint2 is clear:
        /// Capacity 10, PowerConsum 4 and PowerConsumFan 0.5 give 10 / 4.5 ≈ 2.22 with the bit
        /// clear and 10 / 4 = 2.5 with it set. The cast throws InvalidCastException when dataobj is
        /// of another type.
        /// </summary>
        protected override OpPointResult CalculateSEPR_myres(object dataobj, double powconfan, int hint2, int hint3)
        {
            OpPointResult r1 = new OpPointResult();
            BelraNex.LH_Design_OutputData od = (BelraNex.LH_Design_OutputData)dataobj;
            if (Input.FCType != enFCType.Standard)
            {
                r1.CRStep = ResDbl(od.o_FCF, enUnits.Hertz);
            }
            else
            {
                r1.CRStep = Input.CapReg.ToString() + "%";
            }
            r1.CRStepNo = 1;
            r1.ComprType = od.o_Typ.Trim();
            r1.OpMode = OpModeFromDLL(od.o_Op, r1.ComprType);
            r1.FCFrequence = od.o_FCF;
            r1.FCFrequenceMin = od.o_FCFmin;
            r1.FCFrequenceMax = od.o_FCFmax;
            r1.Capacity = od.o_Q;
            r1.CapacityMin = od.o_Qmin;
            r1.CapacityMax = od.o_Qmax;
            r1.CapacityEvap = od.o_QU;
            r1.PowerConsum = od.o_P;
            r1.CurrentConsum = od.o_I;
            r1.MassFlow = od.o_M;
            r1.TempCond = od.o_TC;
            r1.TempCondAmb = od.o_DT;
            r1.TempLiquidSubc = od.o_DTU;
            r1.MotorCode = od.o_MC;
            r1.VoltageRange = od.o_VR;
            r1.MotorID = od.o_Net;
            switch (od.o_DS)
            {
                case 1:
                    r1.MotorDesign = enMotorWindingType.PartWinding50_60Hz;
                    break;
                case 2:
                    r1.MotorDesign = enMotorWindingType.StarDelta50_60Hz;
                    break;
                default:
                    r1.MotorDesign = enMotorWindingType.Standard;
                    break;
            }
            r1.MotorVoltage = od.o_OV;
            r1.ComprTypeMC = r1.ComprType + "-" + r1.MotorCode;
            r1.ComprTypeInt = Converter.InternalComprName(r1.ComprType, "LH");
            bool ventincluded = ((hint2 & 4096) != 0);
            r1.PowerConsumFan = od.o_PF;
            r1.COP = r1.Capacity / ((ventincluded) ? r1.PowerConsum : r1.PowerConsum + r1.PowerConsumFan);//Bedarf f. SEPR
            r1.Hint2 = hint2;
            r1.Hint3 = hint3;
            // EER carries the same number as COP here.
            r1.EER = r1.COP;
            return r1;
        }

        /// <summary>
        /// Computes the seasonal SEPR result for the chosen compressor type. It runs thirteen
        /// labelled points, A and then B, C, D and E each with a plain, plus and minus label,
        /// designs only A and the plus labels, and adds empty placeholders for the rest. Afterwards
        /// it keeps the best plus/minus pair per letter, passes seven capacity/power pairs to
        /// WBSEPR_SEPRCoefficient and writes the seasonal figures into Output. Temp0, TempAmbient
        /// and CapReg are saved first and restored after the point loop.
        /// </summary>
        public override void CalculateSEPR()
        {
            Output.Clear();

            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // In this run the usage log is written before any design call.
            WriteUserHistory(enLoggingEvents.SEPRCalculation);

            int r = 0;
            string s = "";
            // FatalErrorNr starts at 0 and doubles as the abort flag: once it is negative, the
            // point loop stops at the next label.
            Output.FatalErrorNr = 0;

            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            //vorsortieren
            GetPresetList();

            //--------------- für die BIM-Berechnung
            //Zwischenspeicherung für die Nennpunktstände
            double temp0 = Input.Temp0;
            double tempamb = Input.TempAmbient;
            float capreg = Input.CapReg;
            // Must be read before CapReg is forced to 100 below; 1001 is the "with" choice that
            // GetCapacityRegulationList offers in SEPR mode.
            bool capregisvar = (Input.CapReg == 1001);
            // True for every FCType other than Standard; it selects the frequency search in the
            // second block instead of the capacity-step scan in the first.
            bool wocapctrl = (Input.FCType != enFCType.Standard);
            List<int> listofcapstep = new List<int>();
            //es gibt auch Verdichter ohne Stufen
            string compr = Input.ComprType;
            ComprDataResult cdr = new ComprDataResult();
            // The compressor data of the current type supplies the step list, fan power and
            // converter frequency range used by every point below.
            cdr = GetComprData(compr);
            listofcapstep = Converter.CRList(cdr.CRCount, true);

            // Point A and the fixed-capacity case are designed at 100; the scan below sets CapReg
            // per step and resets it to 100 after each point.
            Input.CapReg = 100;

            //Bestimmen Ventilatorleistungszuschlag für 60Hz
            double powerConsumFan = 0;
            // Fan power comes from the 50 Hz data for f50Hz and f50Hz_60Hz and from the 60 Hz data
            // for any other supply frequency; the value is passed on to CalculateSEPR_myres.
            if (Input.PowerFrequence == enPowerFrequence.f50Hz || Input.PowerFrequence == enPowerFrequence.f50Hz_60Hz)
            {
                powerConsumFan = cdr.PowerConsumFan50Hz;
            }
            else
            {
                powerConsumFan = cdr.PowerConsumFan60Hz;
            }
            
            // fcMin and fcMax bound the frequency bisection in the second block.
            int fcMax = cdr.FCMax;
            int fcMin = cdr.FCMin;

            //-------------- Ende Angebotsberechnung BIM

            int iOrigin = 0;
            int iCapStep = 0;
            string capStep = "";
            // 4 * 3 + 1 = 13 passes: i = 0 is A, and each following group of three is the plain,
            // plus and minus label of B, C, D and E. iOrigin (1 to 5) indexes SelPerOpPoints and
            // the per-point error arrays as iOrigin - 1, so five entries are needed.
            for (int i = 0; i < 4 * 3 + 1; i++)
            {
                // A fatal error at point A stops all later points; labels not reached get no
                // entry.
                if (Output.FatalErrorNr < 0)//Abbruch bei Fehler in Auslegung
                {
                    break;
                }
                switch (i)
                {
                    case 0:
                        iOrigin = 1;
                        iCapStep = 1;
                        capStep = "A";
                        break;
                    case 1:
                        iOrigin = 2;
                        iCapStep = 1;
                        capStep = "B";
                        break;
                    case 2:
                        iOrigin = 2;
                        iCapStep = 2;
                        capStep = "B+";
                        break;
                    case 3:
                        iOrigin = 2;
                        iCapStep = 3;
                        capStep = "B-";
                        break;
                    case 4:
                        iOrigin = 3;
                        iCapStep = 1;
                        capStep = "C";
                        break;
                    case 5:
                        iOrigin = 3;
                        iCapStep = 2;
                        capStep = "C+";
                        break;
                    case 6:
                        iOrigin = 3;
                        iCapStep = 3;
                        capStep = "C-";
                        break;
                    case 7:
                        iOrigin = 4;
                        iCapStep = 1;
                        capStep = "D";
                        break;
                    case 8:
                        iOrigin = 4;
                        iCapStep = 2;
                        capStep = "D+";
                        break;
                    case 9:
                        iOrigin = 4;
                        iCapStep = 3;
                        capStep = "D-";
                        break;
                    case 10:
                        iOrigin = 5;
                        iCapStep = 1;
                        capStep = "E";
                        break;
                    case 11:
                        iOrigin = 5;
                        iCapStep = 2;
                        capStep = "E+";
                        break;
                    case 12:
                        iOrigin = 5;
                        iCapStep = 3;
                        capStep = "E-";
                        break;
                }

                OpPointResult r1 = new OpPointResult();
                OpPointResult r2 = new OpPointResult();

                // Only A and the plus labels run a design; every other label falls to the else
                // branch and adds an empty placeholder.
                if (capStep == "A" || capStep == "B+" || capStep == "C+" || capStep == "D+" || capStep == "E+")
                {
                    //BIM ohne FU versus FU
                    #region ---- 1 Calc (91S_BIM_without_ctrl, 91S_BIM_with_ctrl) ----
                    if (!wocapctrl)
                    {
                        // Each point uses its own evaporating temperature from SelPerOpPoints;
                        // Flags_BIM is forced on for these designs and restored after the scan.
                        Input.Temp0 = Input.SelPerOpPoints[iOrigin - 1].Temp0;
                        bool capabedel = Input.Flags_BIM;
                        Input.Flags_BIM = true;

                        // With a variable capacity step (CapReg 1001 on entry) every entry of the
                        // step list is tried and each adds one result; point A and fixed capacity
                        // use only the first entry.
                        int upcapreg = listofcapstep.Count - 1;
                        if (capStep == "A" || capregisvar == false)
                        {
                            upcapreg = 0;
                        }
                        for (int j = 0; j <= upcapreg; j++)
                        {
                            Input.CapReg = listofcapstep[j];

                            // Point D scans the ambient temperature upward in 0.1 K steps: tc runs
                            // from 0 to 99, so the ambient goes from TempCA up to TempCA + 9.9,
                            // and the scan ends at the first successful design. All other points
                            // try TempCA only.
                            int upTC = 1;
                            if (iOrigin == 4)
                            {
                                //D-Point
                                upTC = 100; //[91 Dpoint_scanning = 100]
                            }
                            for (double tc = 0; tc < upTC; tc++)
                            {
                                double up_add_tc = tc / 10;
                                //91 Dpoint_increment = 0.1

                                Input.TempAmbient = Input.SelPerOpPoints[iOrigin - 1].TempCA + up_add_tc;

                                LH_Design d = new LH_Design(Input, Options);

                                //Design
                                try
                                {
                                    // When an earlier pass has set a fatal error, no design runs
                                    // and a fixed code with the PAR_noBcalc text is recorded
                                    // instead.
                                    if (Output.FatalErrorNr >= 0)//Abbruch bei Fehler in Auslegung
                                    {
                                        r = d.Invoke();
                                        if (r < 0)
                                        {
                                            // The message is prefixed with the label, e.g. "C+:
                                            // <text> [12]" for code -12.
                                            s = DataBase.Token("Err_" + (r * -1).ToString(), Options.Lang) + ((d.ErrorText != "") ? (": " + d.ErrorText) : "");
                                            s = capStep + ": " + s + " [" + (r * -1).ToString() + "]";
                                        }
                                    }
                                    else
                                    {
                                        r = -999998;
                                        s = capStep + ": " + DataBase.Token("PAR_noBcalc", Options.Lang);
                                    }
                                }
                                catch (Exception e)
                                {
                                    r = -999970;
                                    s = "Internal Error [" + e.Message + "]";
                                }

                                if (r < 0)
                                {
                                    //CapStep 100% => check fatal error for ARI conditions
                                    if (Input.CapReg == 100)
                                    {
                                        // Per-point errors are recorded only at the 100 step, so a
                                        // failure at a lower step does not mark the point; a
                                        // failure at point A also becomes the fatal error that
                                        // ends the run.
                                        Output.FatalErrorNrOpPoint[iOrigin - 1] = r;
                                        Output.FatalErrorTxtOpPoint[iOrigin - 1] = s;
                                    }
                                    if (iOrigin == 1)
                                    {
                                        Output.FatalErrorNr = r;
                                        Output.FatalErrorTxt = s;
                                    }
                                }
                                else
                                {
                                    // A successful design clears any error this point recorded at
                                    // an earlier ambient or step attempt.
                                    Output.FatalErrorNrOpPoint[iOrigin - 1] = 0;
                                    Output.FatalErrorTxtOpPoint[iOrigin - 1] = "";

                                    // Only the first data row of the design is used for SEPR
                                    // points.
                                    BelraNex.LH_Design_OutputData od = d.Output.o_Data[0];

                                    r1 = CalculateSEPR_myres(od, powerConsumFan, d.Output.o_Hint2, d.Output.o_Hint3);
                                    r1.TempAmb = Input.TempAmbient;

                                    // A successful D design writes the ambient it found back into
                                    // SelPerOpPoints[3].TempCA; the restore after the loop covers
                                    // only Input.TempAmbient, so this value stays in Input.
                                    if (iOrigin == 4)
                                    {
                                        //D-Point
                                        //Produkt und Umgebung ermittelt gültige Werte
                                        CalculationInput.selperoppointdata item = new CalculationInput.selperoppointdata();
                                        item = Input.SelPerOpPoints[iOrigin - 1];
                                        item.TempCA = Input.TempAmbient;
                                        Input.SelPerOpPoints[iOrigin - 1] = item;
                                    }

                                    // Hints from all successful designs are OR-combined into
                                    // Output, so a bit set at any point stays set.
                                    Output.Hint3 = Output.Hint3 | d.Output.o_Hint3;
                                    Output.Hint1 = Output.Hint1 | d.Output.o_Hint1;
                                    Output.Hint2 = Output.Hint2 | d.Output.o_Hint2;

                                    // k_PL is the share of point A's capacity required at a plus
                                    // label. Life usage: B+ 0.948, C+ 0.874, D+ 0.8, E+ 1;
                                    // Standard usage: B+ 0.896, C+ 0.748, D+ 0.6, E+ 1. Any other
                                    // UsageType leaves 0, so every capacity above 0 counts as
                                    // enough. Example: Standard usage with A at 10 kW requires
                                    // 7.48 kW at C+.
                                    double k_PL = 0;
                                    if (capStep == "A")
                                    {
                                        r1.CapacityRequ = r1.Capacity;
                                    }
                                    else
                                    {
                                        if (Input.UsageType == enUsageType.Life)
                                        {
                                            if (capStep == "B+")
                                            {
                                                k_PL = 0.948;
                                            }
                                            if (capStep == "C+")
                                            {
                                                k_PL = 0.874;
                                            }
                                            if (capStep == "D+")
                                            {
                                                k_PL = 0.8;
                                            }
                                            if (capStep == "E+")
                                            {
                                                k_PL = 1;
                                            }
                                        }
                                        if (Input.UsageType == enUsageType.Standard)
                                        {
                                            if (capStep == "B+")
                                            {
                                                k_PL = 0.896;
                                            }
                                            if (capStep == "C+")
                                            {
                                                k_PL = 0.748;
                                            }
                                            if (capStep == "D+")
                                            {
                                                k_PL = 0.6;
                                            }
                                            if (capStep == "E+")
                                            {
                                                k_PL = 1;
                                            }
                                        }
                                        // CalcResList[0] is point A: a failed A stops the run
                                        // before any plus label is designed.
                                        r1.CapacityRequ = k_PL * Output.CalcResList[0].Capacity;
                                    }

                                    // A, every E label and any point whose capacity exceeds the
                                    // requirement keep their label; otherwise the result is
                                    // relabelled minus with step number 3. With a requirement of
                                    // 8.96 kW, a capacity of 9.5 stays B+ and 8.0 becomes B-.
                                    if ((capStep == "A") || r1.Capacity > r1.CapacityRequ || capStep.Substring(0, 1) == "E")
                                    {
                                        //Punkt verwenden
                                        r1.OppointNo = iOrigin;
                                        r1.CircleNo = 1;
                                        r1.ComprNo = 1;
                                        r1.CapStepNo = iCapStep;
                                        r1.CapStep = capStep;

                                        Output.CalcResList.Add(r1);
                                        // break leaves only the ambient scan; with variable steps
                                        // the next capacity step still runs and adds its own
                                        // result.
                                        break;
                                    }
                                    else
                                    {
                                        //Punkt zu gross
                                        //-> Leistung muss aber >X% bleiben -> X%
                                        r1.OppointNo = iOrigin;
                                        r1.CircleNo = 1;
                                        r1.ComprNo = 1;
                                        r1.CapStepNo = (iCapStep == 2) ? 3 : iCapStep;
                                        r1.CapStep = capStep.Substring(0, 1) + "-";

                                        Output.CalcResList.Add(r1);
                                        break;
                                    }
                                }
                            }//for TC
                        }//for capreg
                        // CapReg and Flags_BIM are restored after every point, so the next point
                        // starts from 100 and the user's flag.
                        Input.CapReg = 100;
                        Input.Flags_BIM = capabedel;
                    }//wocapctrl
                    #endregion

                    #region ---- 2 Calc (91S_BIM_with_ctrl) ----

                    // Runs only with a frequency converter, so it never runs together with the
                    // first block.
                    if ((Input.FCType != enFCType.Standard) && (capStep == "A" || capStep == "B+" || capStep == "C+" || capStep == "D+" || capStep == "E+"))
                    {

                        Input.Temp0 = Input.SelPerOpPoints[iOrigin - 1].Temp0;
                        Input.TempAmbient = Input.SelPerOpPoints[iOrigin - 1].TempCA;

                        // Bisection over the converter frequency with at most 20 designs; A and E
                        // run once at fcMax. For the others the midpoint uses integer division:
                        // fcMin 30 and fcMax 70 give 50; too little capacity moves the lower bound
                        // to 50 (next try 60), enough capacity moves the upper bound to 50 (next
                        // try 40).
                        int upperFreq = fcMax;
                        int lowerFreq = fcMin;
                        for (int cnt = 0; cnt < 20; cnt++)
                        {
                            int actFrequence = 0;
                            if ((iOrigin == 1) || (iOrigin == 5))
                            {
                                actFrequence = fcMax;
                            }
                            else
                            {
                                actFrequence = lowerFreq + Math.Abs((upperFreq - lowerFreq) / 2);
                            }

                            Input.FCMotorFrequence = actFrequence;

                            LH_Design d = new LH_Design(Input, Options);
                            try
                            {
                                if (Output.FatalErrorNr >= 0)//Abbruch bei Fehler in Auslegung
                                {
                                    r = d.Invoke();
                                    if (r < 0)
                                    {
                                        s = DataBase.Token("Err_" + (r * -1).ToString(), Options.Lang) + ((d.ErrorText != "") ? (": " + d.ErrorText) : "");
                                        s = capStep + ": " + s + " [" + (r * -1).ToString() + "]";
                                    }
                                }
                                else
                                {
                                    r = -999944;
                                    s = capStep + ": " + DataBase.Token("PAR_noBcalc", Options.Lang);
                                }
                            }
                            catch (Exception e)
                            {
                                r = -999969;
                                s = "Internal Error [" + e.Message + "]";
                            }

                            // In this block any failing frequency records the point error and ends
                            // the search; at A it also becomes the fatal error.
                            if (r < 0)
                            {
                                Output.FatalErrorNrOpPoint[iOrigin - 1] = r;
                                Output.FatalErrorTxtOpPoint[iOrigin - 1] = s;

                                if (iOrigin == 1)
                                {
                                    Output.FatalErrorNr = r;
                                    Output.FatalErrorTxt = s;
                                }
                                break;
                            }


                            // A and E take the single fcMax result directly.
                            if ((iOrigin == 1) || (iOrigin == 5))
                            {
                                //1 Design

                                BelraNex.LH_Design_OutputData od = d.Output.o_Data[0];

                                r1 = CalculateSEPR_myres(od, powerConsumFan, d.Output.o_Hint2, d.Output.o_Hint3);
                                r1.TempAmb = Input.TempAmbient;
                                break;
                            }
                            else //"Leistung genau 100%"
                            {
                                //2 Design
                                BelraNex.LH_Design_OutputData od = d.Output.o_Data[0];

                                r2 = CalculateSEPR_myres(od, powerConsumFan, d.Output.o_Hint2, d.Output.o_Hint3);
                                r2.TempAmb = Input.TempAmbient;

                                // Same required shares as the first block, except that E+ needs
                                // 0.5 of A's capacity instead of 1.
                                double k_PL = 0;
                                if (Input.UsageType == enUsageType.Life)
                                {
                                    if (capStep == "B+")
                                    {
                                        k_PL = 0.948;
                                    }
                                    if (capStep == "C+")
                                    {
                                        k_PL = 0.874;
                                    }
                                    if (capStep == "D+")
                                    {
                                        k_PL = 0.8;
                                    }
                                    if (capStep == "E+")
                                    {
                                        k_PL = 0.5;
                                    }
                                }
                                if (Input.UsageType == enUsageType.Standard)
                                {
                                    if (capStep == "B+")
                                    {
                                        k_PL = 0.896;
                                    }
                                    if (capStep == "C+")
                                    {
                                        k_PL = 0.748;
                                    }
                                    if (capStep == "D+")
                                    {
                                        k_PL = 0.6;
                                    }
                                    if (capStep == "E+")
                                    {
                                        k_PL = 0.5;
                                    }
                                }

                                // A result below the requirement is discarded and the search moves
                                // to higher frequencies; a sufficient one is passed together with
                                // r1 to CalculateSEPR_copy before the search moves lower.
                                double requcap = k_PL * Output.CalcResList[0].Capacity;
                                //Wenn Leistung zu klein -> große Menge (Frequenz)
                                if (r2.Capacity < requcap)
                                {
                                    //Punkt zu kleine Leistung
                                    //-> Leistung muss aber >X% bleiben
                                    r2 = new OpPointResult();
                                    lowerFreq = actFrequence;//level von Menge wechseln
                                }
                                else
                                {
                                    //Punkt ist zu groß
                                    //-> Leistung ist <X% -> X%
                                    CalculateSEPR_copy(r2, r1);
                                    upperFreq = actFrequence;//level von Menge wechseln
                                }

                                // Integer bounds at most one hertz apart give no new midpoint, so
                                // the search stops there.
                                if (upperFreq - lowerFreq <= 1)
                                {
                                    break;// Exit For
                                }
                            }//end if (iOrigin == 1) || (iOrigin == 5)
                        }//for 1..20 [2nd Calc Ctrl]
                        // The converter frequency is left at fcMax after each point, not at the
                        // value it had before the run.
                        Input.FCMotorFrequence = fcMax;

                        // r1 is added even if no frequency produced a usable result; it then
                        // carries only the labels set here.
                        r1.OppointNo = iOrigin;
                        r1.CircleNo = 1;
                        r1.ComprNo = 1;
                        r1.CapStepNo = iCapStep;
                        r1.CapStep = capStep;
                        Output.CalcResList.Add(r1);
                    }//wocapctrl && 2nd Calc
                    #endregion
                }
                else
                {
                    //alle anderen Punkte
                    r1.OppointNo = iOrigin;
                    r1.CircleNo = 1;
                    r1.ComprNo = 1;
                    r1.CapStepNo = iCapStep;
                    r1.CapStep = capStep;
                    Output.CalcResList.Add(r1);
                }

            }//for 1..13

            // Restores the three saved inputs; FCMotorFrequence and SelPerOpPoints[3].TempCA keep
            // the values set during the run.
            Input.Temp0 = temp0;
            Input.TempAmbient = tempamb;
            Input.CapReg = capreg;

            // Pair selection and coefficients run only without a fatal error; otherwise Output
            // keeps the error and the result matrix is not rebuilt.
            if (Output.FatalErrorNr >= 0)
            {
                List<int> idxlist_bp = new List<int>();
                List<int> idxlist_bm = new List<int>();
                List<int> idxlist_cp = new List<int>();
                List<int> idxlist_cm = new List<int>();
                List<int> idxlist_dp = new List<int>();
                List<int> idxlist_dm = new List<int>();
                List<int> idxlist_ep = new List<int>();
                List<int> idxlist_em = new List<int>();
                int idx_bp = -1;
                int idx_bm = -1;
                int idx_cp = -1;
                int idx_cm = -1;
                int idx_dp = -1;
                int idx_dm = -1;
                int idx_ep = -1;
                int idx_em = -1;
                double best_ea = 0;
                // Collects the list positions of every B+ and B- result; several appear when the
                // step scan added one result per capacity step.
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "B+")
                    {
                        idxlist_bp.Add(i);
                    }
                    if (Output.CalcResList[i].CapStep == "B-")
                    {
                        idxlist_bm.Add(i);
                    }
                }
                // Only when one side has more than one candidate is each B+/B- pairing scored with
                // CalculateSEPR_SEPR. The highest score above 0 wins, ties keep the first pair
                // found, and if no score exceeds 0 both indexes stay -1 when CalculateSEPR_remove
                // is called.
                if (idxlist_bp.Count > 1 || idxlist_bm.Count > 1)
                {
                    for (int i = 0; i < idxlist_bp.Count; i++)
                    {
                        for (int j = 0; j < idxlist_bm.Count; j++)
                        {
                            double t_ea = CalculateSEPR_SEPR("B+", idxlist_bp[i], "B-", idxlist_bm[j]);
                            if (t_ea > best_ea)
                            {
                                idx_bp = idxlist_bp[i];
                                idx_bm = idxlist_bm[j];
                                best_ea = t_ea;
                            }
                        }
                    }
                    //idx_bm entfernen => die ganze Liste
                    CalculateSEPR_remove(idxlist_bp, idx_bp, idxlist_bm, idx_bm);
                }

                //CP/CM
                idxlist_bp = new List<int>();
                idxlist_bm = new List<int>();
                idx_bp = -1;
                idx_bm = -1;
                best_ea = 0;
                // The C, D and E passes repeat the B pass with their own lists; positions are
                // collected again after the previous CalculateSEPR_remove call.
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "C+")
                    {
                        idxlist_cp.Add(i);
                    }
                    if (Output.CalcResList[i].CapStep == "C-")
                    {
                        idxlist_cm.Add(i);
                    }
                }
                if (idxlist_cp.Count > 1 || idxlist_cm.Count > 1)
                {
                    for (int i = 0; i < idxlist_cp.Count; i++)
                    {
                        for (int j = 0; j < idxlist_cm.Count; j++)
                        {
                            double t_ea = CalculateSEPR_SEPR("C+", idxlist_cp[i], "C-", idxlist_cm[j]);
                            if (t_ea > best_ea)
                            {
                                idx_cp = idxlist_cp[i];
                                idx_cm = idxlist_cm[j];
                                best_ea = t_ea;
                            }
                        }
                    }
                    //idx_cm entfernen => die ganze Liste
                    CalculateSEPR_remove(idxlist_cp, idx_cp, idxlist_cm, idx_cm);
                }

                //DP/DM
                idxlist_bp = new List<int>();
                idxlist_bm = new List<int>();
                idx_bp = -1;
                idx_bm = -1;
                best_ea = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "D+")
                    {
                        idxlist_dp.Add(i);
                    }
                    if (Output.CalcResList[i].CapStep == "D-")
                    {
                        idxlist_dm.Add(i);
                    }
                }
                if (idxlist_dp.Count > 1 || idxlist_dm.Count > 1)
                {
                    for (int i = 0; i < idxlist_dp.Count; i++)
                    {
                        for (int j = 0; j < idxlist_dm.Count; j++)
                        {
                            double t_ea = CalculateSEPR_SEPR("D+", idxlist_dp[i], "D-", idxlist_dm[j]);
                            if (t_ea > best_ea)
                            {
                                idx_dp = idxlist_dp[i];
                                idx_dm = idxlist_dm[j];
                                best_ea = t_ea;
                            }
                        }
                    }
                    //idx_dm entfernen => die ganze Liste
                    CalculateSEPR_remove(idxlist_dp, idx_dp, idxlist_dm, idx_dm);
                }

                //EP/EM
                idxlist_bp = new List<int>();
                idxlist_bm = new List<int>();
                idx_bp = -1;
                idx_bm = -1;
                best_ea = 0;
                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (Output.CalcResList[i].CapStep == "E+")
                    {
                        idxlist_ep.Add(i);
                    }
                    if (Output.CalcResList[i].CapStep == "E-")
                    {
                        idxlist_em.Add(i);
                    }
                }
                if (idxlist_ep.Count > 1 || idxlist_em.Count > 1)
                {
                    for (int i = 0; i < idxlist_ep.Count; i++)
                    {
                        for (int j = 0; j < idxlist_em.Count; j++)
                        {
                            double t_ea = CalculateSEPR_SEPR("E+", idxlist_ep[i], "E-", idxlist_em[j]);
                            if (t_ea > best_ea)
                            {
                                idx_ep = idxlist_ep[i];
                                idx_em = idxlist_em[j];
                                best_ea = t_ea;
                            }
                        }
                    }
                    //idx_em entfernen => die ganze Liste
                    CalculateSEPR_remove(idxlist_ep, idx_ep, idxlist_em, idx_em);
                }

                //----------- COP -----------
                BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[] qpc = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray[7];
                // Builds seven capacity/power pairs for the coefficient library. For each slot the
                // entry at idx is read after first stepping past one entry labelled just B, C, D
                // or E, and fan power is added to PowerConsum unless bit 4096 of that entry's
                // Hint2 is set. A slot whose idx lies beyond the list keeps its default values.
                // With A at 0 and B at 1, slot 0 reads entry 0 and slot 1 reads entry 2.
                int idx = 0;
                bool ventincl = false;
                for (int i = 0; i < qpc.Length; i++)
                {
                    qpc[i] = new BelraNex.WBSEPR_SEPRCoefficient_Input_QPArray();
                    if (Output.CalcResList.Count > idx)
                    {
                        if ((Output.CalcResList[idx].CapStep == "B") || (Output.CalcResList[idx].CapStep == "C") ||
                            (Output.CalcResList[idx].CapStep == "D") || (Output.CalcResList[idx].CapStep == "E"))
                        {
                            idx += 1;
                        }
                        qpc[i].Q0 = Output.CalcResList[idx].Capacity;
                        ventincl = ((Output.CalcResList[idx].Hint2 & 4096) != 0);
                        qpc[i].PE = (ventincl) ? Output.CalcResList[idx].PowerConsum : Output.CalcResList[idx].PowerConsum + Output.CalcResList[idx].PowerConsumFan;
                    }
                    idx += 1;
                }//for
                // The library turns the seven pairs into SEPR coefficients; a negative Invoke
                // result becomes the fatal error.
                WBSEPR_SEPRCoefficient sec = new WBSEPR_SEPRCoefficient(Input, Options, qpc);
                r = 0;
                s = "";
                try
                {
                    r = sec.Invoke();//aus den OpPoints die Koeffizienten für COP berechnen
                    if (r < 0)
                    {
                        s = DataBase.Token("Err_" + (r * -1).ToString(), Options.Lang);
                        s = s + " [" + (r * -1).ToString() + "]";
                    }
                }
                catch (Exception e)
                {
                    r = -999968;
                    s = "Internal Error [" + e.Message + "]";
                }

                //SEPR berechnen
                if (r < 0)
                {
                    Output.FatalErrorNr = r;
                    Output.FatalErrorTxt = s;
                }
                else
                {
                    // Stores the seasonal ratio and the annual consumption with their formatted
                    // texts; the annual cost follows as consumption times 0.12, so 5000 kWh gives
                    // 600.
                    Output.EERCoeff = sec.Output.o_SEPR;
                    Output.EERCoeff_s = ResDbl(Output.EERCoeff);
                    Output.AnnualPowerConsum = sec.Output.o_PA;
                    Output.AnnualPowerConsum_s = ResDbl(Output.AnnualPowerConsum, enUnits.kWh);
                    //annual power cost, price per kWh 0.12
                    Output.AnnualPowerCost = Output.AnnualPowerConsum * 0.12;

                    // More than nine entries are required so that indexes 0, 1, 4 and 7 exist; A
                    // gets its COP and its own capacity as requirement, and the B, C and D entries
                    // get the library's per-point COP and required capacity.
                    if (Output.CalcResList.Count > 9) //Points complete
                    {
                        Output.CalcResList[0].COP = sec.Output.o_EA;
                        Output.CalcResList[0].CapacityRequ = Output.CalcResList[0].Capacity;
                        Output.CalcResList[0].GetHintTxt(Options.Lang);
                        Output.CalcResList[0].NormTxt = GetNormen();

                        Output.CalcResList[1].COP = sec.Output.o_EB;
                        Output.CalcResList[1].CapacityRequ = sec.Output.o_QRB;
                        Output.CalcResList[4].COP = sec.Output.o_EC;
                        Output.CalcResList[4].CapacityRequ = sec.Output.o_QRC;
                        Output.CalcResList[7].COP = sec.Output.o_ED;
                        Output.CalcResList[7].CapacityRequ = sec.Output.o_QRD;
                    }
                }
                GetResultMatrix();
            }
        }

        /// <summary>
        /// Runs one design for a capacity-table cell and returns the first data row as an
        /// OpPointResult without hints. TempCond is copied into TempAmbient first, so the
        /// condensing value set by the table becomes the ambient passed in Input, and Input keeps
        /// it afterwards. Failure yields ErrorNr from Invoke or a fixed code for an exception; a
        /// missing or empty data array gives another fixed code; a row with a blank type returns an
        /// empty result with ErrorNr untouched.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult r1 = new OpPointResult();
            Input.TempAmbient = Input.TempCond;
            LH_Design d = new LH_Design(Input, Options);
            int r = 0;

            //Design
            try
            {
                r = d.Invoke();
            }
            catch (Exception)
            {
                r = -999967;
            }

            if (r < 0)
            {
                r1.ErrorNr = r;
            }
            else
            {
                if (d.Output.o_Data != null && d.Output.o_Data.Length > 0)
                {
                    BelraNex.LH_Design_OutputData od = d.Output.o_Data[0];
                    if (od.o_Typ.Trim() != "")
                    {

                        r1.ComprType = od.o_Typ.Trim();

                        r1.OpMode = OpModeFromDLL(od.o_Op, r1.ComprType);
                        r1.FCFrequence = od.o_FCF;
                        r1.FCFrequenceMin = od.o_FCFmin;
                        r1.FCFrequenceMax = od.o_FCFmax;
                        r1.Capacity = od.o_Q;
                        r1.CapacityMin = od.o_Qmin;
                        r1.CapacityMax = od.o_Qmax;
                        r1.CapacityEvap = od.o_QU;
                        r1.PowerConsum = od.o_P;
                        r1.CurrentConsum = od.o_I;
                        r1.MassFlow = od.o_M;
                        r1.TempCond = od.o_TC;
                        r1.TempCondAmb = od.o_DT;
                        r1.TempLiquidSubc = od.o_DTU;
                        r1.PowerConsumFan = od.o_PF;
                        r1.MotorCode = od.o_MC;
                        r1.VoltageRange = od.o_VR;
                        r1.MotorID = od.o_Net;
                        switch (od.o_DS)
                        {
                            case 1:
                                r1.MotorDesign = enMotorWindingType.PartWinding50_60Hz;
                                break;
                            case 2:
                                r1.MotorDesign = enMotorWindingType.StarDelta50_60Hz;
                                break;
                            default:
                                r1.MotorDesign = enMotorWindingType.Standard;
                                break;
                        }
                        r1.MotorVoltage = od.o_OV;
                        r1.ComprTypeMC = r1.ComprType + "-" + r1.MotorCode;
                        r1.ComprTypeInt = Converter.InternalComprName(r1.ComprType, "LH");

                    }
                }
                else
                {
                    r1.ErrorNr = -999943;
                }
            }
            return r1;
        }

        /// <summary>
        /// Returns at most one localized note, and none unless FatalErrorNr is exactly 0: FLH_Note1
        /// for non-LHV series outside EER mode when bit 4096 of Output.Hint2 is clear, FLH_NoteSEPR
        /// in EER mode. ModeEER makes the two conditions exclude each other.
        /// </summary>
        public override List<string> GetNormen()
        {
            //die optimale Lösung soll genormt sein
            List<string> normen = new List<string>();
            if (Output.FatalErrorNr == 0)
            {
                if ((Input.Series != enSeries.LH_LHV) && (Input.ModeEER == false) && ((Output.Hint2 & 4096) == 0))
                {
                    //nur LH code & komp.
                    normen.Add(DataBase.Token("FLH_Note1", Options.Lang));
                }
                if (Input.ModeEER)
                {
                    normen.Add(DataBase.Token("FLH_NoteSEPR", Options.Lang));
                }
            }
            return normen;
        }

        /// <summary>
        /// Rebuilds the legend and value lists from scratch; the order of the Fill calls is the
        /// display order. LEIST is left out for SEPR, and CALCMETH and USAGETYPE appear only there;
        /// TEMP0 and TEMPAMB are hidden in the compressor table view and in PAR or EER mode; CR is
        /// shown for Standard FC or SEPR, otherwise FU appears only in the compressor table view.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();

            if (Input.CalcMethod != enCalcMethod.SEPR)
            {
                GetPresetList_Fill("LEIST");
            }
            GetPresetList_Fill("SERIE");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            if (Input.CalcMethod == enCalcMethod.SEPR)
            {
                GetPresetList_Fill("CALCMETH");
                GetPresetList_Fill("USAGETYPE");
            }
            if ((Input.CurrTabView != enTabView.Refrigeration_CompressorTable) && !Input.ModePAR && !Input.ModeEER)
            {
                GetPresetList_Fill("TEMP0");
                GetPresetList_Fill("TEMPAMB");
            }
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("OPMODE");
            GetPresetList_Fill("PWRSUPL");
            if (Input.FCType == enFCType.Standard || Input.CalcMethod == enCalcMethod.SEPR)
            {
                GetPresetList_Fill("CR");
            }
            else
            {
                if (Input.CurrTabView == enTabView.Refrigeration_CompressorTable)
                {
                    GetPresetList_Fill("FU");
                }
            }
        }

        /// <summary>
        /// Clears the matrix, adds the header, then one row per token in display order, then logo
        /// and overview. EER mode adds three leading rows and PAR mode a percentage row; Standard
        /// FC gives the voltage range (outside EER) and operating mode rows, while any converter
        /// type gives the three FLH rows instead.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();

            GetResultMatrix_Head();

            if (Input.ModeEER)
            {
                GetResultMatrix_Row("GLOB_LeistRegl");
                GetResultMatrix_Row("GLOB_KLeisErf");
                GetResultMatrix_Row("GLOB_LZ");
            }
            GetResultMatrix_Row("GLOB_KLeis");
            GetResultMatrix_Row("GLOB_VdpfL");
            if (Input.ModePAR)
            {
                GetResultMatrix_Row("PAR_outPct");
            }
            GetResultMatrix_Row("GLOB_LAufn");
            GetResultMatrix_Row("GLOB_Strom");
            if (Input.FCType == enFCType.Standard && !Input.ModeEER)
            {
                GetResultMatrix_Row("GLOB_SpannBer");
            }
            GetResultMatrix_Row("GLOB_Mass");
            GetResultMatrix_Row("GLOB_TTc");
            GetResultMatrix_Row("GLOB_TFU");
            if (Input.FCType == enFCType.Standard)
            {
                GetResultMatrix_Row("GLOB_Betr");
            }
            else
            {
                GetResultMatrix_Row("FLH_VentCap");
                GetResultMatrix_Row("FLH_LAufnMin");
                GetResultMatrix_Row("FLH_LAufnMax");
            }
            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }

        /// <summary>
        /// Lists the refrigerants offered for the current series in display order, with curridx
        /// advanced by each Fill call. The index right after R134a is the fallback, used when reset
        /// is set or no call set NewItemIndex, and WarningAutoChange is then raised. LH_LHL omits
        /// R22, so R134a is index 0 there; the other series list R22 first and fall back to index
        /// 1.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult result = new GetRefrigerantsListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Series != enSeries.LH_LHL)
            {
                GetRefrigerantsList_Fill(result, enRef.R22, ref curridx);
            }
            GetRefrigerantsList_Fill(result, enRef.R134a, ref curridx);
            newidx = curridx;
            GetRefrigerantsList_Fill(result, enRef.R404A, ref curridx);
            GetRefrigerantsList_Fill(result, enRef.R448A, ref curridx);
            GetRefrigerantsList_Fill(result, enRef.R407A, ref curridx);
            GetRefrigerantsList_Fill(result, enRef.R407C, ref curridx);
            if (Input.Series == enSeries.LH_LH ||
                Input.Series == enSeries.LH_LHZ ||
                Input.Series == enSeries.LH_LHL)
            {
                // R459A and R454C, and later R455A and R454A, are offered only for LH, LHZ and
                // LHL.
                GetRefrigerantsList_Fill(result, enRef.R459A, ref curridx);
                GetRefrigerantsList_Fill(result, enRef.R454C, ref curridx);
            }

            GetRefrigerantsList_Fill(result, enRef.R507A, ref curridx);
            if (Input.Series != enSeries.LHP && Input.Series != enSeries.LH_LHQ)
            {
                // These four are left out for LHP and LHQ.
                GetRefrigerantsList_Fill(result, enRef.R452A, ref curridx);
                GetRefrigerantsList_Fill(result, enRef.R450A, ref curridx);
                GetRefrigerantsList_Fill(result, enRef.R513A, ref curridx);
                GetRefrigerantsList_Fill(result, enRef.R452B, ref curridx);
            }
            if (Input.Series == enSeries.LH_LH ||
                Input.Series == enSeries.LH_LHZ ||
                Input.Series == enSeries.LH_LHL)
            {
                GetRefrigerantsList_Fill(result, enRef.R455A, ref curridx);
                GetRefrigerantsList_Fill(result, enRef.R454A, ref curridx);
            }
            if (reset || (result.NewItemIndex < 0))
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Offers all six series with LH_LH at index 0 as fallback. Choosing LHP or LHQ without
        /// InclOldTypes sets a warning code and text; only one of the two can apply, since Series
        /// holds a single value.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            GetSeriesListResult result = new GetSeriesListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSeriesList_Fill(result, enSeries.LH_LH, ref curridx);
            newidx = curridx;
            GetSeriesList_Fill(result, enSeries.LH_LHZ, ref curridx);
            GetSeriesList_Fill(result, enSeries.LH_LHV, ref curridx);
            GetSeriesList_Fill(result, enSeries.LH_LHL, ref curridx);
            GetSeriesList_Fill(result, enSeries.LHP, ref curridx);
            GetSeriesList_Fill(result, enSeries.LH_LHQ, ref curridx);
            if ((Input.Series == enSeries.LHP) && !(Input.InclOldTypes))
            {
                result.WarningCode = -10005;
                result.WarningText = DataBase.Token("FLH_OldSeriesLD", Options.Lang) + "<br>";
            }
            if ((Input.Series == enSeries.LH_LHQ) && !(Input.InclOldTypes))
            {
                result.WarningCode = -10006;
                result.WarningText = DataBase.Token("FLH_OldSeriesLHQ", Options.Lang) + "<br>";
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Offers exactly one method: Points1 outside EER mode, SEPR in EER mode, and that method
        /// is also the fallback. In EER mode, preselected capacity and IP units each set a warning;
        /// when both hold, the IP warning is assigned last and replaces the first.
        /// </summary>
        public override GetCalcMethodListResult GetCalcMethodList(bool reset = false)
        {
            GetCalcMethodListResult result = new GetCalcMethodListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.ModeEER == false)
            {
                GetCalcMethodList_Fill(result, enCalcMethod.Points1, ref curridx);
                newidx = curridx;
            }
            if (Input.ModeEER)
            {
                GetCalcMethodList_Fill(result, enCalcMethod.SEPR, ref curridx);
                newidx = curridx;
            }
            if (Input.ModeEER && Input.Flags_PreselCapa)
            {
                result.WarningCode = -10003;
                result.WarningText = DataBase.Token("SEPR_ChangeToType", Options.Lang) + "<br>";
            }
            if (Input.ModeEER && (Options.UnitSystem == enUnitSystem.IP))
            {
                result.WarningCode = -10001;
                result.WarningText = DataBase.Token("SEPR_ChangeToSI", Options.Lang) + "<br>";
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Standard is always offered and is the fallback at index 0; Life is added only for
        /// refrigerants other than R407A, R134a and R22, and CalculateSEPR picks its required
        /// capacity shares by this choice.
        /// </summary>
        public override GetUsageTypeListResult GetUsageTypeList(bool reset = true)
        {
            GetUsageTypeListResult result = new GetUsageTypeListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetUsageTypeList_Fill(result, enUsageType.Standard, ref curridx);
            newidx = curridx;
            if (((Input.Refrigerant != enRef.R407A && Input.Refrigerant != enRef.R134a) && Input.Refrigerant != enRef.R22))
            {
                GetUsageTypeList_Fill(result, enUsageType.Life, ref curridx);
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Only Single is offered, so it is always the fallback at index 0.
        /// </summary>
        public override GetComprKindListResult GetComprKindList()
        {
            GetComprKindListResult result = new GetComprKindListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetComprKindList_Fill(result, enComprKind.Single, ref curridx);
            newidx = curridx;

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Returns true for every country group except CN.
        /// </summary>
        protected override bool GetComprList_OilMarker(string type = "")
        {
            if (Options.CountryGroup != enCountryGroup.CN)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the product query by concatenating filter fragments: module name, a refrigerant
        /// column that must hold 'X', series, compressor kind, old types, the edition and
        /// notfor/onlyfor fragments from the base, and software '1', sorted by comprid. Each
        /// fragment starts with " and ", so any of them can be empty.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            string e = GetSql_EditionNotEdition();

            string s_seriex = "";
            switch (Input.Series)
            {
                // LHP selects rows whose series is 'LD'; any series not listed here falls back to
                // 'LH'.
                case enSeries.LHP:
                    s_seriex = " and series like 'LD' ";
                    break;
                case enSeries.LH_LHQ:
                    s_seriex = " and series like 'LHQ' ";
                    break;
                case enSeries.LH_LHV:
                    s_seriex = " and series like 'LHV' ";
                    break;
                case enSeries.LH_LHZ:
                    s_seriex = " and series like 'LHZ' ";
                    break;
                case enSeries.LH_LHL:
                    s_seriex = " and series like 'LHL' ";
                    break;
                default:
                    s_seriex = " and series like 'LH' ";
                    break;
            }

            string s_comprkindx = "";
            // Tandem requires comprkind TANDEM; every other kind requires an empty (null)
            // comprkind.
            if (Input.ComprKind == enComprKind.Tandem)
            {
                s_comprkindx = " and comprkind like 'TANDEM' ";
            }
            else
            {
                s_comprkindx = " and comprkind is null ";
            }

            // Types marked old are excluded unless InclOldTypes is set.
            string sx = " and (old is null) ";
            if (Input.InclOldTypes)
            {
                sx = "";
            }

            string op = GetSql_NotforOnlyfor();
            string sql = " select * from product "
               + " where modul like '" + Input.ModulID.ToString() + "' "
               + " and " + Ref(Input.Refrigerant, false) + " like 'X' "
               + s_seriex + s_comprkindx + sx + e + op
              + " and software like '1' "
              + " order by comprid ";//Typenreihe
            return sql;
        }

        /// <summary>
        /// Exact, case-sensitive match against five type names; any other string, empty included,
        /// is not a default type.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "LH64/4EC-4.2" ||
                type == "LH104/4EC-4.2" ||
                type == "LD044/2HC-1.2" ||
                type == "LHQ84/4EC-4.2" ||
                type == "LHV6/4FC-5.F1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Offers OilRet and then SuctionTemp, with SuctionTemp at index 1 as fallback.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult result = new GetSucTempModeListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSucTempModeList_Fill(result, enSucTempMode.OilRet, ref curridx);
            GetSucTempModeList_Fill(result, enSucTempMode.SuctionTemp, ref curridx);
            newidx = curridx;

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// LHV gets OTC (default) and CR. Other series get Standard (default) and, only for a
        /// chosen type, further modes by refrigerant and by the modes stored for that type:
        /// Economizer for refrigerants other than R22, R404A and R507A; for R22 the silent
        /// economizer with VaricSLB when supported, else Economizer, plus CIC and RI when
        /// supported; for R404A and R507A Compr, plus HHK_Booster when Booster_BLEED is supported.
        /// </summary>
        public override GetOpModeListResult GetOpModeList(bool reset = false)
        {
            GetOpModeListResult result = new GetOpModeListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Series == enSeries.LH_LHV)
            {
                GetOpModeList_Fill(result, enOpMode.OTC, ref curridx);
                newidx = curridx;
                GetOpModeList_Fill(result, enOpMode.CR, ref curridx);
            }
            else
            {
                GetOpModeList_Fill(result, enOpMode.Standard, ref curridx);
                newidx = curridx;

                if (Input.Flags_PreselCapa == false)
                {
                    // An exception while reading the compressor data is swallowed; entries added
                    // before it stay in the list.
                    try
                    {
                        string currtype = Input.ComprType;
                        ComprDataResult pr = new ComprDataResult();
                        pr = GetComprData(currtype);

                        if ((Input.Refrigerant != enRef.R22 && Input.Refrigerant != enRef.R404A && Input.Refrigerant != enRef.R507A))
                        {
                            GetOpModeList_Fill(result, enOpMode.Economizer, ref curridx);
                        }
                        if (Input.Refrigerant == enRef.R22)
                        {
                            if (pr.OpModes.Contains(enOpMode.HHK_VaricSLB))
                            {
                                GetOpModeList_Fill(result, enOpMode.Economizer_22_SILENT, ref curridx);
                                GetOpModeList_Fill(result, enOpMode.HHK_VaricSLB, ref curridx);
                            }
                            else
                            {
                                GetOpModeList_Fill(result, enOpMode.Economizer, ref curridx);
                            }
                            if (pr.OpModes.Contains(enOpMode.HHK_CIC))
                            {
                                GetOpModeList_Fill(result, enOpMode.HHK_CIC, ref curridx);
                            }
                            if (pr.OpModes.Contains(enOpMode.HHK_RI))
                            {
                                GetOpModeList_Fill(result, enOpMode.HHK_RI, ref curridx);
                            }
                        }
                        if (Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R507A)
                        {
                            GetOpModeList_Fill(result, enOpMode.Compr, ref curridx);
                            if (pr.OpModes.Contains(enOpMode.Booster_BLEED))
                            {
                                GetOpModeList_Fill(result, enOpMode.HHK_Booster, ref curridx);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The non-short-circuit | evaluates both operands; for two booleans the result equals
            // that of ||.
            if ((result.NewItemIndex < 0) | reset)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        public override bool GetPowerFreqList_60HzUL()
        {
            return false;
        }

        /// <summary>
        /// Appends one capacity step: 1000 and 1001 get the localized without/with texts, any other
        /// value its number plus a percent sign, so 50 gives "50%". curridx is raised first, so it
        /// equals the new entry's index, and NewItemIndex is set when CapReg equals the step
        /// exactly. crd is a struct local, so both its fields are set before it is added.
        /// </summary>
        protected override void GetCapacityRegulationList_Fill(GetCapacityRegulationListResult result, float crstep, ref int curridx)
        {
            curridx++;
            GetCapacityRegulationListResult.capregdata crd;
            if (crstep == 1000)
            {
                crd.text = DataBase.Token("SEL_CapReg_without", Options.Lang);
            }
            else
            if (crstep == 1001)
            {
                crd.text = DataBase.Token("SEL_CapReg_with", Options.Lang);
            }
            else
            {
                crd.text = crstep.ToString() + "%";
            }
            crd.value = crstep;
            result.Data.Add(crd);
            if (Input.CapReg == crstep)
            {
                result.NewItemIndex = curridx;
            }
        }

        /// <summary>
        /// Visible only for Standard FC. In SEPR mode it offers 1000 (default) and adds 1001 when
        /// the chosen type has more than one step; CalculateSEPR scans all steps when 1001 is
        /// selected. Otherwise 100 is the default, and BIM users with a chosen type get lower steps
        /// for R134a or R407A, or for R22, R404A or R507A in Standard or silent-economizer mode.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            GetCapacityRegulationListResult result = new GetCapacityRegulationListResult();
            int curridx = -1;
            int newidx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            //Visible
            result.Visible = (Input.FCType == enFCType.Standard);

            if (Input.CalcMethod == enCalcMethod.SEPR)
            {
                GetCapacityRegulationList_Fill(result, 1000, ref curridx);
                newidx = curridx;

                ComprDataResult cr = new ComprDataResult();
                cr = GetComprData(Input.ComprType);
                if (cr.CRCount > 1)
                {
                    GetCapacityRegulationList_Fill(result, 1001, ref curridx);
                }
            }
            else
            {
                GetCapacityRegulationList_Fill(result, 100, ref curridx);
                newidx = curridx;
                //Abhängigkeiten
                if ((Input.Flags_PreselCapa == false) && (Input.FCType == enFCType.Standard) && (Options.UserGroup == enUserGroup.BIM))
                {
                    if (Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R407A ||
                        ((Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R507A) &&
                         (Input.OpMode == enOpMode.Standard || Input.OpMode == enOpMode.Economizer_22_SILENT)))
                    {
                        string currtype = Input.ComprType;
                        ComprDataResult cr = new ComprDataResult();
                        cr = GetComprData(currtype);
                        // Steps per CRCount: 2 gives 50; 3 gives 66, 33; 33 gives 75, 50; 4 gives
                        // 75, 50, 25; 6 gives 83, 66, 50, 33, 17; any other count adds nothing.
                        // With CRCount 4 the list is 100, 75, 50, 25 at indexes 0 to 3, and CapReg
                        // 50 selects index 2.
                        switch (cr.CRCount)
                        {
                            case 2://0.5
                                GetCapacityRegulationList_Fill(result, 50, ref curridx);
                                break;
                            case 3://0.33
                                GetCapacityRegulationList_Fill(result, 66, ref curridx);
                                GetCapacityRegulationList_Fill(result, 33, ref curridx);
                                break;
                            case 33:
                                GetCapacityRegulationList_Fill(result, 75, ref curridx);
                                GetCapacityRegulationList_Fill(result, 50, ref curridx);
                                break;
                            case 4://0.25
                                GetCapacityRegulationList_Fill(result, 75, ref curridx);
                                GetCapacityRegulationList_Fill(result, 50, ref curridx);
                                GetCapacityRegulationList_Fill(result, 25, ref curridx);
                                break;
                            case 6://0.17
                                GetCapacityRegulationList_Fill(result, 83, ref curridx);
                                GetCapacityRegulationList_Fill(result, 66, ref curridx);
                                GetCapacityRegulationList_Fill(result, 50, ref curridx);
                                GetCapacityRegulationList_Fill(result, 33, ref curridx);
                                GetCapacityRegulationList_Fill(result, 17, ref curridx);
                                break;
                        }
                    }
                }
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newidx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// In EER mode the check is shown but locked and Flags_PreselCapa is forced to false in
        /// Input, so this getter also changes state; otherwise it reflects the current flag.
        /// </summary>
        public override CheckResult GetCapacityRadio(bool reset = true)
        {
            CheckResult r = new CheckResult();
            if (Input.ModeEER)
            {
                r.Visible = true;
                r.Enabled = false;
                Input.Flags_PreselCapa = false;
                r.Value = Input.Flags_PreselCapa;
            }
            else
            {
                r.Visible = true;
                r.Enabled = true;
                r.Value = Input.Flags_PreselCapa;
            }
            return r;
        }

        /// <summary>
        /// SI default capacity 9.0, the same as the start value from InitInputData; the IP default
        /// below is 30.0.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            return 9.0;
        }

        public override double GetCapacityEdit_CapaIP()
        {
            return 30.0;
        }

        /// <summary>
        /// Builds the evaporating-temperature edit with range -200 to 200. GetEdit_CheckMinMax gets
        /// reset by reference and can switch it; with reset the default comes from
        /// GetEdit_Fill(-10, 15), otherwise Input.Temp0 is kept. The final value is written back to
        /// Input.Temp0, so field and Input agree.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult r = new EditResult();
            r.Min = -200;
            r.Max = 200;
            GetEdit_CheckMinMax(r, ref reset, Input.Temp0);

            if (reset)
            {
                GetEdit_Fill(r, -10, 15);
            }
            else
            {
                r.Value = Input.Temp0;
            }
            r.Text = Dbl2Str(r.Value);
            r.Unit = Units(enUnits.Celsius);

            Input.Temp0 = r.Value;

            return r;
        }
        /// <summary>
        /// Same pattern for the ambient temperature, with GetEdit_Fill(32, 90) as the default
        /// source.
        /// </summary>
        public override EditResult GetTempAmbientEdit(bool reset = true)
        {
            EditResult r = new EditResult();
            r.Min = -200;
            r.Max = 200;
            GetEdit_CheckMinMax(r, ref reset, Input.TempAmbient);

            if (reset)
            {
                GetEdit_Fill(r, 32, 90);
            }
            else
            {
                r.Value = Input.TempAmbient;
            }
            r.Text = Dbl2Str(r.Value);
            r.Unit = Units(enUnits.Celsius);

            Input.TempAmbient = r.Value;

            return r;
        }

        /// <summary>
        /// Maps the design's numeric mode to enOpMode. R407A with the Multiple kind: 5 gives
        /// MaxCplSilent_407 and every other code MaxCpl_407. R22 with code 1 asks the type's data:
        /// VaricSLB support gives the silent economizer. Otherwise 2, 3, 4 and 6 give VaricSLB,
        /// CIC, Booster and RI, while 1, 5 and any other code give Economizer.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            enOpMode r = enOpMode.Economizer;
            if ((Input.Refrigerant == enRef.R407A) && (Input.ComprKind == enComprKind.Multiple))
            {
                if (i == 5)
                {
                    r = enOpMode.MaxCplSilent_407;
                }
                else
                {
                    r = enOpMode.MaxCpl_407;
                }
            }
            else
            if (i == 1 && Input.Refrigerant == enRef.R22)
            {
                ComprDataResult cd = new ComprDataResult();
                cd = GetComprData(type);
                if (cd.OpModes.Contains(enOpMode.HHK_VaricSLB))
                {
                    r = enOpMode.Economizer_22_SILENT;
                }
                else
                {
                    r = enOpMode.Economizer;
                }
            }
            else
            {
                switch (i)
                {
                    case 1:
                        r = enOpMode.Economizer;
                        break;
                    case 2:
                        r = enOpMode.HHK_VaricSLB;
                        break;
                    case 3:
                        r = enOpMode.HHK_CIC;
                        break;
                    case 4:
                        r = enOpMode.HHK_Booster;
                        break;
                    case 6:
                        r = enOpMode.HHK_RI;
                        break;
                    default:
                        r = enOpMode.Economizer;
                        break;
                }
            }
            return r;
        }

        /// <summary>
        /// Only BIM users see and can use the expanded-limits check; for everyone else it is hidden
        /// and false, and Flags_ExpLimits is cleared in Input.
        /// </summary>
        public override CheckResult GetExpandedLimitsCheck(bool reset = true)
        {
            CheckResult r = new CheckResult();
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

        public override GetDocResult GetDoc(string typ)
        {
            return base.GetDoc(typ);
        }

        /// <summary>
        /// Returns a condensing temperature for the limits drawing, -200 when none is available.
        /// oppoint 0 uses the first result; 1 to 5 read indexes 0, 2, 5, 8 and 11, the designed A,
        /// B+, C+, D+ and E+ entries when each label added one entry; a list too short for the
        /// index gives -200.
        /// </summary>
        public override double GetLimitsDrawingData_TC(int oppoint = 0)
        {
            double tc = -200;
            if (oppoint == 0)
            {
                if (Output != null && Output.CalcResList.Count > 0)
                {
                    tc = Output.CalcResList[0].TempCond;
                }
            }
            else
            {
                if (Output != null && Output.CalcResList.Count > 0)
                {
                    int idx = -1;
                    if (oppoint == 1)
                    {
                        idx = 0;
                    }

                    if (oppoint == 2)
                    {
                        idx = 2;
                    }
                    if (oppoint == 3)
                    {
                        idx = 5;
                    }
                    if (oppoint == 4)
                    {
                        idx = 8;
                    }
                    if (oppoint == 5)
                    {
                        idx = 11;
                    }

                    if (Output.CalcResList.Count > idx)
                    {
                        tc = Output.CalcResList[idx].TempCond;
                    }
                }
            }
            return tc;
        }

        /// <summary>
        /// Without a type, the class follows series and refrigerant: LH and LHZ give NewEco4 for
        /// R448A, R407C, R452A, R450A, R513A, R452B, R455A or R454A and nothing otherwise; LHV
        /// gives F3F4, or F_NwEcoRI for the first six of those; LHL always gives NewEcolite; LHP
        /// and LHQ give nothing. With a type, that type's stored class is used, empty when it has
        /// none.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string limitclass = "";
            if (string.IsNullOrEmpty(compr))
            {
                if (Input.Series == enSeries.LH_LH || Input.Series == enSeries.LH_LHZ)
                {
                    if (Input.Refrigerant == enRef.R448A ||
                        Input.Refrigerant == enRef.R407C ||
                        Input.Refrigerant == enRef.R452A ||
                        Input.Refrigerant == enRef.R450A ||
                        Input.Refrigerant == enRef.R513A ||
                        Input.Refrigerant == enRef.R452B ||
                        Input.Refrigerant == enRef.R455A ||
                        Input.Refrigerant == enRef.R454A)
                    {
                        limitclass = "NewEco4";
                    }
                }
                if (Input.Series == enSeries.LH_LHV)
                {
                    limitclass = "F3F4";
                    if (Input.Refrigerant == enRef.R448A ||
                        Input.Refrigerant == enRef.R407C ||
                        Input.Refrigerant == enRef.R452A ||
                        Input.Refrigerant == enRef.R450A ||
                        Input.Refrigerant == enRef.R513A ||
                        Input.Refrigerant == enRef.R452B)
                    {
                        limitclass = "F_NwEcoRI";
                    }
                }
                if (Input.Series == enSeries.LH_LHL)
                {
                    limitclass = "NewEcolite";
                }
            }
            else
            {
                ComprDataResult cdr = new ComprDataResult();
                cdr = GetComprData(compr);
                if (!string.IsNullOrEmpty(cdr.LimitClass))
                {
                    limitclass = cdr.LimitClass.ToString();
                }
            }
            return limitclass;
        }

        /// <summary>
        /// Returns the mode constant for the limits drawing. In Standard mode it falls back to
        /// LastOpMode from the last single calculation; an explicit VaricSLB, CIC, RI or booster
        /// mode sets its own constant; every other combination returns an empty string.
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            string opmodeCnst = "";
            if (Input.OpMode == enOpMode.Standard)
            {
                if (Input.LastOpMode == enOpMode.HHK_Booster)
                {
                    opmodeCnst = "BOOSTER";
                }
                if (Input.LastOpMode == enOpMode.HHK_VaricSLB)
                {
                    opmodeCnst = "SLB";
                }
                if (Input.LastOpMode == enOpMode.HHK_CIC)
                {
                    opmodeCnst = "CIC";
                }
                if (Input.LastOpMode == enOpMode.HHK_RI)
                {
                    opmodeCnst = "RI";
                }
            }
            if (Input.OpMode == enOpMode.HHK_VaricSLB)
            {
                opmodeCnst = "SLB";
            }
            if (Input.OpMode == enOpMode.HHK_CIC)
            {
                opmodeCnst = "CIC";
            }
            if (Input.OpMode == enOpMode.HHK_RI)
            {
                opmodeCnst = "RI";
            }
            if (Input.OpMode == enOpMode.HHK_Booster || Input.OpMode == enOpMode.Booster_407_BLEED || Input.OpMode == enOpMode.Booster_BLEED)
            {
                opmodeCnst = "BOOSTER";
            }
            return opmodeCnst;
        }

        /// <summary>
        /// Number of capacity steps of the chosen type; 0 when the capacity is preselected or no
        /// type is set.
        /// </summary>
        public override int GetLimitsDrawingData_CR()
        {
            int cr = 0;
            if (Input.Flags_PreselCapa == false)
            {
                if (Input.ComprType != "")
                {
                    ComprDataResult cd = new ComprDataResult();
                    cd = GetComprData(Input.ComprType);
                    cr = cd.CRCount;
                }
            }
            return cr;
        }

        /// <summary>
        /// Formats the first result's condensing temperature for schema point 1; -200 serves as the
        /// empty marker, so no result gives "n/a".
        /// </summary>
        public override string GetSchemaDrawing_T5()
        {
            double tc = -200;
            if (Output.CalcResList.Count > 0)
            {
                tc = Output.CalcResList[0].TempCond;
            }
            if (tc > -200)
            {
                return GetSchemaDrawing_Temp(1, tc);
            }
            else
            {
                return "n/a";
            }
        }

        /// <summary>
        /// Liquid temperature for schema point 7: bubble temperature at the condensing temperature
        /// minus subcooling, computed only in LiquidSubcooling mode. If GetTCBubble returns 45.0
        /// and the subcooling is 5.0, the text is for 40.0; any other mode or no result gives
        /// "n/a".
        /// </summary>
        public override string GetSchemaDrawing_T7()
        {
            double t7 = -200;
            if (Output != null && Output.CalcResList.Count > 0)
            {
                double tc = Output.CalcResList[0].TempCond;
                double tu = Output.CalcResList[0].TempLiquidSubc;

                if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
                {
                    t7 = GetTCBubble(tc) - tu;
                }
            }

            if (t7 > -200)
            {
                return GetSchemaDrawing_Temp(7, t7);
            }
            else
            {
                return "n/a";
            }
        }

        /// <summary>
        /// Names a fixed drawing file and places the seven schema points at fixed pixel positions
        /// on it.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult dr = new SchemaDrawingDataResult();
            dr.FileName = "schema_hhk_stnd";

            dr.AddPoint(enSchemaPoint.K1, "", 2, 216);
            dr.AddPoint(enSchemaPoint.K2, "", 352, 144);
            dr.AddPoint(enSchemaPoint.K9, "", 352, 197);
            dr.AddPoint(enSchemaPoint.K4, "", 115, 64);
            dr.AddPoint(enSchemaPoint.K5, "", 160, 102);
            dr.AddPoint(enSchemaPoint.K6, "", 2, 128);
            dr.AddPoint(enSchemaPoint.K8, "", 250, 216);

            return dr;
        }

        /// <summary>
        /// Returns a new UILogicLH bound to this calculation on every call.
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            return new UILogicLH(this);
        }

        /// <summary>
        /// Rebuilds the capacity-table ranges when they were made for another unit system or under
        /// another CapTab_Extra tag, or when a condensing list is missing or empty; otherwise the
        /// user's ranges stay. SI: Temp0 from 10 in steps of 5 with eight values, condensing list
        /// 20 to 60 in steps of 1 (41 values) with 27, 32 and 43 selected. IP: Temp0 from 50 in
        /// steps of 5 with eight values, list 0 to 150 in steps of 5 (31 values) with 90, 105 and
        /// 120 selected. Result columns are Q, P, I, M, OP (Standard FC only), TC and DTCU.
        /// </summary>
        public override void GetCapTabRange()
        {
            string extra = "OTHER";
            if (
                    Input.CapTab_UnitSystem == "" ||
                    Input.CapTab_UnitSystem != Options.UnitSystem.ToString() ||
                    Input.CapTab_Extra != extra ||
                    Input.CapTab_TempCond == null ||
                    Input.CapTab_TempCond.Count == 0 ||
                    Input.CapTab_TempCond_List == null ||
                    Input.CapTab_TempCond_List.Count == 0
                )
            {
                if (Options.UnitSystem == enUnitSystem.SI)
                {
                    Input.CapTab_Temp0_Start = 10;
                    Input.CapTab_Temp0_Step = 5;
                    Input.CapTab_Temp0_Count = 8;
                    Input.CapTab_TempCond_List = new List<double>();
                    for (double tc = 20; tc <= 60; tc++)
                    {
                        Input.CapTab_TempCond_List.Add(tc);
                    }
                    Input.CapTab_TempCond = new List<double>();
                    Input.CapTab_TempCond.Add(27);
                    Input.CapTab_TempCond.Add(32);
                    Input.CapTab_TempCond.Add(43);
                }
                else
                {
                    Input.CapTab_Temp0_Start = 50;
                    Input.CapTab_Temp0_Step = 5;
                    Input.CapTab_Temp0_Count = 8;
                    Input.CapTab_TempCond_List = new List<double>();
                    for (double tc = 0; tc <= 150; tc += 5)
                    {
                        Input.CapTab_TempCond_List.Add(tc);
                    }
                    Input.CapTab_TempCond = new List<double>();
                    Input.CapTab_TempCond.Add(90);
                    Input.CapTab_TempCond.Add(105);
                    Input.CapTab_TempCond.Add(120);
                }
                Input.CapTab_UnitSystem = Options.UnitSystem.ToString();
                Input.CapTab_Extra = extra;
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("I");
                Input.CapTab_Results.Add("M");

                if (Input.FCType == enFCType.Standard)
                {
                    Input.CapTab_Results.Add("OP");
                }

                Input.CapTab_Results.Add("TC");
                Input.CapTab_Results.Add("DTCU");
            }
        }

        /// <summary>
        /// In SEPR mode the operating-point matrix is always reset, whatever the caller passes.
        /// </summary>
        public override GetOpPointsMatrixResult GetOpPointsMatrix(bool reset)
        {
            if (Input.CalcMethod == enCalcMethod.SEPR)
            {
                reset = true;
            }
            return base.GetOpPointsMatrix(reset);
        }

        /// <summary>
        /// Starts from the base status. The alternative-data icon is enabled only for a chosen,
        /// non-old type at 50 Hz in SI units; with preselected capacity, another frequency or IP
        /// units the base value stays. The separate tender icon follows Flags_BIM.
        /// </summary>
        public override bool GetIconEnabledStatus(enIcon ico, UserData myUser)
        {
            bool r = base.GetIconEnabledStatus(ico, myUser);

            if (ico == enIcon.List_AltUsefulData)
            {
                if (Input.Flags_PreselCapa == false &&
                    Input.PowerFrequence == enPowerFrequence.f50Hz &&
                    Input.Flags_IPUnits == false)
                {
                    r = !GetComprData(Input.ComprType).OldType;    //real 50Hz
                }
            }
            if (ico == enIcon.List_Tender_Sep)
            {
                r = Input.Flags_BIM;
            }
            return r;
        }

        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }
        /// <summary>
        /// Returns the same placeholder template for PDF file names for every input.
        /// </summary>
        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            string s = "";
            s = "[VERFLNAME]; [KÄLTEMITTEL]; t0 [T0]; tamb [UMGEBUNGSTEMP]";
            return s;
        }

        protected override string GetLotSheetFileNameTemplate()
        {
            return GetLotSheetFileNameTemplate(User);
        }
        /// <summary>
        /// Builds the lot-sheet file name from a fixed placeholder prefix and the user's LOT_Output
        /// token.
        /// </summary>
        public static string GetLotSheetFileNameTemplate(UserData user)
        {
            return "[VERFLNAME]; [KÄLTEMITTEL]; " +
                user.GetToken("LOT_Output", "Performance Data Sheet");
        }
    }//end class
}//end namespace

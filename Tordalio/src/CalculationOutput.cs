using System;
using System.Collections.Generic;
using System.Drawing;

namespace Tordalio
{
    /// <summary>
    /// Holds everything one calculation run hands back: overall and per-operating-point errors,
    /// hint codes, table and matrix contents for display, the list of per-point results and
    /// accessory results. Most collections start empty and non-null, and Clear resets part of this
    /// state for the next run. DiffComprTypes and DiffAccTypes are computed on demand from
    /// CalcResList and AccRes rather than stored.
    /// </summary>
    public class CalculationOutput
    {
        /// <summary>
        /// Only Clear and the setters change these; Clear puts them back to 0 and "". Nothing in
        /// this class checks them against the per-point error lists.
        /// </summary>
        private int fatalErrorNr = 0;
        private string fatalErrorTxt = "";
        /// <summary>
        /// These two lists start empty on a new instance. Only after Clear do they hold exactly six
        /// entries (indexes 0 to 5), all 0 and "". Code that indexes into them straight after
        /// construction, without calling Clear first, finds no entries.
        /// </summary>
        private List<int> fatalErrorNrOpPoint = new List<int>(); // 6 Betriebspunkte
        private List<string> fatalErrorTxtOpPoint = new List<string>(); // 6 Betriebspunkte
        /// <summary>
        /// Clear does not empty this list or reset NonFatalError, so non-fatal texts stay from one
        /// run to the next unless a caller resets them.
        /// </summary>
        private List<string> nonFatalErrorTxt = new List<string>();
        /// <summary>
        /// Plain integer storage here. Clear sets all three to 0. The bit decoding into texts
        /// exists only in OpPointResult.GetHintTxt, which works on that class's own hint fields,
        /// not on these.
        /// </summary>
        private int hint1 = 0;
        private int hint2 = 0;
        private int hint3 = 0;
        /// <summary>
        /// Unlike normTxt, Clear does not touch hintTxt, presetLegend or presetValues, so their
        /// contents survive a Clear.
        /// </summary>
        private List<string> hintTxt = new List<string>();
        private List<string> normTxt = new List<string>();
        /// <summary>
        /// Clear empties these result-table lists in place rather than replacing them.
        /// </summary>
        private List<string> resTabCompr = new List<string>();
        private List<string> resTabCRStep = new List<string>();
        private List<ResTabRowData> resTabRows = new List<ResTabRowData>();
        private List<string> presetLegend = new List<string>();
        private List<string> presetValues = new List<string>();
        private List<CapTabRowResult> capTab = new List<CapTabRowResult>();
        /// <summary>
        /// Strings nested three levels deep. Clear empties only the outer list, which drops all
        /// inner lists with it.
        /// </summary>
        private List<List<List<string>>> capTabRes = new List<List<List<string>>>();
        /// <summary>
        /// Two separate matrices. Clear empties each one's Mx but leaves RowCnt and ColCnt at
        /// whatever the last run set.
        /// </summary>
        private ResultMatrix resMatrix = new ResultMatrix();
        private ResultMatrix resMatrixOvw = new ResultMatrix();
        /// <summary>
        /// The source list that DiffComprTypes scans on every read. Clear empties it in place.
        /// </summary>
        private List<OpPointResult> calcResList = new List<OpPointResult>();
        /// <summary>
        /// The source that DiffAccTypes scans. Clear does not reset it, so accessory results
        /// outlive a Clear.
        /// </summary>
        private AccResult accRes = new AccResult();
        //  CO2
        public BelraNex.CO2CALC_CO2BoosterDesign_Output Co2BoosterDesignRes { get; set; }
        public BelraNex.HeatRecovery_Design_Output Co2HeatRecoveryRes { get; set; }
        /// <summary>
        /// These are the filter inputs for DiffComprTypes. Set them before reading that property;
        /// until set, they hold the enums' default values.
        /// </summary>
        public enCO2Step DiffComprTypes_CO2Step { get; set; }
        public enModulID DiffComprTypes_ModulID { get; set; }
        /// <summary>
        /// Rebuilt from scratch on every get, so reading it twice gives two different dictionary
        /// instances. Changes made to a returned dictionary never feed back into this object. Keys
        /// are the points' ComprTypeInt values, ordered by the SortedDictionary's default string
        /// comparer. Each value is the ComprType of the first point carrying that key. CalcResList
        /// must not be null, since Count is read on it.
        /// </summary>
        public SortedDictionary<string, string> DiffComprTypes
        {
            get
            {
                // A fresh instance replaces the cached field, so callers that kept the previous
                // result still see the old set.
                diffComprTypes = new SortedDictionary<string, string>();
                if (calcResList.Count > 0)
                {
                    foreach (OpPointResult opp in calcResList)
                    {
                        // The filter applies only in the CO2 module. In any other module, every
                        // point in CalcResList is considered.
                        if (DiffComprTypes_ModulID == enModulID.CO2)
                        {
                            // A point is kept when its CircleNo matches the chosen step: LT to
                            // circle 1, MT to circle 2, PA to circle 3. When the step is
                            // undefined, every point is kept. Example: with step MT and points in
                            // circles 1, 2, 2, only the two circle-2 points can add types. Any
                            // other step value matches no point and yields an empty dictionary.
                            // The filter reads CircleNo, not each point's own Co2Step.
                            if (!((DiffComprTypes_CO2Step == enCO2Step.LT && opp.CircleNo == 1) ||
                                  (DiffComprTypes_CO2Step == enCO2Step.MT && opp.CircleNo == 2) ||  // Dekompt MT und bei Verflüssigung keine Verbund-Dekompr. überprüfen
                                  (DiffComprTypes_CO2Step == enCO2Step.PA && opp.CircleNo == 3) ||  // Dekompt PA und bei Verflüssigung keine DekPA und Verbund-Dekompr. überprüfen
                                  DiffComprTypes_CO2Step == enCO2Step.undefined))
                            {
                                // The skipped point adds nothing, not even a type that a kept
                                // point has not already added.
                                continue;
                            }
                        }
                        // Points with null or empty ComprTypeInt are ignored, and the ContainsKey
                        // check stops Add from throwing on duplicates. Example: points with
                        // ("A1","X"), ("A1","Y"), ("B2","Z") give {A1:X, B2:Z}, because the first
                        // ComprType seen for a key wins.
                        if (!string.IsNullOrEmpty(opp.ComprTypeInt) && !diffComprTypes.ContainsKey(opp.ComprTypeInt))
                            diffComprTypes.Add(opp.ComprTypeInt, opp.ComprType);
                    }
                }
                return diffComprTypes;
            }
        }
        /// <summary>
        /// Built the same way as DiffComprTypes, but from AccRes.ResList and without any module
        /// filter. Both AccRes and its ResList must be non-null when this is read.
        /// </summary>
        public SortedDictionary<string, string> DiffAccTypes
        {
            get
            {
                diffAccTypes = new SortedDictionary<string, string>();
                if (accRes.ResList.Count > 0)
                {
                    foreach (AccResultList arl in accRes.ResList)
                    {
                        // Key and value are the same Type string. Empty or null types are skipped,
                        // and repeats collapse to one entry.
                        if (!string.IsNullOrEmpty(arl.Type) && !diffAccTypes.ContainsKey(arl.Type))
                            diffAccTypes.Add(arl.Type, arl.Type);
                    }
                }
                return diffAccTypes;
            }
        }
        public int FatalErrorNr { get { return fatalErrorNr; } set { fatalErrorNr = value; } }
        public string FatalErrorTxt { get { return fatalErrorTxt; } set { fatalErrorTxt = value; } }
        /// <summary>
        /// The list setters accept any list, including null. Replacing CalcResList or AccRes with
        /// null makes the Diff properties throw on their next read.
        /// </summary>
        public List<int> FatalErrorNrOpPoint { get { return fatalErrorNrOpPoint; } set { fatalErrorNrOpPoint = value; } }
        public List<string> FatalErrorTxtOpPoint { get { return fatalErrorTxtOpPoint; } set { fatalErrorTxtOpPoint = value; } }
        public bool NonFatalError { get; set; }
        public List<string> NonFatalErrorTxt { get { return nonFatalErrorTxt; } set { nonFatalErrorTxt = value; } }
        public int Hint1 { get { return hint1; } set { hint1 = value; } }
        public int Hint2 { get { return hint2; } set { hint2 = value; } }
        public int Hint3 { get { return hint3; } set { hint3 = value; } }
        public List<string> HintTxt { get { return hintTxt; } set { hintTxt = value; } }
        public List<string> NormTxt { get { return normTxt; } set { normTxt = value; } }
        public List<string> ResTabCompr { get { return resTabCompr; } set { resTabCompr = value; } }
        public List<string> ResTabCRStep { get { return resTabCRStep; } set { resTabCRStep = value; } }
        public List<ResTabRowData> ResTabRows { get { return resTabRows; } set { resTabRows = value; } }
        public List<string> PresetLegend { get { return presetLegend; } set { presetLegend = value; } }
        public List<string> PresetValues { get { return presetValues; } set { presetValues = value; } }
        public List<CapTabRowResult> CapTab { get { return capTab; } set { capTab = value; } }
        public List<List<List<string>>> CapTabRes { get { return capTabRes; } set { capTabRes = value; } }
        public ResultMatrix ResMatrix { get { return resMatrix; } set { resMatrix = value; } }
        public ResultMatrix ResMatrixOvw { get { return resMatrixOvw; } set { resMatrixOvw = value; } }
        public List<OpPointResult> CalcResList { get { return calcResList; } set { calcResList = value; } }
        public AccResult AccRes { get { return accRes; } set { accRes = value; } }
        /// <summary>
        /// Clear resets errors, hints, result tables, matrices, the point list, ResultView and the
        /// heat recovery result, and gives the per-point error lists their six slots. It leaves the
        /// non-fatal errors, HintTxt, the preset lists, AccRes, Co2BoosterDesignRes, the Diff
        /// filter inputs and the energy figures as they were.
        /// </summary>
        public void Clear()
        {
            fatalErrorNr = 0;
            fatalErrorTxt = "";
            // normTxt gets a new list, while the other lists below are emptied in place. A
            // reference to the old NormTxt held elsewhere keeps its old contents; one to
            // ResTabRows, for example, sees it emptied.
            normTxt = new List<string>();
            resTabCompr.Clear();
            resTabCRStep.Clear();
            resTabRows.Clear();
            CapTab.Clear();
            CapTabRes.Clear();
            // Only the cell rows are removed; the ResultMatrix objects themselves stay, so
            // references to ResMatrix and ResMatrixOvw remain valid.
            ResMatrix.Mx.Clear();
            ResMatrixOvw.Mx.Clear();
            CalcResList.Clear();
            resultView = "";
            Hint1 = 0;
            Hint2 = 0;
            Hint3 = 0;
            Co2HeatRecoveryRes = null;
            // New lists are created before filling, so any list previously handed out through
            // these properties is left untouched with its old values.
            FatalErrorNrOpPoint = new List<int>();
            FatalErrorTxtOpPoint = new List<string>();
            for (int i = 0; i < 6; i++)
            {
                FatalErrorNrOpPoint.Add(0);
                FatalErrorTxtOpPoint.Add("");
            }
        }

        /// <summary>
        /// Each field holds only the dictionary built by the last read of its property. Nothing
        /// else reads them.
        /// </summary>
        private SortedDictionary<string, string> diffComprTypes = new SortedDictionary<string, string>();
        private SortedDictionary<string, string> diffAccTypes = new SortedDictionary<string, string>();

        //  IVisert
        private double eerCoeff;
        public double EERCoeff { get { return eerCoeff; } set { eerCoeff = value; } }
        /// <summary>
        /// The string forms are set separately. Nothing in this class derives them from, or keeps
        /// them in line with, the double values.
        /// </summary>
        private string eerCoeff_s = "";
        public string EERCoeff_s { get { return eerCoeff_s; } set { eerCoeff_s = value; } }
        private double annualPowerConsum;
        public double AnnualPowerConsum { get { return annualPowerConsum; } set { annualPowerConsum = value; } }
        private string annualPowerConsum_s = "";
        public string AnnualPowerConsum_s { get { return annualPowerConsum_s; } set { annualPowerConsum_s = value; } }
        private double annualPowerCost;
        public double AnnualPowerCost { get { return annualPowerCost; } set { annualPowerCost = value; } }

        //  HMI
        private string resultView = "";
        /// <summary>
        /// Emptied to "" by Clear, like the error text.
        /// </summary>
        public string ResultView { get { return resultView; } set { resultView = value; } }

        public CalculationOutput() { }
    }

    /// <summary>
    /// One row of a result table, one string per cell. Rows are held in
    /// CalculationOutput.ResTabRows, and nothing here fixes how many cells a row has.
    /// </summary>
    public class ResTabRowData
    {
        public List<string> Cell { get { return cell; } set { cell = value; } }
        private List<string> cell = new List<string>();

        public ResTabRowData() { }

    }
    /// <summary>
    /// A grid of cells as a list of rows, each row a list of ResultMatrixCell.
    /// </summary>
    public class ResultMatrix
    {
        public List<List<ResultMatrixCell>> Mx { get { return mx; } set { mx = value; } }
        private List<List<ResultMatrixCell>> mx = new List<List<ResultMatrixCell>>();

        /// <summary>
        /// RowCnt and ColCnt are stored separately from Mx. This code never computes them from Mx
        /// or checks them against it, so they can disagree with the actual list sizes.
        /// </summary>
        public int RowCnt { get; set; }
        public int ColCnt { get; set; }

        public ResultMatrix()
        {
        }
    }
    /// <summary>
    /// One display cell: a value text, a unit text, and style, link, special and image strings. All
    /// start as "", never null, unless a caller assigns null.
    /// </summary>
    public class ResultMatrixCell
    {
        public string Text1 { get { return text1; } set { text1 = value; } }
        private string text1 = "";
        public string Text2 { get { return text2; } set { text2 = value; } }
        private string text2 = "";
        public string Style { get { return style; } set { style = value; } }
        private string style = "";  // Leer:normal, Invalid:fett, Highlight:farbing
        public string Link { get { return link; } set { link = value; } }
        private string link = "";
        public string Special { get { return special; } set { special = value; } } // get/set _up_ _down_
        private string special = "";
        public string Image { get { return image; } set { image = value; } }
        private string image = "";

        public ResultMatrixCell()
        {
        }
        /// <summary>
        /// Takes value and unit texts as given, with no formatting or leading space added, unlike
        /// the numeric constructor.
        /// </summary>
        public ResultMatrixCell(string text, string unit, string style = "")
        {
            this.Text1 = text;
            this.Text2 = unit;
            this.Style = style;
        }
        /// <summary>
        /// Formats the number with the given number of decimals and the options' decimal character.
        /// The unit text is picked for IP when the options' unit system is IP, otherwise for the
        /// other system.
        /// </summary>
        public ResultMatrixCell(double value, int decimals, enUnits unit, GlobalOptions options, string style = "")
        {
            this.Text1 = Converter.DblStr(value, options.DecimalCharMode, false, decimals);
            // The leading space separates the unit from the number when Text1 and Text2 are shown
            // side by side.
            this.Text2 = " " + Converter.Units(unit, options.UnitSystem == enUnitSystem.IP);
            this.Style = style;
        }
        /// <summary>
        /// Overwrites both texts but leaves Style, Link, Special and Image as they were. The number
        /// is formatted without a decimals argument, unlike the numeric constructor.
        /// </summary>
        public void SetTexts(string txt1, double dbl1, enUnits unt2, GlobalOptions options, bool strips = false)
        {
            // Defaults used when strips is true or dbl1 is NaN: the value shows as "--" and no
            // unit is shown.
            text1 = "--";
            text2 = "";
            // The NaN test also applies when txt1 is given. For example, SetTexts("OK",
            // double.NaN, u, opts) still yields "--", because the given text is only used when
            // dbl1 is a number.
            if (!strips && !Double.IsNaN(dbl1))
            {
                // A non-empty txt1 takes precedence over dbl1. Example: SetTexts("", 12.5, u,
                // opts) puts the formatted 12.5 into Text1, while SetTexts("n/a", 12.5, u, opts)
                // puts "n/a".
                if (txt1 != "") text1 = txt1;
                else text1 = Converter.DblStr(dbl1, options.DecimalCharMode, false);
                // With an undefined unit, Text2 stays "", so a cell can show a value without a
                // unit.
                if (unt2 != enUnits.undefined) text2 = " " + Converter.Units(unt2, options.UnitSystem == enUnitSystem.IP);
            }
        }
    }

    /// <summary>
    /// Wraps a list of point results, one per step.
    /// </summary>
    public class OpPointCRResult
    {
        public List<OpPointResult> CRSteps { get { return crSteps; } set { crSteps = value; } }
        private List<OpPointResult> crSteps = new List<OpPointResult>();

        public OpPointCRResult()
        {
        }
    }

    /// <summary>
    /// One row of CalculationOutput.CapTab, holding the point results that make up that row.
    /// </summary>
    public class CapTabRowResult
    {
        public List<OpPointResult> Row { get { return row; } set { row = value; } }
        private List<OpPointResult> row = new List<OpPointResult>();

        public CapTabRowResult()
        {
        }
    }

    /// <summary>
    /// Result data for a single operating point: error state, hint codes and the texts decoded from
    /// them, display flags, identifying numbers and types, and the computed physical values.
    /// Numeric fields default to 0 unless given another start value below.
    /// </summary>
    public class OpPointResult
    {
        private int errorNr;
        private string errorTxt = "";
        private List<string> hintTxt = new List<string>();
        private List<string> normTxt = new List<string>();
        /// <summary>
        /// These are bit masks. GetHintTxt turns each set bit into a text, and certain bits of
        /// hint1 also set the two display flags below.
        /// </summary>
        private int hint1;
        private int hint2;
        private int hint3;
        /// <summary>
        /// GetHintTxt only ever sets these to true or to a nonzero value. It never clears them, so
        /// once set they stay set until assigned directly.
        /// </summary>
        private bool showAsercomCert = false;
        private bool showResultOpened = false;
        private int showMotorversionInfo = 0; // 1: Motorbemessung, 2: anderes
        private List<string> resultListLegend = new List<string>();
        private List<string> resultListValues = new List<string>();
        private int oppointNo;
        private int recommOppointNo;
        private int cirlceNo;
        private int comprNo;
        private string comprType = "";
        private enCO2Step co2Step = enCO2Step.undefined;
        private string comprTypeMC = "";
        private string comprTypeInt = "";
        private string crStep = "";
        /// <summary>
        /// Both step numbers start at 1 rather than 0. The matching name strings start empty.
        /// </summary>
        private int crStepNo = 1;
        private string capStep = "";
        private int capStepNo = 1;
        private enOpMode opMode;
        private int fcFrequence;
        private int fcFrequenceMin;
        private int fcFrequenceMax;
        private double capacity;
        private double capacityMin;
        private double capacityMax;
        private double capacityRatio;
        private double capacityEvap;
        private double capacityEvapRatio;
        private double capacityStnd;
        private double capacityCond;
        private double capacityCondH; // heat integration
        private double capacityRequ;
        private double powerConsum;     // Annahme: durchgehend Wellenleistung
        private double currentConsum;
        private double maxWorkCurrent;
        private double cosinusPhi;
        private double cop;
        private double copStnd;
        private double copTotal;
        private double eer;
        private double displaceVol;
        private double displaceVolHP;
        private double massFlow;
        private double massFlowFlash;
        private double massFlowECO;
        private double massFlowLow;
        private double capacitySubc; // Saugleitung
        private double tempECO;
        private double pressECO;
        private double tempLiquid = -200;
        private double tempLiquidOut = -200;
        private double tempHotGas;
        private double tempHotGas_PA;
        private double capacityAddc;
        private double oilVolFlow;
        private double oilCoolOutlTemp;
        private double liqInjectTemp;
        private double liqInjectPress;
        /// <summary>
        /// Both strings start as empty, not null.
        /// </summary>
        private string motorCode = string.Empty;
        private string voltageRange = string.Empty;
        private int motorID;
        private enMotorWindingType motorDesign;
        private int motorVoltage;
        private double optimCondPress;
        private double totalSuperheat;
        private double comprRPM;
        private double motorPulley;
        private double drivingMotor;
        private double temp0;
        private double tempCond;
        private double tempCondAmb;
        private double tempAmb;
        private double tempLiquidSubc;
        private double powerConsumFan;
        private double runtime;
        private double cylinderVolume;
        private double tempMidPress;
        private double middlePress;
        private double tempWaterOut;
        private int passCnt;
        private double volFlow;
        private double volFlowMin;
        private double volFlowMax;
        private double flowSpeed;
        private double flowSpeedMax;
        private double pressDrop;
        public int ErrorNr { get { return errorNr; } set { errorNr = value; } }
        public string ErrorTxt { get { return errorTxt; } set { errorTxt = value; } }
        public int Hint1 { get { return hint1; } set { hint1 = value; } }
        public int Hint2 { get { return hint2; } set { hint2 = value; } }
        public int Hint3 { get { return hint3; } set { hint3 = value; } }
        public List<string> HintTxt { get { return hintTxt; } set { hintTxt = value; } }
        public List<string> NormTxt { get { return normTxt; } set { normTxt = value; } }
        public bool ShowAsercomCert { get { return showAsercomCert; } set { showAsercomCert = value; } }
        public bool ShowResultOpened { get { return showResultOpened; } set { showResultOpened = value; } }
        public int ShowMotorversionInfo { get { return showMotorversionInfo; } set { showMotorversionInfo = value; } }
        /// <summary>
        /// Appends to HintTxt and never clears it first. Calling this twice on the same point adds
        /// every text twice, so a caller wanting a fresh list must reset HintTxt itself. Texts are
        /// added in a fixed order: all hint3 texts first, then hint1, then hint2. Within each group
        /// they go from the lowest bit to the highest.
        /// </summary>
        public void GetHintTxt(enLanguage lang)
        {
            // Each mask is decoded only when it is positive. A zero or negative mask adds no
            // texts, and for hint1 that also skips the flag checks.
            if (hint3 > 0)
            {
                int t = 1;
                // t starts at 1 and doubles each pass. After the 32nd shift it becomes 0 and the
                // loop ends, so every bit of the int is tested.
                while (t != 0)
                {
                    if ((hint3 & t) != 0)
                    {
                        // The token name uses the bit's decimal value. Example: hint3 = 5 has bits
                        // 1 and 4 set, which gives lookups "Mess3_1" then "Mess3_4" through
                        // DataBase.Token in the given language.
                        hintTxt.Add(DataBase.Token("Mess3_" + t.ToString(), lang));
                    }
                    t <<= 1;
                }
            }
            if (hint1 > 0)
            {
                int t = 1;
                while (t != 0)
                {
                    if ((hint1 & t) != 0)
                    {
                        hintTxt.Add(DataBase.Token("Mess_" + t.ToString(), lang));
                    }
                    t <<= 1;
                }
                // Either of these two bits turns the certification flag on; neither can turn it
                // off.
                if ((hint1 & 0x10000) != 0)
                    showAsercomCert = true;
                if ((hint1 & 0x40000) != 0)
                    showAsercomCert = true;
                // When both motor bits are set, the second check runs last, so the value ends up
                // as 2.
                if ((hint1 & 0x80000) != 0)
                    showMotorversionInfo = 1;
                if ((hint1 & 0x02000000) != 0)
                    showMotorversionInfo = 2;
            }
            // Decoded like the others, but with the "Mess2_" prefix and no flag side effects.
            if (hint2 > 0)
            {
                int t = 1;
                while (t != 0)
                {
                    if ((hint2 & t) != 0)
                    {
                        hintTxt.Add(DataBase.Token("Mess2_" + t.ToString(), lang));
                    }
                    t <<= 1;
                }
            }
        }
        public List<string> ResultListLegend { get { return resultListLegend; } set { resultListLegend = value; } }
        public List<string> ResultListValues { get { return resultListValues; } set { resultListValues = value; } }
        public int OppointNo { get { return oppointNo; } set { oppointNo = value; } }
        public int RecommOppointNo { get { return recommOppointNo; } set { recommOppointNo = value; } }
        /// <summary>
        /// DiffComprTypes in CalculationOutput reads this value to match points to CO2 steps.
        /// </summary>
        public int CircleNo { get { return cirlceNo; } set { cirlceNo = value; } }
        public int ComprNo { get { return comprNo; } set { comprNo = value; } }
        public string ComprType { get { return comprType; } set { comprType = value; } }
        public enCO2Step Co2Step { get { return co2Step; } set { co2Step = value; } }
        public string ComprTypeMC { get { return comprTypeMC; } set { comprTypeMC = value; } }
        /// <summary>
        /// Used as the key, and its presence as the condition, when CalculationOutput collects
        /// distinct compressor types.
        /// </summary>
        public string ComprTypeInt { get { return comprTypeInt; } set { comprTypeInt = value; } }
        public string CRStep { get { return crStep; } set { crStep = value; } }
        public int CRStepNo { get { return crStepNo; } set { crStepNo = value; } }
        public string CapStep { get { return capStep; } set { capStep = value; } }
        public int CapStepNo { get { return capStepNo; } set { capStepNo = value; } }
        public enOpMode OpMode { get { return opMode; } set { opMode = value; } }
        public int FCFrequence { get { return fcFrequence; } set { fcFrequence = value; } }
        public int FCFrequenceMin { get { return fcFrequenceMin; } set { fcFrequenceMin = value; } }
        public int FCFrequenceMax { get { return fcFrequenceMax; } set { fcFrequenceMax = value; } }
        public double Capacity { get { return capacity; } set { capacity = value; } }
        public double CapacityMin { get { return capacityMin; } set { capacityMin = value; } }
        public double CapacityMax { get { return capacityMax; } set { capacityMax = value; } }
        public double CapacityRatio { get { return capacityRatio; } set { capacityRatio = value; } }
        public double CapacityEvap { get { return capacityEvap; } set { capacityEvap = value; } }
        public double CapacityEvapRatio { get { return capacityEvapRatio; } set { capacityEvapRatio = value; } }
        public double CapacityStnd { get { return capacityStnd; } set { capacityStnd = value; } }
        public double CapacityCond { get { return capacityCond; } set { capacityCond = value; } }
        public double CapacityCondH { get { return capacityCondH; } set { capacityCondH = value; } }
        public double CapacityRequ { get { return capacityRequ; } set { capacityRequ = value; } }
        public double PowerConsum { get { return powerConsum; } set { powerConsum = value; } }
        public double CurrentConsum { get { return currentConsum; } set { currentConsum = value; } }
        public double MaxWorkCurrent { get { return maxWorkCurrent; } set { maxWorkCurrent = value; } }
        public double CosinusPhi { get { return cosinusPhi; } set { cosinusPhi = value; } }
        public double COP { get { return cop; } set { cop = value; } }
        public double COPStnd { get { return copStnd; } set { copStnd = value; } }
        public double COPTotal { get { return copTotal; } set { copTotal = value; } }
        public double EER { get { return eer; } set { eer = value; } }
        public double DisplaceVol { get { return displaceVol; } set { displaceVol = value; } }
        public double DisplaceVolHP { get { return displaceVolHP; } set { displaceVolHP = value; } }
        public double MassFlow { get { return massFlow; } set { massFlow = value; } }
        public double MassFlowFlash { get { return massFlowFlash; } set { massFlowFlash = value; } }
        public double MassFlowECO { get { return massFlowECO; } set { massFlowECO = value; } }
        public double MassFlowLow { get { return massFlowLow; } set { massFlowLow = value; } }
        public double CapacitySubc { get { return capacitySubc; } set { capacitySubc = value; } }
        public double TempECO { get { return tempECO; } set { tempECO = value; } }
        public double PressECO { get { return pressECO; } set { pressECO = value; } }
        public double TempLiquid { get { return tempLiquid; } set { tempLiquid = value; } }
        public double TempLiquidOut { get { return tempLiquidOut; } set { tempLiquidOut = value; } }
        public double TempHotGas { get { return tempHotGas; } set { tempHotGas = value; } }
        public double TempHotGas_PA { get { return tempHotGas_PA; } set { tempHotGas_PA = value; } }
        /// <summary>
        /// An auto property with no backing field. Unlike the fields above, it has no explicit
        /// start value.
        /// </summary>
        public double HGTempCooled { get; set; }
        public double CapacityAddc { get { return capacityAddc; } set { capacityAddc = value; } }
        public double OilVolFlow { get { return oilVolFlow; } set { oilVolFlow = value; } }
        public double OilCoolOutlTemp { get { return oilCoolOutlTemp; } set { oilCoolOutlTemp = value; } }
        public double LiqInjectTemp { get { return liqInjectTemp; } set { liqInjectTemp = value; } }
        public double LiqInjectPress { get { return liqInjectPress; } set { liqInjectPress = value; } }
        public string MotorCode { get { return motorCode; } set { motorCode = value; } }
        public string VoltageRange { get { return voltageRange; } set { voltageRange = value; } }
        public int MotorID { get { return motorID; } set { motorID = value; } }
        public enMotorWindingType MotorDesign { get { return motorDesign; } set { motorDesign = value; } }
        public int MotorVoltage { get { return motorVoltage; } set { motorVoltage = value; } }
        public double OptimCondPress { get { return optimCondPress; } set { optimCondPress = value; } }
        public double TotalSuperheat { get { return totalSuperheat; } set { totalSuperheat = value; } }
        public double ComprRPM { get { return comprRPM; } set { comprRPM = value; } }
        public double MotorPulley { get { return motorPulley; } set { motorPulley = value; } }
        public double DrivingMotor { get { return drivingMotor; } set { drivingMotor = value; } }
        public double Temp0 { get { return temp0; } set { temp0 = value; } }
        public double TempCond { get { return tempCond; } set { tempCond = value; } }
        public double TempCondAmb { get { return tempCondAmb; } set { tempCondAmb = value; } }
        public double TempAmb { get { return tempAmb; } set { tempAmb = value; } }
        public double TempLiquidSubc { get { return tempLiquidSubc; } set { tempLiquidSubc = value; } }
        public double PowerConsumFan { get { return powerConsumFan; } set { powerConsumFan = value; } }
        public double Runtime { get { return runtime; } set { runtime = value; } }
        public double CylinderVolume { get { return cylinderVolume; } set { cylinderVolume = value; } }
        public double TempMidPress { get { return tempMidPress; } set { tempMidPress = value; } }
        public double MiddlePress { get { return middlePress; } set { middlePress = value; } }
        public double TempWaterOut { get { return tempWaterOut; } set { tempWaterOut = value; } }
        public int PassCnt { get { return passCnt; } set { passCnt = value; } }
        public double VolFlow { get { return volFlow; } set { volFlow = value; } }
        public double VolFlowMin { get { return volFlowMin; } set { volFlowMin = value; } }
        public double VolFlowMax { get { return volFlowMax; } set { volFlowMax = value; } }
        public double FlowSpeed { get { return flowSpeed; } set { flowSpeed = value; } }
        public double FlowSpeedMax { get { return flowSpeedMax; } set { flowSpeedMax = value; } }
        public double PressDrop { get { return pressDrop; } set { pressDrop = value; } }
        /// <summary>
        /// Stays null until assigned. Nothing in this class creates it.
        /// </summary>
        public BelraNex.SACP_Single_TORNEVAN_Data TORNEVANData { get; set; } // CO2-Ruecksaugdrossel-Ventildaten

        public double CO2_MEvap { get; set; }
        public double CO2_MCond { get; set; }
    }

    /// <summary>
    /// Plain holder for module texts and settings. The string properties have no start value, so
    /// they are null until set.
    /// </summary>
    public class CalculationModulData
    {
        public enModulID ModulID { get; set; }
        public enLanguage Lang { get; set; }
        public string ModulInfoText { get; set; }
        public string ModulInfoTitle { get; set; }
        public string TrainingInfoText { get; set; }
        public string TrainingInfoURL { get; set; }

        public CalculationModulData()
        {
        }
    }

    /// <summary>
    /// Collects compressor data results keyed by string.
    /// </summary>
    public class CalculationComprData
    {
        /// <summary>
        /// A public field, not a property, so callers can replace the dictionary itself. Adding a
        /// key that is already present throws an ArgumentException.
        /// </summary>
        public Dictionary<string, ComprDataResult> Set = new Dictionary<string, ComprDataResult>();

        public CalculationComprData()
        {
        }
    }

    /// <summary>
    /// Data for one compressor. The list-valued and tech list properties start as empty non-null
    /// objects, while the string auto properties start as null.
    /// </summary>
    public class ComprDataResult
    {
        public int DataOfNumber { get; set; }
        public enMotorWindingType DataOfDesign { get; set; } // Motortyp
        public int DataOfOpVolt { get; set; }
        public enLanguage DataOfLang { get; set; }
        public enUnitSystem DataOfUnits { get; set; }
        public enCountryGroup DataOfCntryGrp { get; set; }
        public enSeries DataOfSeries { get; set; }
        public string Type { get; set; }
        public string TypeTxt { get; set; }
        public enSeries Series { get; set; }
        public enComprKind ComprKind { get; set; }
        public bool OldType { get; set; }
        public enMotorSeries MotorSeries { get; set; }
        public string LimitClass { get; set; }
        /// <summary>
        /// These list properties have setters, so a caller can swap in another list or null. The
        /// private start value only covers a fresh instance.
        /// </summary>
        public List<enRef> Refr { get { return refr; } set { refr = value; } }
        private List<enRef> refr = new List<enRef>();
        public int CRCount { get; set; }
        public float CRSteplessMin { get; set; }
        public string ProductPhoto { get; set; }
        public int FCMin { get; set; }
        public int FCMax { get; set; }
        public int Motorsize { get; set; }
        public double PowerConsumFan50Hz { get; set; }
        public double PowerConsumFan60Hz { get; set; }
        public List<enOpMode> OpModes { get { return opModes; } set { opModes = value; } }
        private List<enOpMode> opModes = new List<enOpMode>();
        public bool DoppelDreieckMotor { get; set; }
        public string DimensionalDrawing { get; set; }
        public List<string> DimensionalDrawings { get { return dimensionalDrawings; } set { dimensionalDrawings = value; } }
        private List<string> dimensionalDrawings = new List<string>();
        public string CAD2DFiles { get; set; }
        public string CAD3DFiles { get; set; }
        public string AccOptionsGroups { get; set; }
        public TechDataResultList TechDataList { get { return techDataList; } set { techDataList = value; } }
        private TechDataResultList techDataList = new TechDataResultList();
        public TechDocuResultList TechDocuList { get { return techDocuList; } set { techDocuList = value; } }
        private TechDocuResultList techDocuList = new TechDocuResultList();
        public string MiniTool { get; set; }

        public ComprDataResult()
        {
        }
    }

    /// <summary>
    /// Technical data rows. Data has no setter, so the list object is fixed, although its rows can
    /// be added or removed.
    /// </summary>
    public class TechDataResultList
    {
        public List<datarow> Data { get { return data; } }
        private List<datarow> data = new List<datarow>();

        /// <summary>
        /// datarow is a struct, so Data[i] returns a copy. Assigning a field through the indexer
        /// does not compile; to change a row, build a new one and store it back at that index. The
        /// value array is null until assigned.
        /// </summary>
        public struct datarow
        {
            public string extra;
            public string legend;
            public string[] value;
        }
    }

    /// <summary>
    /// Accessory option rows. As with TechDataResultList, the list itself cannot be replaced.
    /// </summary>
    public class AccOptionsResultList
    {
        public List<datarow> Data { get { return data; } }
        private List<datarow> data = new List<datarow>();

        /// <summary>
        /// Unlike TechDataResultList.datarow this is a class, so a row taken from Data can be
        /// changed in place and the list sees the change.
        /// </summary>
        public class datarow
        {
            public string title;
            public int partno;
            public int amount;
            public string group;
            public int sort;
            public string type;
            public int defset;
            public int value;
            /// <summary>
            /// Never initialized here, so it is null until a caller assigns a list.
            /// </summary>
            public List<int> valuelist;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// Calculation class for CO2 Booster systems
    /// </summary>
    public class CalculationCO2 : CalculationBase
    {
        /// <summary>
        /// Input index for low temperature stage
        /// </summary>
        private const int STAGE_LT = 0;
        /// <summary>
        /// Input index for medium temperature stage
        /// </summary>
        private const int STAGE_MT = 1;
        /// <summary>
        /// Input index for parallel compressor
        /// </summary>
        private const int STAGE_PA = 2;

        /// <summary>
        /// Holds the CO2 calculation results
        /// </summary>
        private CO2CALC_CO2BoosterDesign_Output co2Output;

        /// <summary>
        /// True if the compressor list should only contain variable speed compressors
        /// </summary>
        public bool firstcompr;

        /// <summary>
        /// Initializes the input values with default values specific for the CO2 calculation
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();
            Input.ModulID = enModulID.CO2;
            Input.ModeCO2 = true;      // target refrigerant is CO2, and calculation is just based on CO2...
            Input.Refrigerant = enRef.R744;
            // These defaults are in the active unit system, so IP and SI use different numbers.
            Input.EfiSeaHeight = Options.UnitSystem == enUnitSystem.IP ? 3000 : 1000;
            Input.EfiTempAmbient  = Options.UnitSystem == enUnitSystem.IP ? 100 : 40;    // 100°F or 40°C
            Input.FCType = enFCType.AllStages;
        }

        /// <summary>
        /// Registers the input changed events
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();
            Input.SystemDesignChanged += Input_SystemDesignChanged;
            Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;
        }

        /// <summary>
        /// Called when the CO2 system design was changed
        /// </summary>
        private void Input_SystemDesignChanged(object sender, EventArgs e)
        {
            // Changing the design switches back to preset capacity mode.
            Input.Flags_PreselCapa = true;
        }

        /// <summary>
        /// Called when the useful superheat is changed
        /// </summary>
        private void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the accessories for CO2 calculation
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();
            CreateExtFrequInverter();
        }

        #region Schema image

        /// <summary>
        /// Initial configuration string for the schema image
        /// </summary>
        private string schemaConfiguration =
@"img;img_bkgnd;0;0;CO2Flow_Base.png
img;img_glbase;80;285;CO2Flow_GLBase.png;0xff00ff
img;img_par;415;207;CO2Flow_ParallelCompressor.png;0xff00ff
img;img_lt;126;358;CO2LtStage.png;0xff00ff
img;img_ac;11;491;CO2Flow_AC.png
img;img_desup;  600;624;CO2Flow_Desuperheater.png
img;img_flash;  103;197;CO2Flow_IHKFlashGas.png;0xff00ff
img;img_lowtemp;103;647;CO2Flow_IHXFlow_Flash.png;0xff00ff
img;img_gliwt;102;306;CO2Flow_GLIWT.png;0xff00ff
img;img_bypass;201;401;CO2_Bypass.png
img;img_hr1;600;45;CO2Flow_HeatReclaim.png
img;img_hr2;458;45;CO2Flow_HeatReclaim.png
img;img_hr3;316;45;CO2Flow_HeatReclaim.png
img;img_ej;80;306;CO2Ejektor.png;0xff00ff
txt;txt_lt_1;631;806;120;30;LT[Nr1=1].T
txt;txt_lt_2;631;680;120;30;LT[Nr1=2].T
txt;txt_lt_3;631;595;120;30;LT[Nr1=3].T
txt;txt_lt_5;  7;708;120;30;LT[Nr1=5].T
txt;txt_lt_11;174;844;120;30;LT[Nr1=11].T
txt;txt_lt_12;418;833;120;30;LT[Nr1=12].T
txt;txt_mt_1;630;419;120;30;MT[Nr1=1].T
txt;txt_mt_2;631;248;120;30;MT[Nr1=2].T
txt;txt_mt_4; 28; 59;120;30;MT[Nr1=4].T
txt;txt_mt_5;  7;265;120;30;MT[Nr1=5].T
txt;txt_mt_7;  0;448;105;30;MT[Nr1=7].T
txt;txt_mt_11;172;607;120;30;MT[Nr1=11].T
txt;txt_mt_12;390;617;120;30;MT[Nr1=12].T
txt;txt_mt_18;400;415;120;30;MT[Nr1=18].T
txt;txt_gl_3;  5;150;120;30;MT[Nr1=3].T
txt;txt_gl_4;  5;370;105;30;MT[Nr1=4].T
txt;txt_gl_5;220;625;120;30;MT[Nr1=5].T
txt;txt_p_21;466;419;120;30;PA[Nr1=21].T
txt;txt_p_22;465;260;120;30;PA[Nr1=22].T
txt;txt_p_24;744; 59;120;30;PA[Nr1=24].T
txt;txt_hr_1;230;150;120;30;HR:RefOutTemp
var;sw_lt;     0
var;sw_par;    0
var;sw_ac;     0
var;sw_desup;  0
var;sw_flash;  0
var;sw_lowtemp;0
var;sw_hr1;0
var;sw_hr2;0
var;sw_hr3;0
var;sw_glb;0
var;sw_gli;0
var;sw_ej;0
expr;x_show_ac;sw_ac & sw_par & !sw_glb
expr;x_show_flash;sw_flash & !sw_glb
expr;x_show_bypass;!sw_par & !sw_glb
expr;x_show_iwt_temp;!sw_par & sw_flash
show;img_glbase;sw_glb
show;img_gliwt;sw_gli
show;img_lt;sw_lt
show;img_par;sw_par
show;img_ac;x_show_ac
show;img_desup;sw_desup
show;img_flash;x_show_flash
show;img_lowtemp;sw_lowtemp
show;img_bypass;x_show_bypass
show;img_hr1;sw_hr1
show;img_hr2;sw_hr2
show;img_hr3;sw_hr3
show;img_ej;sw_ej
show;txt_lt_1;sw_lt
show;txt_lt_2;sw_lt
show;txt_lt_3;sw_desup
show;txt_lt_5;sw_lowtemp
show;txt_lt_11;sw_lt
show;txt_lt_12;sw_lt
show;txt_mt_5;x_show_flash
show;txt_mt_18;x_show_iwt_temp
show;txt_p_21;sw_par
show;txt_p_22;sw_par
show;txt_p_24;sw_par
show;txt_hr_1;sw_hr1
show;txt_gl_3;sw_glb
show;txt_gl_4;sw_glb
show;txt_gl_5;sw_glb
";
        /// <summary>
        /// Holds the dynamic schema image of the CO2 system
        /// </summary>
        private GalreVel.DynamicPicture co2Schema = new GalreVel.DynamicPicture();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="user">Optional user data</param>
        public CalculationCO2(UserData user = null) : base(user)
        {
            // configures the schema image
            co2Schema.Configure(schemaConfiguration, System.IO.Path.Combine(GlobalOptions.PathToImagesDirectory, @"schema\Dynamic"));
        }

        /// <summary>
        /// Returns the inherited CalculationModul for the CO2 calculation class
        /// </summary>
        public override enModulID InheritedModule
        {
            get
            {
                return enModulID.CO2;
            }
        }

        /// <summary>
        /// Creates and returns the schema image for the CO2 system
        /// </summary>
        /// <param name="width">Target image width in pixel</param>
        /// <param name="height">Target image height in pixel</param>
        /// <param name="keepAspectRatio">True, if the image should keep the original aspect ratio</param>
        public Image CreateSchemaPicture(int width, int height, bool keepAspectRatio = true)
        {
            // check if the system design is design two - in this case the LT and compressor image are hidden
            if (Input.SystemDesign == enSystemDesign.CO2GustavLorentzen)
            {
                // design two
                // --> 2 stages: MT compressor + parallel compressor
                co2Schema.SetVariable("sw_glb", 1);
                // The variable names set here must match the var entries in schemaConfiguration.
                // The show and expr lines there decide what becomes visible.
                co2Schema.SetVariable("sw_gli", Input.Flags_CO2IHXParallel ? 1 : 0);
                co2Schema.SetVariable("sw_lt", 0);
                co2Schema.SetVariable("sw_par", 0);
                co2Schema.SetVariable("sw_ac", 0);
                co2Schema.SetVariable("sw_desup", 0);
                co2Schema.SetVariable("sw_flash", 0);
                co2Schema.SetVariable("sw_lowtemp", 0);
                co2Schema.SetVariable("sw_ej", 0);
            }
            else
            {
                // design one
                // --> 3 stages: LT compressor + MT compressor + parallel compressor
                co2Schema.SetVariable("sw_glb", 0);
                co2Schema.SetVariable("sw_gli", 0);
                co2Schema.SetVariable("sw_lt", Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT) ? 1 : 0);
                co2Schema.SetVariable("sw_par", Input.IsCo2ParallelMode ? 1 : 0);
                co2Schema.SetVariable("sw_ac", Input.Flags_CO2ParallelSideload ? 1 : 0);
                co2Schema.SetVariable("sw_desup", (Input.Flags_CO2Deheater && Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT)) ? 1 : 0);
                co2Schema.SetVariable("sw_flash", Input.Flags_CO2IHXParallel ? 1 : 0);
                co2Schema.SetVariable("sw_lowtemp", (Input.Flags_CO2Iwt && Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT)) ? 1 : 0);
                co2Schema.SetVariable("sw_ej", Input.CO2EjectorEnabled ? 1 : 0);
            }
            // Heat recovery images are switched for both designs.
            co2Schema.SetVariable("sw_hr1", Input.GetCo2HeatRecovery(0) ? 1 : 0);
            co2Schema.SetVariable("sw_hr2", Input.GetCo2HeatRecovery(1) ? 1 : 0);
            co2Schema.SetVariable("sw_hr3", Input.GetCo2HeatRecovery(2) ? 1 : 0);
            // calculates the temperature values
            string lt_1 = "";
            string lt_2 = "";
            string lt_3 = "";
            string lt_5 = "";
            string lt_11 = "";
            string lt_12 = "";
            string mt_1 = "";
            string mt_2 = "";
            string mt_4 = "";
            string mt_5 = "";
            string mt_7 = "";
            string mt_11 = "";
            string mt_12 = "";
            string mt_18 = "";
            string gl_3 = "";
            string gl_4 = "";
            string gl_5 = "";
            string p_21 = "";
            string p_22 = "";
            string p_24 = "";
            string hr_1 = "";
            string prefix = Converter.Units(enUnits.Temperature, Options.IpUnits);
            // Without a calculation all texts stay empty. Each stage is read only when its o_Data
            // entry exists, and LT and PA are skipped for the Gustav Lorentzen design.
            if (co2Output != null)
            {
                // 0 = LT
                if (co2Output.o_Data[0] != null && !(Input.SystemDesign == enSystemDesign.CO2GustavLorentzen))
                {
                    lt_1 = FindTemperature(co2Output.o_Data[0], 1, prefix); // TCE = Verflüssigungstemperatur
                    lt_2 = FindTemperature(co2Output.o_Data[0], 2, prefix); // TSC = Überhitzungsgas-Temperatur
                    lt_3 = FindTemperature(co2Output.o_Data[0], 3, prefix); // TRK = HD-Gastemperatur (Rückkühler)
                    lt_5 = FindTemperature(co2Output.o_Data[0], 5, prefix); // TIWT1 = Wasseraustritt stufe 1
                    lt_11 = FindTemperature(co2Output.o_Data[0], 11, prefix);   // Verdampfung = Verdampfungstemperatur
                    lt_12 = FindTemperature(co2Output.o_Data[0], 12, prefix);   // Sauggas-Temperatur
                }
                // 1 = MT
                if (co2Output.o_Data[1] != null)
                {
                    mt_1 = FindTemperature(co2Output.o_Data[1], 1, prefix);
                    mt_2 = FindTemperature(co2Output.o_Data[1], 2, prefix);
                    if (Input.SystemDesign == enSystemDesign.CO2GustavLorentzen)
                    {
                        // design 2 shows the gas line temperatures
                        gl_3 = FindTemperature(co2Output.o_Data[1], 3, prefix);
                        gl_4 = FindTemperature(co2Output.o_Data[1], 4, prefix);
                        // This label shows the MT evaporating input, not a calculated state point.
                        gl_5 = (Input.Temp0Array[1]).ToString("0.0") + prefix;
                    }
                    else
                    {
                        mt_4 = FindTemperature(co2Output.o_Data[1], 4, prefix);
                        mt_5 = FindTemperature(co2Output.o_Data[1], 5, prefix);
                        mt_7 = FindTemperature(co2Output.o_Data[1], 7, prefix);
                        mt_11 = FindTemperature(co2Output.o_Data[1], 11, prefix);
                        mt_12 = FindTemperature(co2Output.o_Data[1], 12, prefix);
                        mt_18 = FindTemperature(co2Output.o_Data[1], 18, prefix);
                    }
                }
                // 2 = Parallel (HK-mode)
                if (co2Output.o_Data[2] != null && !(Input.SystemDesign == enSystemDesign.CO2GustavLorentzen))
                {
                    p_21 = FindTemperature(co2Output.o_Data[2], 21, prefix);    // defrosting
                    p_22 = FindTemperature(co2Output.o_Data[2], 22, prefix);    // air conditionning
                                                                                // no p_23
                    p_24 = FindTemperature(co2Output.o_Data[2], 24, prefix);    // IWT parallel
                }
                // heat recovery
                if (Output != null && Output.Co2HeatRecoveryRes != null)
                {
                    // Only the first heat exchanger's outlet temperature is shown.
                    hr_1 = Output.Co2HeatRecoveryRes.o_HXArray[0].o_RefrOutTemperature.ToString("0.0") + prefix;
                }
            }
            // sets the texts
            co2Schema.SetText("txt_lt_1", lt_1);
            // Every text is set on each call, empty ones included. co2Schema is reused between
            // calls, so a text left unset would keep the value from an earlier picture.
            co2Schema.SetText("txt_lt_2", lt_2);
            co2Schema.SetText("txt_lt_3", lt_3);
            co2Schema.SetText("txt_lt_5", lt_5);
            co2Schema.SetText("txt_lt_11", lt_11);
            co2Schema.SetText("txt_lt_12", lt_12);
            co2Schema.SetText("txt_mt_1", mt_1);
            co2Schema.SetText("txt_mt_2", mt_2);
            co2Schema.SetText("txt_mt_4", mt_4);
            co2Schema.SetText("txt_mt_5", mt_5);
            co2Schema.SetText("txt_mt_7", mt_7);
            co2Schema.SetText("txt_mt_11", mt_11);
            co2Schema.SetText("txt_mt_12", mt_12);
            co2Schema.SetText("txt_mt_18", mt_18);
            co2Schema.SetText("txt_gl_3", gl_3);
            co2Schema.SetText("txt_gl_4", gl_4);
            co2Schema.SetText("txt_gl_5", gl_5);
            co2Schema.SetText("txt_p_21", p_21);
            co2Schema.SetText("txt_p_22", p_22);
            co2Schema.SetText("txt_p_24", p_24);
            co2Schema.SetText("txt_hr_1", hr_1);
            // sets the background to transparent
            co2Schema.TextBackgroundColor = Color.Transparent;
            // ..and returns the image
            return co2Schema.CreateImage(width, height, keepAspectRatio);
        }

        /// <summary>
        /// Calculation helper to find a certain temperature
        /// </summary>
        /// <param name="data">CO2 calculation data</param>
        /// <param name="nr1">SP number to search</param>
        /// <param name="unit">Temperature unit</param>
        /// <returns></returns>
        private string FindTemperature(CO2CALC_CO2Booster_OutData data, int nr1, string unit)
        {
            string text = "";
            // State points are searched by Nr1. The first match wins, null entries are skipped,
            // and an empty string comes back when none matches.
            foreach (CO2CALC_CO2BoosterDesign_SP sp in data.SP)
            {
                if (sp != null)
                {
                    if (sp.Nr1 == nr1)
                    {
                        text = sp.T1.ToString("0.0") + unit;
                        break;
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Lines of a stage's cycle for the p-h diagram, one row per state point line as PHDiagram reads them:
        /// number, enthalpy, pressure and temperature of the start (Nr1) and of the end (Nr2); the ninth column stays empty.
        /// </summary>
        /// <param name="step">LT, MT or PA</param>
        /// <returns>null without calculated state points</returns>
        public object[,] GetPhDiagramData(enCO2Step step)
        {
            // Any step other than LT, MT or PA maps to -1 and returns null.
            int index = step == enCO2Step.LT ? 0 : step == enCO2Step.MT ? 1 : step == enCO2Step.PA ? 2 : -1;
            if (co2Output == null || index < 0 || index >= co2Output.o_Data.Length || co2Output.o_Data[index] == null
                || co2Output.o_Data[index].SP.Length == 0)
            {
                return null;
            }
            CO2CALC_CO2BoosterDesign_SP[] sp = co2Output.o_Data[index].SP;
            // There is one row per state point, so 12 points give a 12 x 9 array. A null state
            // point leaves its row all null.
            object[,] data = new object[sp.Length, 9];
            for (int i = 0; i < sp.Length; i++)
            {
                if (sp[i] != null)
                {
                    data[i, 0] = sp[i].Nr1;
                    data[i, 1] = sp[i].H1;
                    data[i, 2] = sp[i].P1;
                    data[i, 3] = sp[i].T1;
                    data[i, 4] = sp[i].Nr2;
                    data[i, 5] = sp[i].H2;
                    data[i, 6] = sp[i].P2;
                    data[i, 7] = sp[i].T2;
                }
            }
            return data;
        }

        /// <summary>
        /// Gets the list of preset calculation inputs and assigns the result to the Output PresetLegend and PresetValues list
        /// </summary>
        public override void GetPresetList()
        {
            // Legend and value lists are rebuilt from scratch and must stay the same length. Every
            // fill call adds to both or to neither.
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();

            GetPresetList_Fill("SYSTEM");
            GetPresetList_Fill("SERIE");
            GetPresetList_Fill("OPMODE");
            // The order of these calls is the row order of the preset list.
            if (Input.Flags_PreselCapa)
            {
                GetPresetList_Fill("LEIST");
            }
            GetPresetList_Fill("COMPRCNT");
            GetPresetList_Fill("RATIO");
            GetPresetList_Fill("TEMP0");
            GetPresetList_Fill("TEMPC");
            GetPresetList_Fill("TEMPSUC");
            GetPresetList_Fill("TEMPN");
            GetPresetList_Fill("HIGHPRESS");
            GetPresetList_Fill("GASCOOLOUT");
            GetPresetList_Fill("SUBCOOLINT");
            // GetPresetList_Fill for MIDPRESS adds a row even without a value, so it is only
            // called for the flash gas design.
            if (Input.SystemDesign == enSystemDesign.CO2Flashgas)
            {
                GetPresetList_Fill("MIDPRESS");
            }
            if (Input.Flags_CO2ParallelSideload)
            {
                GetPresetList_Fill("KLIMA");
            }
            if (Input.Flags_CO2IHXParallel)
            {
                GetPresetList_Fill("IWTPAR");
            }
            if (Input.Flags_CO2Deheater)
            {
                GetPresetList_Fill("DEHEAT");
            }
            if (Input.Flags_CO2Iwt)
            {
                GetPresetList_Fill("IWTTK");
            }
            GetPresetList_Fill("NETFRQ");
            GetPresetList_Fill("NETVOLT");

            // heat recovery
            GetHeatRecoveryPresetList_Fill("HR_EMPTYLINE");
            GetHeatRecoveryPresetList_Fill("HR_ENABLE");
            GetHeatRecoveryPresetList_Fill("HR_INLETTEMP");
            GetHeatRecoveryPresetList_Fill("HR_OUTETTEMP");
            GetHeatRecoveryPresetList_Fill("HR_CAPACITY");
            GetHeatRecoveryPresetList_Fill("HR_FLUIDCP");
            GetHeatRecoveryPresetList_Fill("HR_MINPINCHPIOINT");
        }

        /// <summary>
        /// This function fills the preset list with a certain item for the heat recovery.
        /// </summary>
        /// <param name="entry">The entry name.</param>
        public void GetHeatRecoveryPresetList_Fill(string entry)
        {
            // first check the general enable
            if (!Input.GetCo2HeatRecovery(0))
            {
                return;
            }
            // now check the other heat recoveries
            bool hx2 = Input.GetCo2HeatRecovery(1);
            // HX 2 and 3 are columns after HX 1. A disabled exchanger leaves its column empty but
            // keeps the tab, so columns stay aligned. For example, HX 1 and 3 enabled gives
            // "1\t\t3".
            bool hx3 = Input.GetCo2HeatRecovery(2);
            switch (entry)
                {
                    case "HR_EMPTYLINE":
                        // empty line
                        Output.PresetLegend.Add("");
                        Output.PresetValues.Add("");
                        break;
                    case "HR_ENABLE":
                        // enable heat exchanger(s)
                        string enable = "1";
                        enable = enable + "\t" + (hx2 ? "2" : "");
                        enable = enable + "\t" + (hx3 ? "3" : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_HX", Options.Lang));
                        Output.PresetValues.Add(enable);
                        break;
                    case "HR_INLETTEMP":
                        // fluid inlet temperature
                        string t1 = ResDbl(Input.GetCo2HcFluidInTemperature(0), enUnits.TempDiff, false);
                        t1 += "\t" + (hx2 ? ResDbl(Input.GetCo2HcFluidInTemperature(1), enUnits.TempDiff, false) : "");
                        t1 += "\t" + (hx3 ? ResDbl(Input.GetCo2HcFluidInTemperature(2), enUnits.TempDiff, false) : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_FluidIn", Options.Lang));
                        Output.PresetValues.Add(t1);
                        break;
                    case "HR_OUTETTEMP":
                        // fluid outlet temperature
                        string t2 = ResDbl(Input.GetCo2HcFluidOutTemperature(0), enUnits.TempDiff, false);
                        t2 += "\t" + (hx2 ? ResDbl(Input.GetCo2HcFluidOutTemperature(1), enUnits.TempDiff, false) : "");
                        t2 += "\t" + (hx3 ? ResDbl(Input.GetCo2HcFluidOutTemperature(2), enUnits.TempDiff, false) : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_FluidOut", Options.Lang));
                        Output.PresetValues.Add(t2);
                        break;
                    case "HR_CAPACITY":
                        // capacity
                        string c = ResDbl(Input.GetCo2HcCapacity(0), enUnits.Capacity, false);
                        c += "\t" + (hx2 ? ResDbl(Input.GetCo2HcCapacity(1), enUnits.Capacity, false) : "");
                        c += "\t" + (hx3 ? ResDbl(Input.GetCo2HcCapacity(2), enUnits.Capacity, false) : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_Heatcap", Options.Lang));
                        Output.PresetValues.Add(c);
                        break;
                    case "HR_FLUIDCP":
                        // fluid cp
                        string cp = ResDbl(Input.GetCo2HcFluidSpecificHeatCapacity(0), enUnits.SpecificHeatCapacity, false);
                        cp += "\t" + (hx2 ? ResDbl(Input.GetCo2HcFluidSpecificHeatCapacity(1), enUnits.SpecificHeatCapacity, false) : "");
                        cp += "\t" + (hx3 ? ResDbl(Input.GetCo2HcFluidSpecificHeatCapacity(2), enUnits.SpecificHeatCapacity, false) : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_SpecHeatCap", Options.Lang));
                        Output.PresetValues.Add(cp);
                        break;
                    case "HR_MINPINCHPIOINT":
                        // min pinch point
                        string mpp = ResDbl(Input.GetCo2HcMinPinchPoint(0), enUnits.TempDiff, false);
                        mpp += "\t" + (hx2 ? ResDbl(Input.GetCo2HcMinPinchPoint(1), enUnits.TempDiff, false) : "");
                        mpp += "\t" + (hx3 ? ResDbl(Input.GetCo2HcMinPinchPoint(2), enUnits.TempDiff, false) : "");
                        Output.PresetLegend.Add(DataBase.Token("GLOB_MinPinchPoint", Options.Lang));
                        Output.PresetValues.Add(mpp);
                        break;
                }
        }

        /// <summary>
        /// This function fills the preset list with a certain item.
        /// </summary>
        /// <param name="entry">The entry name.</param>
        public override void GetPresetList_Fill(string entry)
        {
            string s = "";

            switch (entry)
            {
                case "SYSTEM":
                    Output.PresetLegend.Add(DataBase.Token("PAR_System", Options.Lang));
                    Output.PresetValues.Add(DataBase.Token("SEL_SysDesign_" + Input.SystemDesign.ToString(), Options.Lang));
                    break;

                case "LEIST":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s = ResDbl(Input.CapacityArray[STAGE_LT], enUnits.Capacity, true);
                    }
                    // Values are tab-separated columns: LT, MT and, where shown, PA. A disabled LT
                    // still emits its tab, so MT always stays in the second column.
                    s += "\t";
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
                    {
                        s += ResDbl(Input.CapacityArray[STAGE_MT], enUnits.Capacity, true);
                    }
                    Output.PresetLegend.Add(DataBase.Token("GLOB_KLeis", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "SERIE":
                    // Example: with LT off and MT and PA on, this builds "\tSTD-text\tPA-text".
                    // Without PA the third column is left out altogether.
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s += Converter.SeriesStr(Input.SeriesArray[0], Options.Lang) + "\t";
                    }
                    else
                    {
                        s += "\t";
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
                    {
                        s += Converter.SeriesStr(Input.SeriesArray[1], Options.Lang);
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
                    {
                        s += "\t" + Converter.SeriesStr(Input.SeriesArray[2], Options.Lang);
                    }
                    Output.PresetLegend.Add(DataBase.Token("GLOB_Serie", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "OPMODE":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s += Converter.OpModeStr(Input.OpModeArray[0], Options.Lang) + "\t";
                    }
                    else
                    {
                        s += "\t";
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
                    {
                        s += Converter.OpModeStr(Input.OpModeArray[1], Options.Lang);
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
                    {
                        s += "\t" + Converter.OpModeStr(Input.OpModeArray[2], Options.Lang);
                    }
                    Output.PresetLegend.Add(DataBase.Token("GLOB_Betr", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "COMPRCNT":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s = Input.ComprCountArray[STAGE_LT].ToString() + "\t";
                    }
                    else
                    {
                        s += "\t";
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
                    {
                        s += Input.ComprCountArray[STAGE_MT].ToString();
                    }
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
                    {
                        s += "\t" + Input.ComprCountArray[STAGE_PA].ToString();
                    }
                    Output.PresetLegend.Add(DataBase.Token("PAR_CntCompr", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "RATIO":
                    if (Input.Flags_PreselCapa)
                    {
                        // There are at most ten ratio rows, one per compressor position. The loop
                        // stops at the first position beyond every enabled stage's count. For
                        // example, LT 2 and MT 3 give rows #1 to #3, and row #3 has an empty LT
                        // column.
                        for (int i = 0; i < 10; i++)
                        {
                            bool showLT = i < Input.ComprCountArray[STAGE_LT] && Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT);
                            bool showMT = i < Input.ComprCountArray[STAGE_MT] && Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT);
                            bool showPA = i < Input.ComprCountArray[STAGE_PA] && Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA);
                            if (!showLT && !showMT && !showPA)
                            {
                                break;
                            }
                            if (showLT)
                            {
                                s = ResDbl(Input.ComprRatioArray[STAGE_LT, i], enUnits.Ratio, true);
                            }
                            else
                            {
                                s = "";
                            }
                            s += "\t";
                            if (showMT)
                            {
                                s += ResDbl(Input.ComprRatioArray[STAGE_MT, i], enUnits.Ratio, true);
                            }
                            if (showPA)
                            {
                                s += "\t" + ResDbl(Input.ComprRatioArray[STAGE_PA, i], enUnits.Ratio, true);
                            }
                            Output.PresetLegend.Add("#" + (i + 1));
                            Output.PresetValues.Add(s);
                        }
                    }
                    break;

                case "TEMP0":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s = ResDbl(Input.Temp0Array[0], enUnits.Temperature, false);
                    }
                    s += "\t";
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
                    {
                        s += ResDbl(Input.Temp0Array[1], enUnits.Temperature, false);
                    }
                    Output.PresetLegend.Add(DataBase.Token("GLOB_TTo", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "TEMPC":
                    if (Input.OpModeArray[1] == enOpMode.KA)
                    {
                        // The leading tab puts the value in the MT column.
                        s = "\t" + ResDbl(Input.TempCondArray[1], enUnits.Temperature, false);
                        Output.PresetLegend.Add(DataBase.Token("GLOB_TTc", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "HIGHPRESS":
                    if (Input.OpModeArray[1] == enOpMode.HK)
                    {
                        s = "\t";
                        if (Input.Flags_CO2HighPressure)
                        {
                            s += ResDbl(Input.HighPressure, enUnits.Pressure, true);
                        }
                        else
                        {
                            s += "Auto";
                        }
                        Output.PresetLegend.Add(DataBase.Token("GLOB_Highpressure", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "MIDPRESS":
                    if (Input.SystemDesign == enSystemDesign.CO2Flashgas)
                    {
                        EditResult[] er = GetMediumPressureEdit(false);
                        // GetMediumPressureEdit returns three entries: a null at 0, the pressure
                        // at 1 and the derived temperature at 2.
                        if (er.Length > 2)
                        {
                            s += "\t" + er[1].Text + " " + er[1].Unit + " / " + er[2].Text + " " + er[2].Unit;
                        }
                    }
                    Output.PresetLegend.Add(DataBase.Token("F2HK_MDrk", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "GASCOOLOUT":
                    if (Input.OpModeArray[1] == enOpMode.HK)
                    {
                        s = "\t" + ResDbl(Input.TempGasCooler, enUnits.Temperature, false);
                        Output.PresetLegend.Add(DataBase.Token("HHK_GasCoolingOutlet", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "SUBCOOLINT":
                    if (Input.OpModeArray[1] == enOpMode.KA)
                    {
                        EditResult[] er = GetSubCoolIntEdit(false);
                        s = "\t" + er[1].Text + er[1].Unit;
                        Output.PresetLegend.Add(DataBase.Token("PAR_TLCrel", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "SUBCOOLEXT":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s = ResDbl(Input.TempSubCoolExtArray[0], enUnits.TempDiff, false);
                    }
                    s += "\t" + ResDbl(Input.TempSubCoolExtArray[1], enUnits.TempDiff, false);
                    Output.PresetLegend.Add(DataBase.Token("FCO2_SubCoolExt", Options.Lang));
                    Output.PresetValues.Add(s);
                    break;

                case "TEMPSUC":
                    {
                        // The edit getters used here also write their value back into Input and
                        // change co2step.
                        EditResult[] er = GetCO2TempSuctionEdit(false);
                        if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                        {
                            s = er[0].Text + " " + er[0].Unit;
                        }
                        s += "\t" + er[1].Text + " " + er[1].Unit;
                        Output.PresetLegend.Add(DataBase.Token("FCO2_EvapSuperheat", Options.Lang));
                        Output.PresetValues.Add(s);
                        break;
                    }

                case "TEMPN":
                    {
                        EditResult[] er = GetCO2UsefulSuperheatEdit(false);
                        if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                        {
                            s = er[0].Text + " " + er[0].Unit;
                        }
                        s += "\t" + er[1].Text + " " + er[1].Unit;
                        if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
                        {
                            s += "\t" + er[2].Text + " " + er[2].Unit;
                        }
                        Output.PresetLegend.Add(DataBase.Token("FCO2_SuperhSuctLine", Options.Lang));
                        Output.PresetValues.Add(s);
                        break;
                    }

                case "DEHEAT":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        s = ResDbl(Input.TempDeheatArray[0], enUnits.Temperature, false) + "\t";
                        Output.PresetLegend.Add(DataBase.Token("cadnote_desuperheater", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "IWTTK":
                    if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                    {
                        EditResult er = GetCO2IwtTkStufeEdit(false);
                        s = er.Text + " " + er.Unit + "\t";
                        Output.PresetLegend.Add(DataBase.Token("FCO2_IWTTK", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "NETFRQ":
                    {
                        GetPowerFreqListResult er = GetPowerFreqList(false);
                        // The value comes from the entry the list reports as selected. The
                        // trailing tab fills the LT column.
                        s = er.Data[er.NewItemIndex].text + "\t";
                        Output.PresetLegend.Add(DataBase.Token("GLOB_NetFreq", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "NETVOLT":
                    {
                        GetMotorListResult er = GetMotorList();
                        s = er.Data[er.NewItemIndex].text + "\t";
                        Output.PresetLegend.Add(DataBase.Token("GLOB_NetVolt", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "KLIMA":
                    if (Input.IsCo2ParallelMode)
                    {
                        // Two leading tabs put the value in the PA column.
                        s = "\t\t" + ResDbl(Input.Co2ParallelSideloadCapacity, enUnits.Capacity, false);
                        Output.PresetLegend.Add(DataBase.Token("FCO2_ParallelSideload", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                case "IWTPAR":
                    // For the Gustav Lorentzen design the IHX value is taken from the edit control
                    // and shown in the MT column. Otherwise it appears only in parallel mode, in
                    // the PA column.
                    if (Input.SystemDesign == enSystemDesign.CO2GustavLorentzen)
                    {
                        EditResult er = GetIHXParallelEdit(false);
                        s = "\t" + er.Text + " " + er.Unit;
                        Output.PresetLegend.Add(DataBase.Token("FCO2_IHX", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    else if (Input.IsCo2ParallelMode)
                    {
                        s = "\t\t" + ResDbl(Input.Co2IHXParallelCapacity, enUnits.TempDiff, false);
                        Output.PresetLegend.Add(DataBase.Token("FCO2_IHXParallel", Options.Lang));
                        Output.PresetValues.Add(s);
                    }
                    break;

                default:
                    // call base item
                    #region Call Base-Logic
                    base.GetPresetList_Fill(entry);
                    #endregion
                    break;
            }

        }
        #region Berechne/ Calculate
        /// <summary>
        /// This function makes a complete CO2 booster system calculation and a possible heat recovery calculation.
        /// The function is using the built-in flags to determine the checkbox and radiobutton states.
        /// The function <see cref="CalculationError"/> returns 0, if the calculation process was successful, or with an error code,g
        /// when an error occured.
        /// </summary>
        public override void Calculate()
        {
            CalculateSingle();
        }

        /// <summary>
        /// Returns the CO2 calculation results
        /// </summary>
        public CO2CALC_CO2BoosterDesign_Output Co2Output
        {
            get
            {
                return co2Output;
            }
        }


        /// <summary>
        /// This function will split the given hint-number into atomar one-bit hint entrys and adds the splitted entrys into the given hints variable.
        /// This is requierd to get hint texts for the calculation results.
        /// </summary>
        /// <param name="hint">Hint to be splitted</param>
        /// <param name="hints">List of splitted hints were the atomar hints has to be added</param>
        public virtual void Calculate_SplitHints(int hint, ref List<int> hints)
        {
            // Zero and negative values add nothing.
            if (hint > 0)
            {
                // The mask starts at bit 0 and shifts left until it overflows to zero, so every
                // bit of the int is tested once. Because hint must be positive, bit 31 is never
                // set. For example, hint 6 adds 2 and 4. A value already in the list is not added
                // again, so the hints of all compressors of a stage merge into one list of
                // distinct bits, in the order they first appear.
                for (int p = 1; p != 0; p <<= 1)
                {
                    if (((hint & p) != 0) && (!hints.Contains(p)))
                    {
                        hints.Add(p);
                    }
                }
            }
        }

        /// <summary>
        /// This function makes a complete CO2 booster system calculation and a possible heat recovery calculation.
        /// The function is using the built-in flags to determine the checkbox and radiobutton states.
        /// The function <see cref="CalculationError"/> returns 0, if calculation process was successful, or with an error code,g
        /// when an error occured.
        /// </summary>
        public override void CalculateSingle()
        {
            int err = 0;
            string err_text = "";

            // Output is cleared first, so results and hints of the previous run never mix with
            // this one.
            Output.Clear();

            // This is forced again on every run, whatever happened to the flag since
            // InitInputData.
            Input.ModeCO2 = true;

            #region General Calculation Process
            // save in history
            WriteUserHistory(enLoggingEvents.LogEvent_start_calculation);

            // Bereitet den Ergebnis-Headertext/ Register of results
            GetPresetList();

            // heat recovery calculation
            HeatRecovery_Design hrCalculation = null;

            #region CO2 Design-Berechnung/ CO2 design calculation
            // prepare co2 calculation
            CO2CALC_CO2BoosterDesign co2Calculation = new CO2CALC_CO2BoosterDesign(Input, Options);
            // clears the CO2 output
            co2Output = null;
            // perform calculation
            try
            {
                // The design runs only when Output has no fatal error recorded. Otherwise the
                // fixed code below is reported with the PAR_noBcalc text.
                if (Output.FatalErrorNr >= 0)
                {
                    err = co2Calculation.Invoke(false);
                    // returns output object
                    co2Output = co2Calculation.Output;
                    if (err < 0)
                    {
                        // retrieves the step name where the error looks
                        switch (co2Output.o_Err2)
                        {
                            case -1:
                                err_text = GetCO2StepName(enCO2Step.LT);
                                break;
                            case -2:
                                err_text = GetCO2StepName(enCO2Step.MT);
                                break;
                            case -3:
                                err_text = GetCO2StepName(enCO2Step.PA);
                                break;
                            default:
                                if (Input.SystemDesign == enSystemDesign.CO2GustavLorentzen)
                                {
                                    err_text = "";
                                }
                                else
                                {
                                    err_text = "[" + co2Output.o_Err2 + "]";
                                }
                                break;
                        }
                        // Error text layout: the step name, then the Err_ token for the positive
                        // code, then the engine message if it is not blank, then the code in
                        // brackets. For example, err -12 with o_Err2 -2 gives "<MT name>: <Err_12
                        // text> [12]".
                        err_text += ": " + DataBase.Token("Err_" + (err * -1).ToString(), Options.Lang);
                        if (!String.IsNullOrEmpty(co2Output.o_Err.Trim()))
                        {
                            err_text += ": " + co2Output.o_Err;
                        }
                        err_text += " [" + (err * -1) + "]";
                    }
                }
                else
                {
                    err = -999952;
                    err_text = DataBase.Token("PAR_noBcalc", Options.Lang);
                }
            }
            catch (Exception e)
            {
                err = -99998;
                err_text = "Internal Error [" + e.Message + "]";
            }
            #endregion

            #region Heat recovery (when c02 calculation was succesful)
            // Heat recovery runs only after a successful design. Its own err replaces the design
            // result, so a heat recovery failure also suppresses every stage row below.
            if (err == 0)
            {
                // check if any heat recovery should be calculated
                if (Input.GetCo2HeatRecovery(0) ||
                    Input.GetCo2HeatRecovery(1) ||
                    (Input.IsCo2ParallelMode && Input.GetCo2HeatRecovery(2)))
                {
                    // now calculate the heat recovery
                    hrCalculation = new HeatRecovery_Design(Input, co2Calculation);
                    try
                    {
                        err = hrCalculation.Invoke(false);
                        if (err == 0)
                        {
                            Output.Co2HeatRecoveryRes = hrCalculation.Output;
                        }
                        else
                        {
                            if (hrCalculation.Output.o_Err2 == 0)
                            {
                                err_text = DataBase.Token("GLOB_HR", Options.Lang);
                            }
                            else
                            {
                                err_text = DataBase.Token("GLOB_HX", Options.Lang) + " " + hrCalculation.Output.o_Err2;
                            }
                            err_text += ": " + DataBase.Token("Err_" + (err * -1), Options.Lang);
                            err_text += " [" + (err * -1) + "]";
                        }
                    }
                    catch (Exception e)
                    {
                        err = -99998;
                        err_text = "Internal Error [" + e.Message + "]";
                    }
                }
            }
            #endregion

            // With a negative err no rows are filled, but Co2BoosterDesignRes is still assigned
            // below and may hold a partial output or null.
            if (err < 0)
            {
                Output.FatalErrorNr = err;
                Output.FatalErrorTxt = err_text;
            }
            else
            {
                #region fill results
                OpPointResult pResult = null;
                OpPointResult Circle;
                List<int> hints1;
                List<int> hints2;
                List<int> hints3;
                string hintext;
                // step = 0 / LT
                if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
                {
                    // CircleNo is the step index plus one (1 LT, 2 MT, 3 PA). ComprNo 0 marks the
                    // stage summary row. GetResultMatrix_Head and the limit drawing filter on
                    // both.
                    Circle = new OpPointResult()
                    {
                        OppointNo = 0,
                        CircleNo = 1,    // LT
                        ComprNo = 0,
                        CRStepNo = 0,
                        Capacity = co2Output.o_Data[0].QC,
                        CapacityEvap = co2Output.o_Data[0].QU,
                        CapacityEvapRatio = co2Output.o_Data[0].Part * 100,
                        PowerConsum = co2Output.o_Data[0].P,
                        CurrentConsum = co2Output.o_Data[0].I,
                        COP = co2Output.o_Data[0].E,
                        MassFlow = co2Output.o_Data[0].M,
                        MassFlowFlash = co2Output.o_Data[0].MFG,
                        TempHotGas = co2Output.o_Data[0].TH,
                        OptimCondPress = co2Output.o_Data[0].PC,
                        TotalSuperheat = co2Output.o_Data[0].TS,
                        CapacityCond = co2Output.o_Data[0].QC,
                        CapacityCondH = co2Output.o_Data[0].QC,
                        Co2Step = enCO2Step.LT,
                        CO2_MEvap = co2Output.o_Data[0].MEvap,
                        CO2_MCond = co2Output.o_Data[0].MCond
                    };
                    pResult = Circle;
                    // hints
                    hints1 = new List<int>();
                    hints2 = new List<int>();
                    hints3 = new List<int>();
                    foreach (CO2CALC_CO2Booster_CompData compr in co2Output.o_Data[0].CompData)
                    {
                        Calculate_SplitHints(compr.hint1, ref hints1);
                        Calculate_SplitHints(compr.hint2, ref hints2);
                        Calculate_SplitHints(compr.hint3, ref hints3);
                    }
                    hintext = GetCO2StepName(enCO2Step.LT);
                    if (!String.IsNullOrWhiteSpace(hintext))
                    {
                        hintext += ": ";
                    }
                    foreach (int hint in hints1)
                    {
                        Circle.HintTxt.Add(hintext + DataBase.Token("Mess_" + hint, Options.Lang));
                    }
                    foreach (int hint in hints2)
                    {
                        Circle.HintTxt.Add(hintext + DataBase.Token("Mess2_" + hint, Options.Lang));
                    }
                    foreach (int hint in hints3)
                    {
                        Circle.HintTxt.Add(hintext + DataBase.Token("Mess3_" + hint, Options.Lang));
                    }
                    // add to the result list
                    Output.CalcResList.Add(Circle);

                    // pressor(s)
                    for (int ii = 1; ii <= Input.ComprCountArray[0]; ii++)
                    {
                        // CompData must hold at least as many entries as ComprCountArray gives for
                        // LT, or the index ii - 1 runs past its end.
                        Circle = new OpPointResult()
                        {
                            OppointNo = 0,
                            CircleNo = 1,    // LT
                            ComprNo = ii,
                            CRStepNo = 1,
                            ComprType = co2Output.o_Data[0].CompData[ii - 1].Typ.Trim(),
                            ComprTypeInt = Converter.InternalComprName(co2Output.o_Data[0].CompData[ii - 1].Typ.Trim(), "CO2"),
                            Capacity = co2Output.o_Data[0].CompData[ii - 1].QC,
                            CapacityEvap = co2Output.o_Data[0].CompData[ii - 1].QU,
                            CapacityEvapRatio = co2Output.o_Data[0].CompData[ii - 1].Part * 100,
                            PowerConsum = co2Output.o_Data[0].CompData[ii - 1].P,
                            CurrentConsum = co2Output.o_Data[0].CompData[ii - 1].I,
                            VoltageRange = co2Output.o_Data[0].CompData[ii - 1].VR,
                            CapacityCond = co2Output.o_Data[0].CompData[ii - 1].QC,
                            CapacityCondH = co2Output.o_Data[0].CompData[ii - 1].QC,
                            COP = co2Output.o_Data[0].CompData[ii - 1].EN,
                            MassFlow = co2Output.o_Data[0].CompData[ii - 1].M,
                            TempHotGas = co2Output.o_Data[0].CompData[ii - 1].TH,
                            TotalSuperheat = co2Output.o_Data[0].CompData[ii - 1].TS,
                            FCFrequence = co2Output.o_Data[0].CompData[ii - 1].FCF,
                            FCFrequenceMin = co2Output.o_Data[0].CompData[ii - 1].FCFmin,
                            FCFrequenceMax = co2Output.o_Data[0].CompData[ii - 1].FCFmax,
                            DisplaceVol = co2Output.o_Data[0].CompData[ii - 1].VG,
                            Co2Step = enCO2Step.LT
                        };
                        // add to the result list
                        Output.CalcResList.Add(Circle);
                    }
                }
                // step = 1 / MT
                Circle = new OpPointResult()
                {
                    OppointNo = 0,
                    CircleNo = 2,    // MT
                    ComprNo = 0,
                    CRStepNo = 0,
                    Capacity = co2Output.o_Data[1].QC,
                    CapacityEvap = co2Output.o_Data[1].QU,
                    CapacityEvapRatio = co2Output.o_Data[1].Part * 100,
                    PowerConsum = co2Output.o_Data[1].P,
                    CurrentConsum = co2Output.o_Data[1].I,
                    COP = co2Output.o_Data[1].E,
                    MassFlow = co2Output.o_Data[1].M,
                    MassFlowFlash = co2Output.o_Data[1].MFG,
                    TempHotGas = co2Output.o_Data[1].TH,
                    OptimCondPress = co2Output.o_Data[1].PC,
                    TotalSuperheat = co2Output.o_Data[1].TS,
                    CapacityCond = co2Output.o_Data[1].QC,
                    CapacityCondH = co2Output.o_Data[1].QC,
                    Co2Step = enCO2Step.MT,
                    CO2_MEvap = co2Output.o_Data[1].MEvap,
                    CO2_MCond = co2Output.o_Data[1].MCond
                };
                // pResult is set only once, by the first enabled stage. Later stages attach their
                // hints to that row instead of their own.
                if (pResult == null)
                {
                    pResult = Circle;   // for cascade
                }
                // hints (collected at the first stage result)
                hints1 = new List<int>();
                hints2 = new List<int>();
                hints3 = new List<int>();
                foreach (CO2CALC_CO2Booster_CompData compr in co2Output.o_Data[1].CompData)
                {
                    Calculate_SplitHints(compr.hint1, ref hints1);
                    Calculate_SplitHints(compr.hint2, ref hints2);
                    Calculate_SplitHints(compr.hint3, ref hints3);
                }
                hintext = GetCO2StepName(enCO2Step.MT);
                if (hintext.Length > 0)
                {
                    hintext += ": ";
                }
                // Because pResult is the first stage row created, MT hints go onto the LT summary
                // row when LT is enabled, and onto the MT row only when it is not. The step-name
                // prefix keeps them apart.
                foreach (int hint in hints1)
                {
                    pResult.HintTxt.Add(hintext + DataBase.Token("Mess_" + hint, Options.Lang));
                }
                foreach (int hint in hints2)
                {
                    pResult.HintTxt.Add(hintext + DataBase.Token("Mess2_" + hint, Options.Lang));
                }
                foreach (int hint in hints3)
                {
                    pResult.HintTxt.Add(hintext + DataBase.Token("Mess3_" + hint, Options.Lang));
                }
                // add to the result list
                Output.CalcResList.Add(Circle);
                // pressor(s)
                for (int ii = 1; ii <= Input.ComprCountArray[1]; ii++)
                {
                    // MT compressor rows follow ComprCountArray[1], so CompData of o_Data[1] needs
                    // at least that many entries.
                    Circle = new OpPointResult()
                    {
                        OppointNo = 0,
                        CircleNo = 2,    // MT
                        ComprNo = ii,
                        CRStepNo = 1,
                        ComprType = co2Output.o_Data[1].CompData[ii - 1].Typ.Trim(),
                        ComprTypeInt = Converter.InternalComprName(co2Output.o_Data[1].CompData[ii - 1].Typ.Trim(), "CO2"),
                        Capacity = co2Output.o_Data[1].CompData[ii - 1].QC,
                        CapacityEvap = co2Output.o_Data[1].CompData[ii - 1].QU,
                        CapacityEvapRatio = co2Output.o_Data[1].CompData[ii - 1].Part * 100,
                        PowerConsum = co2Output.o_Data[1].CompData[ii - 1].P,
                        CurrentConsum = co2Output.o_Data[1].CompData[ii - 1].I,
                        VoltageRange = co2Output.o_Data[1].CompData[ii - 1].VR,
                        CapacityCond = co2Output.o_Data[1].CompData[ii - 1].QC,
                        CapacityCondH = co2Output.o_Data[1].CompData[ii - 1].QC,
                        COP = co2Output.o_Data[1].CompData[ii - 1].EN,
                        MassFlow = co2Output.o_Data[1].CompData[ii - 1].M,
                        TempHotGas = co2Output.o_Data[1].CompData[ii - 1].TH,
                        TotalSuperheat = co2Output.o_Data[1].CompData[ii - 1].TS,
                        FCFrequence = co2Output.o_Data[1].CompData[ii - 1].FCF,
                        FCFrequenceMin = co2Output.o_Data[1].CompData[ii - 1].FCFmin,
                        FCFrequenceMax = co2Output.o_Data[1].CompData[ii - 1].FCFmax,
                        DisplaceVol = co2Output.o_Data[1].CompData[ii - 1].VG,
                        Co2Step = enCO2Step.MT
                    };
                    // add to the result list
                    Output.CalcResList.Add(Circle);
                }
                // Step = 2 / Parallel
                if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
                {
                    Circle = new OpPointResult()
                    {
                        OppointNo = 0,
                        CircleNo = 3,    // Parallel
                        ComprNo = 0,
                        CRStepNo = 0,
                        Capacity = co2Output.o_Data[2].QC,
                        CapacityEvap = co2Output.o_Data[2].QU,
                        CapacityEvapRatio = co2Output.o_Data[2].Part * 100,
                        PowerConsum = co2Output.o_Data[2].P,
                        CurrentConsum = co2Output.o_Data[2].I,
                        COP = co2Output.o_Data[2].E,
                        MassFlow = co2Output.o_Data[2].M,
                        MassFlowFlash = co2Output.o_Data[2].MFG,
                        TempHotGas = co2Output.o_Data[2].TH,
                        OptimCondPress = co2Output.o_Data[2].PC,
                        TotalSuperheat = co2Output.o_Data[2].TS,
                        CapacityCond = co2Output.o_Data[2].QC,
                        CapacityCondH = co2Output.o_Data[2].QC,
                        Co2Step = enCO2Step.PA,
                        CO2_MEvap = co2Output.o_Data[2].MEvap,
                        CO2_MCond = co2Output.o_Data[2].MCond
                    };
                    if (pResult == null)
                    {
                        pResult = Circle;   // for cascade
                    }
                    // hints (collected at the first stage result)
                    hints1 = new List<int>();
                    hints2 = new List<int>();
                    hints3 = new List<int>();
                    foreach (CO2CALC_CO2Booster_CompData compr in co2Output.o_Data[2].CompData)
                    {
                        Calculate_SplitHints(compr.hint1, ref hints1);
                        Calculate_SplitHints(compr.hint2, ref hints2);
                        Calculate_SplitHints(compr.hint3, ref hints3);
                    }
                    hintext = GetCO2StepName(enCO2Step.PA);
                    if (hintext.Length > 0)
                    {
                        hintext += ": ";
                    }
                    foreach (int hint in hints1)
                    {
                        pResult.HintTxt.Add(hintext + DataBase.Token("Mess_" + hint, Options.Lang));
                    }
                    foreach (int hint in hints2)
                    {
                        pResult.HintTxt.Add(hintext + DataBase.Token("Mess2_" + hint, Options.Lang));
                    }
                    foreach (int hint in hints3)
                    {
                        pResult.HintTxt.Add(hintext + DataBase.Token("Mess3_" + hint, Options.Lang));
                    }
                    // add to the result list
                    Output.CalcResList.Add(Circle);

                    // pressor(s)
                    for (int ii = 1; ii <= co2Output.o_Data[2].NC; ii++)
                    {
                        // The parallel stage takes its row count from the engine's NC, not from
                        // ComprCountArray.
                        Circle = new OpPointResult()
                        {
                            OppointNo = 0,
                            CircleNo = 3,    // Parallel
                            ComprNo = ii,
                            CRStepNo = 1,
                            ComprType = co2Output.o_Data[2].CompData[ii - 1].Typ.Trim(),
                            ComprTypeInt = Converter.InternalComprName(co2Output.o_Data[2].CompData[ii - 1].Typ.Trim(), "CO2"),
                            Capacity = co2Output.o_Data[2].CompData[ii - 1].QC,
                            CapacityEvap = co2Output.o_Data[2].CompData[ii - 1].QU,
                            CapacityEvapRatio = co2Output.o_Data[2].CompData[ii - 1].Part * 100,
                            PowerConsum = co2Output.o_Data[2].CompData[ii - 1].P,
                            CurrentConsum = co2Output.o_Data[2].CompData[ii - 1].I,
                            VoltageRange = co2Output.o_Data[2].CompData[ii - 1].VR,
                            CapacityCond = co2Output.o_Data[2].CompData[ii - 1].QC,
                            CapacityCondH = co2Output.o_Data[2].CompData[ii - 1].QC,
                            COP = co2Output.o_Data[2].CompData[ii - 1].EN,
                            MassFlow = co2Output.o_Data[2].CompData[ii - 1].M,
                            TempHotGas = co2Output.o_Data[2].CompData[ii - 1].TH,
                            TotalSuperheat = co2Output.o_Data[2].CompData[ii - 1].TS,
                            FCFrequence = co2Output.o_Data[2].CompData[ii - 1].FCF,
                            FCFrequenceMin = co2Output.o_Data[2].CompData[ii - 1].FCFmin,
                            FCFrequenceMax = co2Output.o_Data[2].CompData[ii - 1].FCFmax,
                            DisplaceVol = co2Output.o_Data[2].CompData[ii - 1].VG,
                            Co2Step = enCO2Step.PA
                        };
                        // add to the result list
                        Output.CalcResList.Add(Circle);
                    }
                }
                // eer coefficient
                Output.EERCoeff = co2Output.o_E;
                Output.EERCoeff_s = ResDbl(Output.EERCoeff, enUnits.CoP);
            }    // end fill results

            #endregion
            #endregion

            // set CO2 output
            Output.Co2BoosterDesignRes = co2Output;

            // result columns heading/ result matrix
            Output.NormTxt = GetNormen();
            // GetResultMatrix sets co2step while building each block, so after a calculation it
            // holds the last block's step.
            GetResultMatrix();
        }

        #endregion
        #region Resultmatrix
        /// <summary>
        /// This function fills the result-matrix-object for each result columns.
        /// </summary>
        public override void GetResultMatrix()
        {
            // result heading
            Output.ResMatrix.Mx.Clear();

            // print 3 stages 
            // 1= LT stage
            if (Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT)) { 
                // Each block sets co2step before its head. GetResultMatrix_Head and
                // GetResultMatrix_Row work on that step only.
                co2step = enCO2Step.LT;

                GetResultMatrix_Head();
                // unloading
                GetResultMatrix_Row("GLOB_VdpfL", "");
                if (Input.OpModeArray[1] == enOpMode.HK)
                {
                    GetResultMatrix_Row("GLOB_VdpfM", "");
                }
                GetResultMatrix_Row("PAR_outPct", "");

                // Compress power
                GetResultMatrix_Row("GLOB_LAufn", "");

                //Power consumption
                GetResultMatrix_Row("GLOB_Strom", "");
                GetResultMatrix_Row("GLOB_SpannBer", "");
                GetResultMatrix_Row("GLOB_Mass", "");
                GetResultMatrix_Row("GLOB_totSuperheat", "");
                GetResultMatrix_Row("GLOB_HGTemp", "");

                // The overview matrix is built only inside the LT block.
                GetResultMatrix_Ovw();
            }

            //Print 2 stages
            // 2 MT (unter/ oder über 54 °C)
            co2step = enCO2Step.MT;

            GetResultMatrix_Head();

            // unloading
            GetResultMatrix_Row("GLOB_VdpfL", "");
            if (Input.OpModeArray[1] == enOpMode.HK)
            {
                GetResultMatrix_Row("GLOB_VdpfM", "");
            }
            else
            {
                GetResultMatrix_Row("GLOB_MC", "");
            }
            GetResultMatrix_Row("PAR_outPct", "");

            // cooling or heating capacity
            if (Input.OpModeArray[(int)co2step] == enOpMode.KA)
            {
                GetResultMatrix_Row("GLOB_QC", "");
            }
            else
            {
                if (Options.CalcWithHeatLoss)
                {
                    GetResultMatrix_Row("GLOB_QHGas", "");
                }
                else
                {
                    GetResultMatrix_Row("GLOB_QCGas", "");
                }
                GetResultMatrix_Row("GLOB_MCGas", "");
            }
            GetResultMatrix_Row("GLOB_LAufn", "");

            // power consumption
            GetResultMatrix_Row("GLOB_Strom", "");
            GetResultMatrix_Row("GLOB_SpannBer", "");
            GetResultMatrix_Row("GLOB_Mass", "");
            if (Input.SystemDesign != enSystemDesign.CO2GustavLorentzen)
            {
                // CO2 measurements in grams per second (g/s) for design 2 is not required
                if (!Input.IsCo2ParallelMode)
                {
                    GetResultMatrix_Row("GLOB_MassFlash", "");
                }
                GetResultMatrix_Row("GLOB_totSuperheat", "");
            }
            GetResultMatrix_Row("GLOB_HGTemp", "");
            GetResultMatrix_Row("HHK_optHPress", "");

            // The parallel block follows IsCo2ParallelMode, not the PA stage flag used when the
            // result rows were filled.
            if (Input.IsCo2ParallelMode)
            {
                // print parallel
                co2step = enCO2Step.PA;
                GetResultMatrix_Head();
                // offloading
                if (Input.Flags_CO2ParallelSideload)
                {
                    GetResultMatrix_Row("GLOB_VdpfL", "");
                }
                GetResultMatrix_Row("PAR_outPct", "");
                // Compress power
                GetResultMatrix_Row("GLOB_LAufn", "");
                // power consumption
                GetResultMatrix_Row("GLOB_Strom", "");
                GetResultMatrix_Row("GLOB_SpannBer", "");
                GetResultMatrix_Row("GLOB_Mass", "");
                GetResultMatrix_Row("GLOB_totSuperheat", "");
                GetResultMatrix_Row("GLOB_HGTemp", "");
            }
            // The ejector block needs the ejector flag, ejector data and at least one ejector,
            // because the head and rows index EjectorData up to NE.
            if (Input.CO2EjectorEnabled && 
                Output.Co2BoosterDesignRes != null &&
                Output.Co2BoosterDesignRes.o_EjectorData != null &&
                Output.Co2BoosterDesignRes.o_EjectorData.NE > 0)
            {
                // print ejector block
                GetResultMatrix_EjektorHead();
                GetResultMatrix_EjektorRow("GLOB_Utilization", false);
                GetResultMatrix_EjektorRow("GLOB_PLift", true);
                GetResultMatrix_EjektorRow("GLOB_MMF", false);
                GetResultMatrix_EjektorRow("GLOB_SMF", false);
                GetResultMatrix_EjektorRow("GLOB_ER", false);
            }
            if (Output.Co2HeatRecoveryRes != null)
            {
                // rowNr counts from 1. Every third row (3, 6) gets the STD3 style.
                int rowNr = 0;
                // print the heat recovery block
                GetResultMatrix_HeatRecoveryHead();
                GetResultMatrix_HeatRecoveryRow("GLOB_MassflowFluid", ++rowNr);
                GetResultMatrix_HeatRecoveryRow("GLOB_InletDeltaT", ++rowNr);
                GetResultMatrix_HeatRecoveryRow("GLOB_OutletDeltaT", ++rowNr);
                GetResultMatrix_HeatRecoveryRow("GLOB_PinchPoint", ++rowNr);
                GetResultMatrix_HeatRecoveryRow("GLOB_LogDeltaT", ++rowNr);
                GetResultMatrix_HeatRecoveryRow("GLOB_CO2Outlet", ++rowNr);
            }
        }

        /// <summary>
        /// This function fills the table head result-matrix-object for the ejector result columns.
        /// </summary>
        public void GetResultMatrix_EjektorHead()
        {
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            Output.ResMatrix.Mx.Add(row);

            row = new List<ResultMatrixCell>();
            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);

            // ejector type
            cell = new ResultMatrixCell();
            cell.Style = "HDLN1";
            cell.Text1 = DataBase.Token("GLOB_Ejector", Options.Lang);
            row.Add(cell);

            // ejector stage type
            cell = new ResultMatrixCell();
            cell.Style = "HDLN1";
            cell.Text1 = DataBase.Token("FCO2_NKStufe", Options.Lang);
            row.Add(cell);

            // ejector types
            for (int i = 0; i < Output.Co2BoosterDesignRes.o_EjectorData.NE; i++)
            {
                cell = new ResultMatrixCell();
                cell.Style = "HDLN1";
                cell.Text1 = Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].Typ;
                row.Add(cell);
            }

            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// This function fills the result-matrix-object for each ejector result columns.
        /// </summary>
        /// <param name="tok">Text string for the name of the row</param>
        /// <param name="underline">True to display a bold underline, false for default output</param>
        protected void GetResultMatrix_EjektorRow(string tok, bool underline)
        {
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();

            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Style = underline ? "STD3_leg" : "STD_leg";
            cell.Text1 = DataBase.Token(tok, Options.Lang);
            row.Add(cell);

            // system column
            ResultMatrixCell cellBase = new ResultMatrixCell();
            cellBase.Style = underline ? "STD3_sys" : "STD_sys";
            switch (tok)
            {
                case "GLOB_PLift":
                    cellBase.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.PressureLift, enUnits.PressureDiff, Options, false);
                    break;
                case "GLOB_MMF":
                    cellBase.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.MotiveMassflow, enUnits.Massflow_kg, Options, false);
                    break;
                case "GLOB_SMF":
                    cellBase.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.SuctionMassflow, enUnits.Massflow_kg, Options, false);
                    break;
                case "GLOB_ER":
                    cellBase.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.EntrainmentRatio, enUnits.CoP, Options, false);
                    break;
                // Utilization has no system-wide value, so the system column shows "--".
                default:
                    // Utilization
                    cellBase.Text1 = "--";
                    break;
            }
            row.Add(cellBase);

            // show ejector data
            for (int i = 0; i < Output.Co2BoosterDesignRes.o_EjectorData.NE; i++)
            {
                ResultMatrixCell cellData = new ResultMatrixCell();
                // Data cells reuse the legend cell's style, so the underline choice applies to the
                // whole row.
                cellData.Style = cell.Style;
                switch (tok)
                {
                    case "GLOB_Utilization":
                        cellData.SetTexts("" ,Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].Utilization, enUnits.Ratio, Options, false);
                        break;
                    case "GLOB_PLift":
                        cellData.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].PressureLift, enUnits.PressureDiff, Options, false);
                        break;
                    case "GLOB_MMF":
                        cellData.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].MotiveMassflow, enUnits.Massflow_kg, Options, false);
                        break;
                    case "GLOB_SMF":
                        cellData.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].SuctionMassflow, enUnits.Massflow_kg, Options, false);
                        break;
                    case "GLOB_ER":
                        cellData.SetTexts("", Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[i].EntrainmentRatio, enUnits.CoP, Options, false);
                        break;
                    default:
                        cellData.Text1 = "--";
                        break;
                }
                row.Add(cellData);
            }
            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// This function fills the result-matrix-object for each heat recovery result columns.
        /// </summary>
        /// <param name="tok">Text string for the name of the row</param>
        /// <param name="rowNr">Number of results</param>
        protected void GetResultMatrix_HeatRecoveryRow(string tok, int rowNr)
        {
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();

            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            // A rowNr divisible by 3 selects the STD3 styles. With six rows, rows 3 and 6 get
            // them.
            cell.Style = rowNr % 3 == 0 ? "STD3_leg" : "STD_leg";
            cell.Text1 = DataBase.Token(tok, Options.Lang);
            row.Add(cell);

            int entryNumber = 0;
            // Columns stop at the first disabled exchanger, so an enabled HX 3 after a disabled HX
            // 2 gets no column. The head below follows the same rule.
            for (int i = 0; i < 3; i++)
            {
                if (!Input.GetCo2HeatRecovery(i))
                {
                    break;
                }
                cell = new ResultMatrixCell();
                bool underline = !Input.GetCo2HeatRecovery(i);
                if (underline)
                {
                    cell.Style = rowNr % 3 == 0 ? "STD3_sys" : "STD_sys";
                }
                else
                {
                    cell.Style = rowNr % 3 == 0 ? "STD3" : "STD";
                }

                switch (tok)
                {
                    case "GLOB_MassflowFluid":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_FluidMassflow, enUnits.Massflow_kg, Options, underline);
                        break;
                    case "GLOB_InletDeltaT":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_DeltaT1, enUnits.TempDiff, Options, underline);
                        break;
                    case "GLOB_OutletDeltaT":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_DeltaT2, enUnits.TempDiff, Options, underline);
                        break;
                    case "GLOB_PinchPoint":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_PinchPoint, enUnits.TempDiff, Options, underline);
                        break;
                    case "GLOB_LogDeltaT":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_LogDeltaT, enUnits.TempDiff, Options, underline);
                        break;
                    case "GLOB_CO2Outlet":
                        cell.SetTexts("", Output.Co2HeatRecoveryRes.o_HXArray[entryNumber].o_RefrOutTemperature, enUnits.Temperature, Options, underline);
                        break;
                }
                if (!underline)
                {
                    entryNumber++;
                }
                row.Add(cell);
            }

            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// This function fills the table head result-matrix-object for the heat recovery result columns.
        /// </summary>
        public void GetResultMatrix_HeatRecoveryHead()
        {
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            Output.ResMatrix.Mx.Add(row);

            row = new List<ResultMatrixCell>();
            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);

            // == HR ==
            cell = new ResultMatrixCell();
            cell.Style = "HDLN1";
            cell.Text1 = DataBase.Token("GLOB_HR", Options.Lang);
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Style = "HDLN1";
            cell.Text1 = DataBase.Token("GLOB_HX", Options.Lang) + " 1";
            row.Add(cell);

            // HX 3 gets a heading only when HX 2 is enabled too, matching the row columns.
            if (Input.GetCo2HeatRecovery(1))
            {
                cell = new ResultMatrixCell();
                cell.Style = "HDLN1";
                cell.Text1 = DataBase.Token("GLOB_HX", Options.Lang) + " 2";
                row.Add(cell);

                if (Input.GetCo2HeatRecovery(2))
                {
                    cell = new ResultMatrixCell();
                    cell.Style = "HDLN1";
                    cell.Text1 = DataBase.Token("GLOB_HX", Options.Lang) + " 3";
                    row.Add(cell);
                }
            }

            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// This function fills the result-matrix-object for a head of a result columns.
        /// </summary>
        public override void GetResultMatrix_Head()
        {
            // head
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            ResultMatrixCell cell = new ResultMatrixCell();

            row.Add(cell);

            cell = new ResultMatrixCell();
            row.Add(cell);

            int zeile = 0;
            foreach (OpPointResult res in Output.CalcResList)
            {
                // A column is created for every result of the current step, the summary row
                // included. The second and third header rows must use the same filter to stay
                // aligned.
                if (res.CircleNo == (int)co2step + 1)
                {
                    cell = new ResultMatrixCell();
                    if (res.CircleNo == 0)
                    {
                        if (Input.ModeEER)
                        {
                            cell.Text1 = (1 - (res.OppointNo - 1) * 0.25).ToString("0%");
                        }
                        else if (Input.ModeCO2)
                        {
                            cell.Text1 = "";
                        }
                        else
                        {
                            cell.Text1 = Converter.IndexToLetterString(res.OppointNo - 1);
                        }
                        cell.Link = zeile.ToString();
                        cell.Style = "OPPOINT";
                    }
                    row.Add(cell);
                    zeile++;
                }
            }
            Output.ResMatrix.Mx.Add(row);

            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            if (Input.ModeTORNEVAN && !Input.Flags_PreselCapa && Input.ComprList.Count > 0)       // nur bei Auswahl "Vorgegebene Verdichter"
            {
                // If the current type is not in the list, FindIndex gives -1 and the link points
                // to the first entry. The last entry gets no link.
                int ind = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                if (ind < Input.ComprList.Count - 1)        // wenn nicht letzter Eintrag dann 
                {
                    cell = new ResultMatrixCell() { Special = "TYPVORG_GR", Link = Input.ComprList[ind + 1] };  // Blaues Dreieck soll auf nächsten Eintrag weiterschalten, Name übergeben
                }
            }
            row.Add(cell);

            // Ausgewählter Verdichter
            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("PAR_outCompr", Options.Lang);
            cell.Style = "HDLN1_leg";
            row.Add(cell);

            foreach (OpPointResult res in Output.CalcResList)
            {
                if (res.CircleNo == (int)co2step + 1)
                {
                    // Comprestore, Compretype
                    cell = new ResultMatrixCell();
                    cell.Style = "HDLN1";
                    if ((res.CircleNo == 0) && (!Input.ModeTORNEVAN))
                    {
                        cell.Text1 = DataBase.Token("PAR_Total", Options.Lang);
                        if (res.ErrorNr < 0)
                        {
                            cell.Text1 = DataBase.Token("PAR_error", Options.Lang);
                            cell.Style = "HDLN1_err";
                        }
                    }
                    else if (res.ComprNo == 0)
                    {
                        switch (res.CircleNo)
                        {
                            case 1:
                                cell.Text1 = GetCO2StepName(enCO2Step.LT);
                                break;
                            case 2:
                                cell.Text1 = GetCO2StepName(enCO2Step.MT);
                                break;
                            default:
                                cell.Text1 = GetCO2StepName(enCO2Step.PA);
                                break;
                        }
                        cell.Style = "HDLN1";
                    }
                    else
                    {
                        cell.Text1 = res.ComprType;
                    }
                    row.Add(cell);
                }
            }
            // Down-Button beim ersten Block (LT, oder MT wenn LT nicht gewählt ist)
            if (co2step == enCO2Step.LT ||
                (co2step == enCO2Step.MT && !Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT)))
            {
                // Only the first printed block gets the download button: LT, or MT when LT is
                // disabled.
                cell = new ResultMatrixCell { Style = "", Special = "DOWNLD" };
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);

            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("FLH_ComprFreq", Options.Lang);
            cell.Style = "HDLN2_leg";
            row.Add(cell);

            zeile = 0;
            foreach (OpPointResult res in Output.CalcResList)
            {
                if (res.CircleNo == (int)co2step + 1)
                {
                    cell = new ResultMatrixCell();
                    cell.Text1 = ResDbl(res.FCFrequence, enUnits.Frequency);
                    cell.Style = "HDLN2";
                    if (res.ComprNo == 0)
                    {
                        cell.Style = "HDLN2_circ";
                    }
                    row.Add(cell);
                    zeile++;
                }
            }
            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// This function fills the result-matrix-object for result overview.
        /// </summary>
        public override void GetResultMatrix_Ovw()
        {
            // The overview is rebuilt completely. Each stage summary row is followed by its
            // compressor rows in CalcResList order.
            Output.ResMatrixOvw.Mx.Clear();

            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            Output.ResMatrixOvw.Mx.Add(row);
            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);

            row = new List<ResultMatrixCell>();
            Output.ResMatrixOvw.Mx.Add(row);

            cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = "Qe";
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = "Pe";
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("PAR_outPct", Options.Lang);
            row.Add(cell);

            cell = new ResultMatrixCell();
            row.Add(cell);

            row = new List<ResultMatrixCell>();
            Output.ResMatrixOvw.Mx.Add(row);

            cell = new ResultMatrixCell();
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = "";
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = Converter.Units(enUnits.Capacity, Options.UnitSystem == enUnitSystem.IP);
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = Converter.Units(enUnits.Power, Options.UnitSystem == enUnitSystem.IP);
            row.Add(cell);

            cell = new ResultMatrixCell();
            cell.Text1 = Converter.Units(enUnits.Ratio, Options.UnitSystem == enUnitSystem.IP);
            row.Add(cell);

            cell = new ResultMatrixCell();
            row.Add(cell);

            foreach (OpPointResult res in Output.CalcResList)
            {
                if (res.CircleNo > 0 && res.ComprNo == 0)
                {
                    row = new List<ResultMatrixCell>();
                    Output.ResMatrixOvw.Mx.Add(row);

                    cell = new ResultMatrixCell();
                    row.Add(cell);

                    cell = new ResultMatrixCell();
                    if (res.CircleNo == 1)
                    {
                        cell.Text1 = GetCO2StepName(enCO2Step.LT);
                    }
                    else
                    {
                        cell.Text1 = GetCO2StepName(enCO2Step.MT);
                    }
                    cell.Style = "HDLN1_leg";
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.CapacityEvap), Style = "HDLN1_small" };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.PowerConsum), Style = "HDLN1_small" };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.CapacityEvapRatio), Style = "HDLN1_small" };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Style = "" };
                    row.Add(cell);
                }
                if (res.CircleNo > 0 && res.ComprNo > 0)
                {
                    row = new List<ResultMatrixCell>();
                    Output.ResMatrixOvw.Mx.Add(row);

                    cell = new ResultMatrixCell();
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = res.ComprType };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.CapacityEvap) };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.PowerConsum) };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Text1 = ResDbl(res.CapacityEvapRatio) };
                    row.Add(cell);

                    cell = new ResultMatrixCell() { Style = "" };
                    row.Add(cell);
                }
            }
        }
        #endregion

        #region Eingaben/ Input Values

        #region SystemDesign
        /// <summary>
        /// Helper function to fill the GetCO2SystemDesignList function
        /// </summary>
        /// <param name="result">Target result object</param>
        /// <param name="sysdesign">List item that should be added to the result</param>
        /// <param name="curridx">Current list index</param>
        protected virtual void GetCO2SystemDesignList_Fill(GetGenericListResult<enSystemDesign> result, enSystemDesign sysdesign, ref int curridx)
        {
            GetGenericListResult<enSystemDesign>.ListItem it;

            curridx++;

            it.text = "SEL_SysDesign_" + sysdesign.ToString();
            it.value = sysdesign;
            it.localize = true;
            result.Data.Add(it);
            // check if this is the currently selected value
            if (Input.SystemDesign == it.value)
            {
                result.NewItemIndex = curridx;
            }
        }

        /// <summary>
        /// This function generates a list of possible CO2 system design options.
        /// </summary>
        /// <param name="reset">True to reset the selected item</param>
        public virtual GetGenericListResult<enSystemDesign> GetCO2SystemDesignList(bool reset = false)
        {
            GetGenericListResult<enSystemDesign> result = new GetGenericListResult<enSystemDesign>();
            int currIdx = -1;
            int defIdx = -1;

            // Flash gas is the first entry and the fallback when the stored design is not in the
            // list, or when reset is requested.
            GetCO2SystemDesignList_Fill(result, enSystemDesign.CO2Flashgas, ref currIdx);
            defIdx = currIdx;
            GetCO2SystemDesignList_Fill(result, enSystemDesign.CO2GustavLorentzen, ref currIdx);

            // The non-short-circuit | evaluates both sides. Either condition selects the default
            // entry and raises the auto-change warning.
            if (result.NewItemIndex < 0 | reset)
            {
                // no entry selected
                result.NewItemIndex = defIdx;
                result.WarningAutoChange = true;
            }
            return result;
        }
        #endregion

        #region Series

        /// <summary>
        /// This function generates a list of possible operating range / series.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            GetSeriesListResult result = new GetSeriesListResult();
            int currIdx = -1;
            int defIdx = -1;

            // note: The "COMBI" series for CO2 systems is no separate entity, the software
            //       handles a combination of std and te series for appropiate stages,
            //       that's why COMBI is not available as input.

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (co2step == enCO2Step.Ejector)
            {
                // ejector
                GetSeriesList_Fill(result, enSeries.HK, ref currIdx);
                defIdx = currIdx;
            }
            else
            {
                GetSeriesList_Fill(result, enSeries.Standard, ref currIdx);
                defIdx = currIdx;
                if (co2step == enCO2Step.LT)
                {
                    GetSeriesList_Fill(result, enSeries.HHK_ME, ref currIdx);
                }
                else
                {
                    GetSeriesList_Fill(result, enSeries.TE, ref currIdx);
                    // COMBI is only offered for MT and PA when capacity is not preset.
                    if (!Input.Flags_PreselCapa)
                    {
                        GetSeriesList_Fill(result, enSeries.COMBI, ref currIdx);
                    }
                }
            }

            if (result.NewItemIndex < 0)
            {
                // no entry selected
                result.NewItemIndex = defIdx;
                result.WarningAutoChange = true;
            }
            return result;
        }
        #endregion

        #region Operation Range

        /// <summary>
        /// This calculation model only allows certain operating range combinations.
        /// </summary>
        public override GetOpModeListResult GetOpModeList(bool reset = false)
        {
            GetOpModeListResult result = new GetOpModeListResult();
            int currIdx = -1;
            int defIdx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (co2step == enCO2Step.Ejector)
            {
                // ejector
                enOpMode[] opmodeary = Input.OpModeArray;
                GetOpModeList_Fill(result, opmodeary[(int)enCO2Step.Ejector], ref currIdx);
                defIdx = currIdx;
            }
            else if (co2step == enCO2Step.PA)
            {
                // parallel compressor uses the mode of the medium temperature
                enOpMode[] opmodeary = Input.OpModeArray;
                GetOpModeList_Fill(result, opmodeary[(int)enCO2Step.MT], ref currIdx);
                defIdx = currIdx;
                // PA always takes the MT operating mode. A differing stored value is overwritten
                // in Input as a side effect of building the list.
                if (opmodeary[(int)enCO2Step.PA] != opmodeary[(int)enCO2Step.MT])
                {
                    // sets to same mode as middle temperature
                    opmodeary[(int)enCO2Step.PA] = opmodeary[(int)enCO2Step.MT];
                    Input.OpModeArray = opmodeary;
                }
            }
            else
            {
                // low and medium temperature
                GetOpModeList_Fill(result, enOpMode.KA, ref currIdx);
                defIdx = currIdx;
                // For MT, HK is listed after KA and becomes the default. LT offers only KA.
                if (co2step == enCO2Step.MT)
                {
                    GetOpModeList_Fill(result, enOpMode.HK, ref currIdx);
                    defIdx = currIdx;
                }
            }

            if (result.NewItemIndex < 0 | reset)
            {
                // no entry selected
                result.NewItemIndex = defIdx;
                result.WarningAutoChange = true;
            }
            return result;
        }
        #endregion

        #region Power Control

        /// <summary>
        /// Returns the list of power control items.
        /// </summary>
        public override GetPowerCtrlTypeListResult GetPowerCtrlTypeList(bool reset = false)
        {
            GetPowerCtrlTypeListResult result = new GetPowerCtrlTypeListResult();
            int currIdx = -1;
            int defIdx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (co2step == enCO2Step.PA)
            {
                // parallel compressor
                enPowCtrlType[] powctrlary = Input.PowerCtrlTypeAry;
                // no power control, only 50Hz enable
                GetPowerCtrlTypeList_Fill(result, enPowCtrlType.Enable50Hz, ref currIdx);
                defIdx = currIdx;
                // PA only allows Enable50Hz, and any other stored value is replaced in Input.
                if (powctrlary[(int)enCO2Step.PA] != enPowCtrlType.Enable50Hz)
                {
                    // save current power control type of the parallel step
                    powctrlary[(int)enCO2Step.PA] = enPowCtrlType.Enable50Hz;
                    Input.PowerCtrlTypeAry = powctrlary;
                }
            }
            else
            {
                // no order, simply add
                GetPowerCtrlTypeList_Fill(result, enPowCtrlType.None, ref currIdx);
                GetPowerCtrlTypeList_Fill(result, enPowCtrlType.Enable50Hz, ref currIdx);
                defIdx = currIdx;

                // frequency control only for the medium temperature stage with STD or COMBI series
                if (co2step == enCO2Step.MT)
                {
                    // Internal frequency control is only offered for MT with the Standard or COMBI
                    // series. Otherwise, a stored FIInternal finds no list entry and the default
                    // is used.
                    if ((Input.SeriesArray[(int)enCO2Step.MT] == enSeries.Standard) || (Input.SeriesArray[(int)enCO2Step.MT] == enSeries.COMBI))
                    {
                        GetPowerCtrlTypeList_Fill(result, enPowCtrlType.FIInternal, ref currIdx);
                    }
                }
            }
            if (result.NewItemIndex < 0 | reset)
            {
                // no entry selected
                result.NewItemIndex = defIdx;
                result.WarningAutoChange = true;
            }
            return result;
        }
        #endregion

        #region Used products
        /// <summary>
        /// Returns the used products list for the current system configuration.
        /// </summary>
        /// <param name="ignoreAcc">Option to exclude accessories</param>
        /// <param name="co2">Co2 enabled stage to retrieve (-1 means ignore co2 step)</param>
        public override SortedDictionary<string, string> GetListOfUsedProducts(bool ignoreAcc = false, enCO2Step co2 = (enCO2Step)(-1), bool forTechData = false)
        {
            SortedDictionary<string, string> result = base.GetListOfUsedProducts(ignoreAcc, co2, forTechData);

            // && binds tighter than ||. Ejectors are therefore listed either when co2 is the
            // ejector step, or when forTechData is set and the ejector is enabled.
            if (co2 == enCO2Step.Ejector || forTechData && Input.CO2EjectorEnabled)
            {
                // ejektors
                if (Output != null && Output.Co2BoosterDesignRes != null && Output.Co2BoosterDesignRes.o_EjectorData != null && Output.Co2BoosterDesignRes.o_EjectorData.EjectorData != null)
                {
                    for (int ii = 0; ii < Output.Co2BoosterDesignRes.o_EjectorData.NE; ii++)
                    {
                        string key = Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[ii].Typ;
                        if (!String.IsNullOrEmpty(key) && !result.ContainsKey(key))
                        {
                            result.Add(key, key);
                        }
                    }
                }

                // selected types of the ejector step
                if (!Input.Flags_PreselCapa)
                {
                    // The ejector step's row in ComprCountArray and ComprTypeArray holds the
                    // preselected types. Those are only read when capacity is not preset.
                    int ii = (int)enCO2Step.Ejector;
                    int[] compr2 = Input.ComprCountArray;
                    string[,] typ2 = Input.ComprTypeArray;
                    for (int jj = 0; jj < compr2[ii]; jj++)
                    {
                        string key = typ2[ii, jj];
                        if (key != null && !result.ContainsKey(key))
                        {
                            result.Add(key, key);
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Number of compressors
        /// <summary>
        /// Returns the entire compressor selection list.
        /// The index identifies witch stage value should be returned from the CompressorCountArray variable
        /// </summary>
        /// <param name="i">Starting index selection</param>
        public override GetGenericListResult<int> GetCompressorCountSelectionList(int i = 0)
        {
            GetGenericListResult<int> result = base.GetCompressorCountSelectionList(0);
            // This offers counts 1 to 10, with the stage's current count preselected. An
            // out-of-range index returns error code 1 with no entries added.
            if (i >= 0 && i < Input.ComprCountArray.Length)
            {
                for (int ii = 1; ii <= 10; ii++)
                {
                    result.Add(ii.ToString(), ii, Input.ComprCountArray[i], true);
                }
            }
            else
            {
                result.ErrorCode = 1;
                result.ErrorText = "Ungüliger Index für CompressorCountArray";
            }
            return result;
        }
        #endregion

        #region Selected Compressors
        /// <summary>
        /// Gets the list of selectable compressors for a given calculation step index
        /// </summary>
        /// <param name="step">Calculation step index for which a list should be generated</param>
        /// <param name="isReset">True if the function should act as reset function</param>
        /// <param name="chkStart">Number of entries to alter</param>
        /// <param name="chkCount">Number of entries to create..</param>
        public virtual GetComprListResult GetComprList(enCO2Step step, bool isReset, int chkStart = 0, int chkCount = -1)
        {
            // co2step is shared state. It must be set before base.GetComprList, because
            // GetComprList_Sql and GetComprList_IsDefCompr read it to pick the stage. It stays set
            // after the call returns.
            this.co2step = step;
            // sets the co2 calculation steps before requesting the compressor list
            GetComprListResult cmr = base.GetComprList();
            if (cmr.ErrorCode == 0)
            {
                // select compressor
                if (cmr.Data.Count > 0)
                {
                    // If NewItemIndex is out of range, the first list entry becomes the
                    // replacement type.
                    string newItem = cmr.NewItemIndex >= 0 && cmr.NewItemIndex < cmr.Data.Count ? cmr.Data[cmr.NewItemIndex].text : cmr.Data[0].text;
                    string[,] typ = Input.ComprTypeArray;
                    int type_ptr = (int)step;
                    // The default chkCount of -1 passes this range check, but the loop below then
                    // runs zero times. Only a chkCount of 0 or more changes any entry. For
                    // example, chkStart 1 with chkCount 2 touches columns 1 and 2 of the stage's
                    // row.
                    if (chkStart >= 0 && chkStart + chkCount <= typ.GetLength(1))
                    {
                        for (int jj = chkStart; jj < chkStart + chkCount; jj++)
                        {
                            if (isReset)
                            {
                                typ[type_ptr, jj] = newItem;
                            }
                            else if (String.IsNullOrEmpty(typ[type_ptr, jj]))
                            {
                                typ[type_ptr, jj] = newItem;
                            }
                            else
                            {
                                // found ends up true only when the stored type is absent from the
                                // current list. Only in that case is it replaced by newItem.
                                bool found = true;
                                foreach (GetComprListResult.comprdata data in cmr.Data)
                                {
                                    if (data.type == typ[type_ptr, jj])
                                    {
                                        // this type is still in the list
                                        found = false;
                                        break;
                                    }
                                }
                                if (found)
                                {
                                    // current type was not found in the list - probably the compressor selection results were
                                    // changed.
                                    typ[type_ptr, jj] = newItem;
                                }
                            }
                        }
                    }
                    // The array is written back even when nothing in range changed.
                    Input.ComprTypeArray = typ;
                }
            }
            return cmr;
        }

        /// <summary>
        /// Each selected compressor map could be calculated and returns a list of ejectors.
        /// Each ejector type has a counter of the required compressors.
        /// </summary>
        public Dictionary<string, int> GetCalculatedEjektors()
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            if (Output != null && Output.Co2BoosterDesignRes != null && Output.Co2BoosterDesignRes.o_EjectorData != null)
            {
                // ejektors
                for (int ii = 0; ii < Output.Co2BoosterDesignRes.o_EjectorData.NE; ii++)
                {
                    string key = Output.Co2BoosterDesignRes.o_EjectorData.EjectorData[ii].Typ;
                    // This counts how many ejectors of each type the design uses.
                    if (result.ContainsKey(key))
                    {
                        result[key]++;
                    }
                    else
                    {
                        result.Add(key, 1);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Checks if the given compressor is the default for the specific use
        /// </summary>
        /// <param name="type">Name of the compressor to check</param>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (co2step == enCO2Step.PA)
            {
                return type == "2KTE-7K";
            }
            else if (co2step == enCO2Step.Ejector)
            {
                return type == "HDV-E30";
            }
            else
            {
                switch (type)
                {
                    case "2ESL-4K":                             // LT compressor
                        return true;
                    case "4FTC-20K":                            // MT compressor
                        return true;
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// Gets the SQL block for the product list of the SelectionLists.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            if (co2step == enCO2Step.Ejector)
            {
                // The ejector query ignores refrigerant, series and edition filters.
                return " select * from product " +
                    " where modul like 'HHK' " +        // CO2 modul
                    " and series like 'HDV' " +         // gas ejektors
                    " order by comprid ";
            }
            string sql_st = GetSql_EditionNotEdition();
            string sql_bt = "";
            

            #region series
            sql_bt = " and series like 'STD' ";
            if (co2step == enCO2Step.LT && Input.SeriesArray[0] == enSeries.HHK_ME)
            {
                sql_bt = " and series like 'ME' ";
            }
            if (co2step == enCO2Step.MT || co2step == enCO2Step.PA)
            {
                if (Input.PowerCtrlTypeAry[(int)this.co2step] == enPowCtrlType.FIInternal)
                {
                    // With internal frequency control, firstcompr limits the list to variable
                    // speed types. Otherwise the series mapping below applies, the same as without
                    // frequency control.
                    if (firstcompr)
                    {
                        // 1st compr calculation only variable speed
                        sql_bt = " and series like 'VARISPD' ";
                    }
                    else
                    {
                        // 2nd compr calculation: variable speed & normal
                        switch (Input.SeriesArray[(int)this.co2step])
                        {
                            case enSeries.TE:
                                sql_bt = " and series in ('TEU') ";
                                break;
                            case enSeries.COMBI:
                                // COMBI in COMBI = STD und TEU
                                sql_bt = " and series in ('STD','TEU') ";
                                break;
                            default:
                                // TK3 STD in TK3 STD = STD
                                sql_bt = " and series in ('STD') ";
                                break;
                        }
                    }
                }
                else
                {
                    switch (Input.SeriesArray[(int)this.co2step])
                    {
                        case enSeries.TE:
                            sql_bt = " and series in ('TEU') ";
                            break;
                        case enSeries.COMBI:
                            // COMBI in COMBI = STD und TEU
                            sql_bt = " and series in ('STD','TEU') ";
                            break;
                        default:
                            // TK3 STD in TK3 STD = STD
                            sql_bt = " and series in ('STD') ";
                            break;
                    }
                }
            }
            #endregion

            string sql_comprkind = "";
            if (co2step == enCO2Step.LT)
            {
                sql_comprkind = " and comprkind like 'CO2SUB' ";
            }
            else
            {
                sql_comprkind = " and comprkind like 'CO2TRK' ";
            }

            string sql_old = " and (old is null) ";

            // The column named for the refrigerant must hold 'X'. Products marked old are left
            // out.
            string sql = " select * from product " +
                    " where modul like 'HHK' " +       // CO2 module
                    " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
                    sql_bt +
                    sql_comprkind +
                    sql_old +
                    sql_st +
                    " and software like '1' " +
                    " order by comprid ";
            return sql;
        }
        #endregion

        #region Target capacity
        /// <summary>
        /// Max value for the target capacity input in SI system
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (co2step == enCO2Step.LT)
            {
                return 45;
            }
            else
            {
                return 90;
            }
        }

        /// <summary>
        /// Max value for the target capacity input in IP system
        /// </summary>
        public override double GetCapacityEdit_CapaIP()
        {
            if (co2step == enCO2Step.LT)
            {
                return 150;
            }
            else
            {
                return 400;
            }
        }

        /// <summary>
        /// This function returns the settings of edit control for target capacity.
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        /// </summary>
        public virtual EditResult[] GetCO2CapacityEdit(bool reset = true)
        {
            // co2step ends at MT after this method, and so does every other two-stage edit helper
            // below.
            this.co2step = enCO2Step.LT;
            EditResult Target1DisplayInfo = GetCapacityEdit(reset);
            
            this.co2step = enCO2Step.MT;
            EditResult Target2DisplayInfo = GetCapacityEdit(reset);

            EditResult[] ediary = new EditResult[] { Target1DisplayInfo , Target2DisplayInfo};
            double[] target = Input.CapacityArray;
            // A capacity array of the wrong length is replaced by zeros and forces a reset of both
            // entries.
            if (target.Length != 2) { target = new double[] { 0, 0 }; reset = true; };
            bool save2 = false;
            for (int ii = 0; ii < 2; ii++)
            {
                // A stored zero counts as unset and is reset as well.
                bool rst = reset || target[ii] == 0;
                ediary[ii].Min = 0;     // 0 kW/t to (set maximal possible input value for the data type)
                ediary[ii].Max = 10000;
                ediary[ii].Unit = Units(enUnits.Capacity);
                ediary[ii].Value = target[ii];
                if (Input.Flags_PreselCapa)
                {
                    GetEdit_CheckMinMax(ediary[ii], ref rst, target[ii]);
                    if (rst)
                    {
                        this.co2step = (ii == 0) ? enCO2Step.LT : enCO2Step.MT;
                        // The step-specific SI and IP values serve as reset defaults here. co2step
                        // is switched so that they match the entry being filled.
                        GetEdit_Fill(ediary[ii], GetCapacityEdit_CapaSI(), GetCapacityEdit_CapaIP());
                        target[ii] = ediary[ii].Value;
                        save2 = true;
                    }
                }
                else
                {
                    ediary[ii].Enabled = false;
                }

                // get the proper format string
                ediary[ii].Text = Dbl2Str(ediary[ii].Value);
            }
            // Input is written only when an entry was actually reset. Without preset capacity the
            // values are shown disabled and left unchanged.
            if (save2)
            {
                Input.CapacityArray = target;
            }
            return ediary;
        }
        #endregion

        #region Compressor ratio
        /// <summary>
        /// Set an even compressor ratio to all available compressors
        /// </summary>
        /// <param name="step">Compressor step to alter</param>
        public virtual void SetEvenComprRatio(int step)
        {
            float[,] comprRato = Input.ComprRatioArray;
            // An out-of-range step stops the loop before any write. All columns are set, not just
            // those up to the compressor count.
            for (int ii = 0; step < comprRato.GetLength(0) && ii < comprRato.GetLength(1); ii++)
            {
                // Example: three compressors give 33.33 percent each. A count of zero gives 0.
                comprRato[step, ii] = Input.ComprCountArray[step] > 0 ? 100f / Input.ComprCountArray[step] : 0f;
            }
            Input.ComprRatioArray = comprRato;
        }
        /// <summary>
        /// This function returns the settings of edit-control for compressor capacity ratio (edit-control below "Setze gleich" next to "Zieltemperatur"). 
        /// </summary>
        /// <param name="step">Calculation stage</param>
        /// <param name="compridx">Index of the compressor to set the ratio</param>
        public virtual EditResult GetComprRatioEdit(enCO2Step step, int compridx)
        {
            EditResult result = new EditResult();
            int idx = (int)step;
            // index = step
            result.Min = 0;
            // remark: torwards the min/max --> in case of cascade in every stage the whole capacity is possible
            result.Max = 100;
            result.Unit = Units(enUnits.Ratio);
            // This reads ComprRatioArray by step index, so the step must be a row of that array.
            result.Value = Input.ComprRatioArray[idx, compridx];
            if (!Input.Flags_PreselCapa)
            {
                result.Enabled = false; // Gilt für jede, auch für die nicht beachteten
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value);
            return result;
        }
        #endregion

        #region Target temperature
        /// <summary>
        /// This function returns the settings of edit-control for evaporator pressure/ temperature (input column at "Vorgabe" in "Zieltemperatur") for both stages.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult[] GetCO2Temp0Edit(bool reset = true)
        {
            // This overwrites co2step and leaves it at MT. Callers that need another step must set
            // it again.
            this.co2step = enCO2Step.LT;
            EditResult LtDisplayInfo = GetTemp0Edit(reset);
            this.co2step = enCO2Step.MT;
            EditResult MtDisplayInfo = GetTemp0Edit(reset);
            return new EditResult[] { LtDisplayInfo, MtDisplayInfo };
        }
        /// <summary>
        /// This function returns the settings of edit-control for evaporator pressure/ temperature (input column at "Vorgabe" in "Zieltemperatur") for a specific step.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult result = new EditResult();
            double[] temps = Input.Temp0Array;
            result.Min = -200;
            result.Max = 200;
            // GetEdit_Fill takes the SI default and then the IP default, as the capacity call
            // above shows.
            GetEdit_CheckMinMax(result, ref reset, Input.Temp0Array[(int)this.co2step]);
            if (reset)
            {
                if (this.co2step == enCO2Step.LT)
                {
                    GetEdit_Fill(result, -30, -22);
                }
                if (this.co2step == enCO2Step.MT)
                {
                    GetEdit_Fill(result, -8, 18);
                }
            }
            else
            {
                result.Value = Input.Temp0Array[(int)this.co2step];
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value);

            result.Unit = Units(enUnits.Temperature);
            // set local variables
            temps[(int)this.co2step] = result.Value;
            // Every call writes the shown value back into Input, so reading the control also
            // normalizes the stored value.
            Input.Temp0Array = temps;
            return result;
        }

        /// <summary>
        /// This function returns the settings of edit-control for condensing pressure/ temperature (input column at "Vorgabe" in "Zieltemperatur") for both stages.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult[] GetCO2TempCondEdit(bool reset = true)
        {
            this.co2step = enCO2Step.LT;
            EditResult LtDisplayInfo = GetTempCondEdit(reset);
            this.co2step = enCO2Step.MT;
            EditResult MtDisplayInfo = GetTempCondEdit(reset);
            return new EditResult[] { LtDisplayInfo, MtDisplayInfo };
        }
        /// <summary>
        /// This function returns the settings of edit-control for condensing pressure/ temperature (input column at "Vorgabe" in "Zieltemperatur") for a specific step.
        /// 
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Min = -200;
            result.Max = 200;
            // get temperatures to set
            double[] temps = Input.TempCondArray;
            GetEdit_CheckMinMax(result, ref reset, temps[(int)this.co2step]);
            if (reset)
            {
                if (this.co2step == enCO2Step.LT)
                {
                    // LT has no condensing input of its own, so it resets to zero in both unit
                    // systems.
                    GetEdit_Fill(result, 0.0, 0.0);
                }
                if (this.co2step == enCO2Step.MT)
                {
                    GetEdit_Fill(result, 15, 60);
                }
            }
            else
            {
                result.Value = temps[(int)(this.co2step)];
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value);

            result.Unit = Units(enUnits.Temperature);
            // save temperature
            temps[(int)this.co2step] = result.Value;
            Input.TempCondArray = temps;
            return result;
        }
        #endregion

        #region Motor frequency

        /// <summary>
        /// This function returns the settings of edit-control for motor frequency (slider).
        /// </summary>
        /// <param name="step">Calculation step</param>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult GetCO2FreqSlider(enCO2Step step, bool reset = true)
        {
            EditResult result = new EditResult();
            // preset capacity, no power control or parallel step -> slider disabled and "Auto"
            if (Input.Flags_PreselCapa || Input.PowerCtrlTypeAry[(int)step] == enPowCtrlType.None || step == enCO2Step.PA)
            {
                result.Enabled = false;
                result.Min = 0;
                result.Max = 0;
                result.Value = 0;
                result.Text = "Auto";
                result.Unit = "";
            }
            else
            {
                result.Enabled = true;
                // find in proper list and get min - max
                ComprDataResult comprData = GetComprData(Input.ComprTypeArray[(int)step, 0]);
                result.Min = comprData.FCMin;
                result.Max = comprData.FCMax;
                result.Value = Input.FCMotorFrequAry[(int)step];
                // calculate - check if it fits to min max
                if (result.Value == 0)
                {
                    // A stored 0 means unset and takes the maximum. Other values are clamped to
                    // the type's range.
                    result.Value = result.Max;
                }
                else if (result.Value > result.Max)
                {
                    result.Value = result.Max;
                }
                else if (result.Value < result.Min)
                {
                    result.Value = result.Min;
                }
                result.Text = String.Format("{0}{1}", result.Value, Units(enUnits.Frequency));
                result.Unit = Units(enUnits.Frequency);
            }
            // save inverter frequency
            var Fcmotorfrequ = Input.FCMotorFrequAry;
            // The value is truncated to an int when saved. The disabled path stores 0.
            Fcmotorfrequ[(int)step] = (int)result.Value;
            Input.FCMotorFrequAry = Fcmotorfrequ;
            return result;
        }
        #endregion

        #region Suction temperature

        /// <summary>
        /// Returns the default value for the suction superheat difference based on the units and the temperature-higher-or-lower-than argument.
        /// </summary>
        /// <param name="abs">True if the current value is higher</param>
        /// <param name="si">True if SI units are selected</param>
        public override double GetTempSuctionEdit_Value(bool abs, bool si)
        {
            // 5 K for SI, 10 for IP
            if (si)
            {
                // The abs argument has no effect here. Only the unit system selects the value.
                return 5.0;
            }
            else
            {
                return 10;
            }
        }

        /// <summary>
        /// This function returns the settings of edit-control for suction gas temperature (Input column of "Sauggastemperatur (mind. erforderliche Sauggas-Temperatur bei Energie-Ü.)").
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult[] GetCO2TempSuctionEdit(bool reset = true)
        {
            this.co2step = enCO2Step.LT;
            EditResult Ltresult = GetTempSuctionEdit(reset);
            this.co2step = enCO2Step.MT;
            EditResult Mtresult = GetTempSuctionEdit(reset);
            return new EditResult[] { Ltresult, Mtresult };
        }

        #endregion

        #region Useful overheat

        /// <summary>
        /// This function returns the settings of edit-control for useful overheat (Input column of "Erf. NÃ¼. Ãœberhitzung").
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetUsefulSuperheatEdit(bool reset = true)
        {
            // The flag is set on every call, so reading this control enables useful superheat.
            Input.Flags_UsefulSuperheat = true;
            //() no further logic needed, because only possible input is evaporator in co2 mode -> no edit status or superheat fan (only for ORC...)
            EditResult result = new EditResult();
            double[] sh = Input.TempUsefSuperhArray;
            result.Min = 0;
            result.Max = 100;
            GetEdit_CheckMinMax(result, ref reset, Input.TempUsefSuperhArray[(int)this.co2step]);
            if (reset)
            {
                result.Value = (Options.UnitSystem == enUnitSystem.SI) ? (5.0) : (10.0);
            }
            else
            {
                result.Value = Input.TempUsefSuperhArray[(int)this.co2step];
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value, -1, false);

            result.Unit = Units(enUnits.TempDiff);
            sh[(int)this.co2step] = result.Value;
            Input.TempUsefSuperhArray = sh;
            return result;
        }

        /// <summary>
        /// This function returns the settings of edit-control for useful overheat (Input column of "Erf. NÃ¼. Ãœberhitzung").
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult[] GetCO2UsefulSuperheatEdit(bool reset = true)
        {
            // This leaves co2step at PA.
            this.co2step = enCO2Step.LT;
            EditResult Ltresult = GetUsefulSuperheatEdit(reset);
            this.co2step = enCO2Step.MT;
            EditResult Mtresult = GetUsefulSuperheatEdit(reset);
            this.co2step = enCO2Step.PA;
            EditResult Parresult = GetUsefulSuperheatEdit(reset);
            return new EditResult[] { Ltresult, Mtresult,Parresult };

        }
        #endregion

        #region CO2 Sideload

        /// <summary>
        /// This function returns the settings of edit-control for cascade superheat at co2 sideload cooler.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetCO2SideloadUsefulOverheatEdit(bool reset = true)
        {
            EditResult result = base.GetCO2SideloadUsefulOverheatEdit(reset);
            result.Min = 0;
            result.Max = 100;
            result.Enabled = Input.Flags_CO2Sideload;
            GetEdit_CheckMinMax(result, ref reset, Input.Co2SideloadTempUsefSuperh);
            if (reset)
            {
                result.Value = (Options.UnitSystem == enUnitSystem.SI) ? (3.0) : (6.0);
            }
            else
            {
                result.Value = Input.Co2SideloadTempUsefSuperh;
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value, -1, false);

            result.Unit = Units(enUnits.TempDiff);
            Input.Co2SideloadTempUsefSuperh = result.Value;
            return result;
        }

        /// <summary>
        /// This function returns the settings of edit-control for CO2 sideload capacity.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetCO2SideloadCapacityEdit(bool reset = true)
        {
            EditResult result = base.GetCO2SideloadCapacityEdit(reset);
            result.Min = 0;
            result.Max = 10000;
            result.Enabled = Input.Flags_CO2Sideload;
            GetEdit_CheckMinMax(result, ref reset, Input.Co2SideloadCapacity);
            if (reset)
            {
                result.Value = (Options.UnitSystem == enUnitSystem.SI) ? (10.0) : (20.0);
            }
            else
            {
                result.Value = Input.Co2SideloadCapacity;
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value, -1, false);

            result.Unit = Units(enUnits.TempDiff);
            Input.Co2SideloadCapacity = result.Value;
            return result;
        }

        #endregion

        #region Intermediate water (IWT)

        /// <summary>
        /// This function returns the settings of edit-control for intermediate water temperature  (input column of "IWT-TK Stufe [K]").
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public override EditResult GetCO2IwtTkStufeEdit(bool reset = true)
        {
            EditResult result = base.GetCO2IwtTkStufeEdit(reset);
            result.Min = 0;
            result.Max = 100;
            result.Enabled = Input.Flags_CO2Iwt;
            GetEdit_CheckMinMax(result, ref reset, Input.Co2IwtTkStage);
            if (reset)
            {
                result.Value = (Options.UnitSystem == enUnitSystem.SI) ? (10.0) : (20.0);
            }
            else
            {
                result.Value = Input.Co2IwtTkStage;
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value, -1, false);

            result.Unit = Units(enUnits.TempDiff);
            Input.Co2IwtTkStage = result.Value;
            return result;
        }

        /// <summary>
        /// This function returns the settings of edit-control for intermediate water temperature for a specific step.
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult GetTempIWTEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            double[] iwt = Input.TempIWTArray;
            result.Min = -200;
            result.Max = 200;
            // MT uses index 0. Every other step, LT included, uses index 1.
            GetEdit_CheckMinMax(result, ref reset, Input.TempIWTArray[this.co2step == enCO2Step.MT ? 0 : 1]);
            if (reset)
            {
                if (this.co2step == enCO2Step.MT)
                {
                    GetEdit_Fill(result, 0, 0);
                }
                else
                {
                    GetEdit_Fill(result, 0, 0);
                }
            }
            else
            {
                result.Value = Input.TempIWTArray[this.co2step == enCO2Step.MT ? 0 : 1];
            }

            // get the proper format string
            result.Text = Dbl2Str(result.Value);

            result.Unit = Units(enUnits.Temperature);
            iwt[this.co2step == enCO2Step.MT ? 0 : 1] = result.Value;
            Input.TempIWTArray = iwt;
            return result;
        }
        /// <summary>
        /// This function returns the settings of edit-control for intermediate water temperature  (input column of "IWT-TK Stufe [K]").
        /// </summary>
        /// <param name="reset">Optional: True to reset the value to default values, if no value is stored.</param>
        public virtual EditResult[] GetCO2TempIWTEdit(bool reset = true)
        {
            this.co2step = enCO2Step.LT;
            EditResult Ltresult = GetTempIWTEdit(reset);
            this.co2step = enCO2Step.MT;
            EditResult Mtresult = GetTempIWTEdit(reset);
            return new EditResult[] { Ltresult, Mtresult };
        }

        #endregion

        #region Heat recovery

        /// <summary>
        /// This function returns the settings of edit-control for fluid inlet temperature at heat recovery.
        /// </summary>
        /// <param name="index">Index of the used heat recovery (0-2)</param>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult GetHeatFluidInletTemperatureEdit(int index, bool reset)
        {
            EditResult result = new EditResult();
            if (!Input.Flags_IPUnits)
            {
                result.Min = 0.0;
                result.Max = 200.0;
            }
            else
            {
                result.Min = 32.0;
                result.Max = 400.0;
            }
            result.Value = Input.GetCo2HcFluidInTemperature(index);

            GetEdit_CheckMinMax(result, ref reset, result.Value);
            if (reset)
            {
                double medParam = 20.0;
                double highParam = 40.0;

                // Each exchanger has a higher default. An index outside 0 to 2 keeps 20 and 40.
                switch (index)
                {
                    case 0:
                        medParam = 20.0;
                        highParam = 65.0;
                        break;
                    case 1:
                        medParam = 40.0;
                        highParam = 100.0;
                        break;
                    case 2:
                        medParam = 60.0;
                        highParam = 140.0;
                        break;
                }
                GetEdit_Fill(result, medParam, highParam);
            }
            // get the proper format string of the unit
            result.Text = Dbl2Str(result.Value);
            // The value is written back to Input even when the exchanger is disabled.
            result.Unit = Units(enUnits.Temperature);
            // check if remain activated
            result.Enabled = Input.GetCo2HeatRecovery(index);
            // save it into the input property
            Input.SetCo2HcFluidInTemperature(index, result.Value);
            return result;

        }

        /// <summary>
        /// This function returns the settings of edit-control for fluid inlet temperature of all heat fluids.
        /// </summary>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult[] GetCO2HeatFluidInletTemperatureEdit(bool reset = true)
        {
            EditResult hx1 = GetHeatFluidInletTemperatureEdit(0, reset);
            EditResult hx2 = GetHeatFluidInletTemperatureEdit(1, reset);
            EditResult hx3 = GetHeatFluidInletTemperatureEdit(2, reset);
            return new EditResult[] { hx1, hx2, hx3 };

        }

        /// <summary>
        /// This function returns the settings of edit-control for fluid outlet temperature at heat recovery.
        /// </summary>
        /// <param name="index">Index of the used heat recovery (0-2)</param>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult GetHeatFluidOutletTemperatureEdit(int index, bool reset)
        {
            EditResult result = new EditResult();
            if (!Input.Flags_IPUnits)
            {
                result.Min = 0.0;
                result.Max = 200.0;
            }
            else
            {
                result.Min = 32.0;
                result.Max = 400.0;
            }
            result.Value = Input.GetCo2HcFluidOutTemperature(index);

            GetEdit_CheckMinMax(result, ref reset, result.Value);
            if (reset)
            {
                double medParam = 20.0;
                double highParam = 40.0;

                switch (index)
                {
                    case 0:
                        medParam = 40.0;
                        highParam = 100.0;
                        break;
                    case 1:
                        medParam = 60.0;
                        highParam = 140.0;
                        break;
                    case 2:
                        medParam = 80.0;
                        highParam = 175.0;
                        break;
                }
                GetEdit_Fill(result, medParam, highParam);
            }
            // get the proper format string of the unit
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temperature);
            // check if remain activated
            result.Enabled = Input.GetCo2HeatRecovery(index);
            // save it into the input property
            Input.SetCo2HcFluidOutTemperature(index, result.Value);
            return result;

        }

        /// <summary>
        /// This function returns the settings of edit-control for fluid outlet temperatures of all heat fluids.
        /// </summary>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult[] GetCO2HeatFluidOutletTemperatureEdit(bool reset = true)
        {
            EditResult hx1 = GetHeatFluidOutletTemperatureEdit(0, reset);
            EditResult hx2 = GetHeatFluidOutletTemperatureEdit(1, reset);
            EditResult hx3 = GetHeatFluidOutletTemperatureEdit(2, reset);
            return new EditResult[] { hx1, hx2, hx3 };

        }

        /// <summary>
        /// This function returns the settings of edit-control for capacity temperature at heat recovery.
        /// </summary>
        /// <param name="index">Index of the used heat recovery (0-2)</param>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult GetHeatRecoveryCapacityEdit(int index, bool reset)
        {
            EditResult result = new EditResult();
            if (!Input.Flags_IPUnits)
            {
                result.Min = 0.1;
                result.Max = 5000.0;
            }
            else
            {
                result.Min = 0.350;
                result.Max = 15000.0;
            }
            result.Value = Input.GetCo2HcCapacity(index);

            GetEdit_CheckMinMax(result, ref reset, result.Value);
            if (reset)
            {
                GetEdit_Fill(result, 10.0, 35.0);
            }
            // get the proper format string of the unit
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Capacity);
            // check if remain activated
            result.Enabled = Input.GetCo2HeatRecovery(index);
            // save it into the input property
            Input.SetCo2HcCapacity(index, result.Value);
            return result;

        }

        /// <summary>
        /// This function returns the settings of edit-control for all heat capacities at heat recovery.
        /// </summary>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult[] GetCO2HeatRecoveryCapacityEdit(bool reset = true)
        {
            EditResult hx1 = GetHeatRecoveryCapacityEdit(0, reset);
            EditResult hx2 = GetHeatRecoveryCapacityEdit(1, reset);
            EditResult hx3 = GetHeatRecoveryCapacityEdit(2, reset);
            return new EditResult[] { hx1, hx2, hx3 };

        }

        /// <summary>
        /// This function returns the settings of edit-control for specific heat capacity of selected heat fluid.
        /// </summary>
        /// <param name="index">Index of the used heat recovery (0-2)</param>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult GetSpecificHeatCapacityOfHeatFluidEdit(int index, bool reset)
        {
            EditResult result = new EditResult(0.1, 10.0);
            if (Input.Flags_IPUnits)
            {
                // The same factor converts both the limits and the default, so SI 0.1 to 10
                // becomes about 0.024 to 2.39.
                result.Min *= 0.238845896627;
                result.Max *= 0.238845896627;
            }
            result.Value = Input.GetCo2HcFluidSpecificHeatCapacity(index);

            GetEdit_CheckMinMax(result, ref reset, result.Value);
            if (reset)
            {
                double defValue = 4.186;
                double defValueIP = defValue * 0.238845896627;
                GetEdit_Fill(result, defValue, defValueIP);
            }
            // get the proper format string of the unit
            result.Text = Dbl2Str(result.Value,3);
            result.Unit = Units(enUnits.SpecificHeatCapacity);
            // check if remain activated
            result.Enabled = Input.GetCo2HeatRecovery(index);
            // save it into the input property
            Input.SetCo2HcFluidSpecificHeatCapacity(index, result.Value);
            return result;
        }

        /// <summary>
        /// This function returns the settings of edit-control for all specific heat capacity of selected heat fluids.
        /// </summary>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult[] GetCO2SpecificHeatCapacityOfHeatFluidEdit(bool reset = true)
        {
            EditResult hx1 = GetSpecificHeatCapacityOfHeatFluidEdit(0, reset);
            EditResult hx2 = GetSpecificHeatCapacityOfHeatFluidEdit(1, reset);
            EditResult hx3 = GetSpecificHeatCapacityOfHeatFluidEdit(2, reset);
            return new EditResult[] { hx1, hx2, hx3 };

        }

        /// <summary>
        /// This function returns the settings of edit-control for min PinchPoint at heat recovery.
        /// </summary>
        /// <param name="index">Index of the used heat recovery (0-2)</param>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult GetMinPinchPointEdit(int index, bool reset)
        {
            EditResult result = new EditResult();
            if (!Input.Flags_IPUnits)
            {
                result.Min = 1.0;
                result.Max = 50.0;
            }
            else
            {
                result.Min = 2.0;
                result.Max = 100.0;
            }
            result.Value = Input.GetCo2HcMinPinchPoint(index);

            GetEdit_CheckMinMax(result, ref reset, result.Value);
            if (reset)
            {
                GetEdit_Fill(result, 2.0, 4.0);
            }
            // get the proper format string of the unit
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.TempDiff);
            // check if remain activated
            result.Enabled = Input.GetCo2HeatRecovery(index);
            // save it into the input property
            Input.SetCo2HcMinPinchPoint(index, result.Value);
            return result;

        }

        /// <summary>
        /// This function returns the settings of edit-control for all min PinchPoints at heat recovery.
        /// </summary>
        /// <param name="reset">True if the values should be resetted to default values</param>
        /// <returns></returns>
        public virtual EditResult[] GetCO2MinPinchPointEdit(bool reset = true)
        {
            EditResult hx1 = GetMinPinchPointEdit(0, reset);
            EditResult hx2 = GetMinPinchPointEdit(1, reset);
            EditResult hx3 = GetMinPinchPointEdit(2, reset);
            return new EditResult[] { hx1, hx2, hx3 };

        }

        /// <summary>
        /// This function returns the settings of checkbox for allowed/used CO2-ejector control.
        /// </summary>
        /// <returns></returns>
        public CheckResult GetCo2EjectorEnabled()
        {
            CheckResult result = new CheckResult();
            result.Enabled = User.EnableCO2Ejektor;
            // Without user permission the ejector flag is cleared in Input, not just hidden.
            if (!result.Enabled)
            {
                // reset the property
                Input.CO2EjectorEnabled = false;
            }
            result.Value = Input.CO2EjectorEnabled;
            result.Visible = User.EnableCO2Ejektor;
            return result;
        }

        /// <summary>
        /// This function sets the CO2-ejecter control.
        /// </summary>
        public void SetCo2EjectorEnabled(bool enable)
        {
            Input.CO2EjectorEnabled = enable;
            // Enabling the ejector forces the PA stage and overwrites capacity, pressures, gas
            // cooler outlet and deheater with fixed presets for the active unit system. Disabling
            // it changes nothing else.
            if (enable)
            {
                // enable the parallel compressor stage
                Input.Co2EnabledStage |= enCo2StageEnable.PA;

                // and set some not SI/IP units to meet the requirements for the ejector
                double[] capacity = Input.CapacityArray;
                double[] flags = Input.TempDeheatArray;
                if (Options.IpUnits)
                {
                    capacity[0] = 102;
                    Input.HighPressure = 1305;
                    Input.TempGasCooler = 95;
                    Input.MediumPressure = 551;
                    flags[0] = 100;
                }
                else
                {
                    capacity[0] = 30;
                    Input.HighPressure = 90;
                    Input.TempGasCooler = 35;
                    Input.MediumPressure = 38;
                    flags[0] = 38;
                }
                Input.CapacityArray = capacity;
                Input.TempDeheatArray = flags;
                Input.Flags_CO2HighPressure = true;
                Input.Flags_CO2Deheater = true;
            }
        }

        /// <summary>
        /// This function returns the settings of the high pressure value.
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult GetHighPressureEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Min = 0;
            result.Max = 5000;
            result.Enabled = Input.Flags_CO2HighPressure;
            GetEdit_CheckMinMax(result, ref reset, Input.HighPressure);
            if (reset)
            {
                GetEdit_Fill(result, 90.0, 1300.0);
            }
            else
            {
                result.Value = Input.HighPressure;
            }
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Pressure);
            // With automatic high pressure the stored value is kept and saved, but displayed as
            // "Auto".
            if (!Input.Flags_CO2HighPressure)
            {
                result.Text = "Auto";
                result.Unit = "";
            }
            Input.HighPressure = result.Value;
            return result;
        }

        /// <summary>
        /// This function returns the settings of desuperheat value.
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult GetDeheaterEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Min = -200;
            result.Max = 200;
            result.Enabled = Input.Flags_CO2Deheater;
            GetEdit_CheckMinMax(result, ref reset, Input.TempDeheatArray[0]);
            if (reset)
            {
                GetEdit_Fill(result, 28.0, 82.0);
            }
            else
            {
                result.Value = Input.TempDeheatArray[0];
            }
            result.Text = Dbl2Str(result.Value);
            if (!Input.Flags_CO2Deheater)
            {
                result.Text = "--";
            }
            result.Unit = Units(enUnits.Temperature);
            var TempDeheatArray0 = Input.TempDeheatArray;
            TempDeheatArray0[0] = result.Value;
            Input.TempDeheatArray = TempDeheatArray0;
            return result;
        }

        /// <summary>
        /// This function returns the settings of medium pressure value and its results results.
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult[] GetMediumPressureEdit(bool reset = true)
        {
            // Entry 0 is null on purpose. Callers read the pressure at index 1 and the saturation
            // temperature at index 2.
            EditResult[] results = new EditResult[] { null, new EditResult(), new EditResult() };
            results[1].Min = -200;
            results[1].Max = 2000;
            GetEdit_CheckMinMax(results[1], ref reset, Input.MediumPressure);
            if (reset)
            {
                GetEdit_Fill(results[1], 40.0, 580.0);
            }
            else
            {
                results[1].Value = Input.MediumPressure;
            }
            results[1].Text = Dbl2Str(results[1].Value);
            results[1].Unit = Units(enUnits.Pressure);

            // save input
            Input.MediumPressure = results[1].Value;

            // calculated result
            results[2].Enabled = false;
            int err = 0;
            CO2CALC_Pressure2Temperature calculation = new CO2CALC_Pressure2Temperature(Options, results[1].Value);
            try
            {
                err = calculation.Invoke(false);
            }
            catch (Exception)
            {
                err = -999989;
            }

            // On failure the temperature text is empty and the Err_ token uses the positive code.
            if (err != 0)
            {
                // set error
                results[2].Value = 0;
                results[2].Text = "";
                results[2].ErrorCode = err;
                results[2].ErrorMessage = DataBase.Token("Err_" + (err * -1), Options.Lang);
            }
            else
            {
                results[2].Value = calculation.Output.o_Temperature;
                results[2].Text = Dbl2Str(results[2].Value);
            }
            results[2].Unit = Units(enUnits.Temperature);

            return results;
        }

        /// <summary>
        /// This function returns the settings of gas cooler output value.
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult GetGasCoolOutEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Min = -200;
            result.Max = 200;
            GetEdit_CheckMinMax(result, ref reset, Input.TempGasCooler);
            if (reset)
            {
                GetEdit_Fill(result, 25.0, 75.0);
            }
            else
            {
                result.Value = Input.TempGasCooler;
            }
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temperature);
            Input.TempGasCooler = result.Value;
            return result;
        }

        /// <summary>
        /// This function returns the settings of the output value for the internal subcools and the result "heating up of paralel (kelvin) -> table line TLC at HK-mode".
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult[] GetSubCoolIntEdit(bool reset = true)
        {

            EditResult[] results = new EditResult[] { new EditResult(), new EditResult() };
            double[] subCoolIntTmp = Input.TempSubCoolIntArray;
            for (int i = 0; i < 2; i++)
            {
                results[i].Min = -200;
                results[i].Max = 200;
                // reset is passed by ref and never cleared. Once the first entry is reset, the
                // second is reset too.
                GetEdit_CheckMinMax(results[i], ref reset, subCoolIntTmp[i]);
                if (reset)
                {
                    GetEdit_Fill(results[i], 3.0, 6.0);
                }
                else
                {
                    results[i].Value = subCoolIntTmp[i];
                }
                results[i].Text = Dbl2Str(results[i].Value);
                results[i].Unit = Units(enUnits.TempDiff);
                subCoolIntTmp[i] = results[i].Value;
            }
            Input.TempSubCoolIntArray = subCoolIntTmp;
            return results;
        }

        /// <summary>
        /// This function returns the settings of the output value for the mass (sources) subcools and the result "useful rise of external subcools (at stage one and two)".
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult[] GetSubCoolExtEdit(bool reset = true)
        {

            EditResult[] results = new EditResult[] { new EditResult(), new EditResult() };
            double[] subCoolIntTmp = Input.TempSubCoolExtArray;
            for (int i = 0; i < 2; i++)
            {
                results[i].Min = -200;
                results[i].Max = 200;
                GetEdit_CheckMinMax(results[i], ref reset, subCoolIntTmp[i]);
                if (reset)
                {
                    GetEdit_Fill(results[i], 0.0, 0.0);
                }
                else
                {
                    results[i].Value = subCoolIntTmp[i];
                }
                results[i].Text = Dbl2Str(results[i].Value);
                results[i].Unit = Units(enUnits.TempDiff);
                subCoolIntTmp[i] = results[i].Value;
            }
            Input.TempSubCoolExtArray = subCoolIntTmp;
            return results;
        }

        /// <summary>
        /// This function returns the settings of the parallel sideload input and result.
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult GetParallelSideloadEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Enabled = Input.Flags_CO2ParallelSideload;
            result.Min = 1;
            result.Max = 1000000;
            GetEdit_CheckMinMax(result, ref reset, Input.Co2ParallelSideloadCapacity);
            if (reset)
            {
                GetEdit_Fill(result, 10.0, 10.0);
            }
            else
            {
                result.Value = Input.Co2ParallelSideloadCapacity;
            }
            // When disabled, the text shows "--", but the value is still saved.
            result.Text = result.Enabled ? Dbl2Str(result.Value) : "--";
            result.Unit = Units(enUnits.Capacity);

            // save input
            Input.Co2ParallelSideloadCapacity = result.Value;
            return result;
        }

        /// <summary>
        /// This function returns the settings of the iwt capacity input, in case of "Parallel mode".
        /// </summary>
        /// <param name="reset">If true the input will be reset to default values if the input has no values</param>
        /// <returns></returns>
        public virtual EditResult GetIHXParallelEdit(bool reset = true)
        {
            EditResult result = new EditResult();
            result.Enabled = Input.Flags_CO2IHXParallel;
            result.Min = 0;
            result.Max = 360;
            GetEdit_CheckMinMax(result, ref reset, Input.Co2IHXParallelCapacity);
            if (reset)
            {
                GetEdit_Fill(result, 10.0, 10.0);
            }
            else
            {
                result.Value = Input.Co2IHXParallelCapacity;
            }
            result.Text = result.Enabled ? Dbl2Str(result.Value) : "--";
            result.Unit = Units(enUnits.TempDiff);

            // save input
            Input.Co2IHXParallelCapacity = result.Value;
            return result;
        }

        #endregion

        #region Limits drawing

        /// <summary>
        /// Function is called when the first input data should be changed. It returns the required limit class for range limitation diagramm.
        /// </summary>
        /// <param name="compr">string with a compressor name of the currently selected stage</param>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string limitclass = "";
            // Before the first preset-capacity calculation, and whenever the compressor has no
            // limit class, the per-step default class is used.
            if (Input.Flags_PreselCapa && Output.CalcResList.Count == 0)
            {
                // calculation is not yet valid.
                // --> display default limit class
                switch (co2step)
                {
                    case enCO2Step.LT:
                        limitclass = "2SL";
                        break;
                    case enCO2Step.Ejector:
                        limitclass = "Ejector";
                        break;
                    default:
                        limitclass = "TK1";
                        break;
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(compr))
                {
                    ComprDataResult outp = GetComprData(compr);
                    if (!String.IsNullOrEmpty(outp.LimitClass))
                    {
                        limitclass = outp.LimitClass.ToString();
                    }
                }
                if (limitclass == "")
                {
                    switch (co2step)
                    {
                        case enCO2Step.LT:
                            limitclass = "2SL";
                            break;
                        case enCO2Step.Ejector:
                            limitclass = "Ejector";
                            break;
                        default:
                            limitclass = "TK1";
                            break;
                    }
                }
            }
            return limitclass;
        }

        /// <summary>
        /// Function is called when the first input data should be changed. It returns the required operating range (SH/SC) for range limitation diagramm.
        /// </summary>
        /// <param name="compr">string with a compressor name of the currently selected stage</param>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            return "";
        }

        /// <summary>
        /// Function is called when the first input data should be changed. It returns the default compression ratio for range limitation diagramm.
        /// </summary>
        public override int GetLimitsDrawingData_CR()
        {
            return 0;
        }

        /// <summary>
        /// Function is called when the first input data should be changed. It returns the required temperatures (suction/discharge) for range limitation diagramm.
        /// </summary>
        /// <param name="limits">Exisiting limits data result object that should be extended by this function</param>
        public override LimitsDrawingDataResult GetLimitsDrawingData_OpPoints(LimitsDrawingDataResult limits)
        {
            limits.Temp0.Clear();
            limits.TempC.Clear();

            // 9999 marks a value that could not be determined. In the MT branch a failed
            // conversion still adds 9999 to the lists. The PA branch adds nothing unless err is 0.
            double lowtemp = 9999;
            double hightemp = 9999;

            // The LT point uses the MT evaporating temperature as its upper value.
            if (co2step == enCO2Step.LT)
            {
                lowtemp = Input.Temp0Array[(int)enCO2Step.LT];
                hightemp = Input.Temp0Array[(int)enCO2Step.MT];
                limits.Temp0.Add(lowtemp);
                limits.TempC.Add(hightemp);
            }
            if (co2step == enCO2Step.MT)
            {
                int err = 0;
                TE_TempPress calculation = new TE_TempPress(Input, Input.Temp0Array[(int)enCO2Step.MT]);
                try
                {
                    err = calculation.Invoke(false);
                }
                catch (Exception)
                {
                    err = -999991;
                }
                if (err == 0)
                {
                    lowtemp = calculation.O_P;
                }
                // In HK mode without a fixed high pressure, hightemp comes from the last
                // calculation's MT summary row. If no result exists yet, it stays 9999.
                if (Input.OpModeArray[(int)enCO2Step.MT] == enOpMode.HK)
                {
                    if (Input.Flags_CO2HighPressure)
                    {
                        hightemp = Input.HighPressure;
                    }
                    else
                    {
                        // get from result - if available
                        if (Output != null && Output.CalcResList.Count > 0)
                        {
                            foreach (OpPointResult outp in Output.CalcResList)
                            {
                                if (outp.CircleNo == (int)enCO2Step.MT + 1 && outp.ComprNo == 0)
                                {
                                    // mid temperature entry
                                    hightemp = outp.OptimCondPress;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    TE_TempPress condCalculation = new TE_TempPress(Input, Input.TempCondArray[(int)enCO2Step.MT]);
                    try
                    {
                        err = condCalculation.Invoke(false);
                    }
                    catch (Exception)
                    {
                        err = -999992;
                    }
                    if (err == 0)
                    {
                        hightemp = condCalculation.O_P;
                    }
                }
                limits.Temp0.Add(lowtemp);
                limits.TempC.Add(hightemp);
            }
            if (co2step == enCO2Step.PA)
            {
                int err = 0;
                if (Input.OpModeArray[(int)enCO2Step.PA] == enOpMode.HK)
                {
                    lowtemp = Input.MediumPressure;

                    // get the outlet pressure
                    if (Input.Flags_CO2HighPressure)
                    {
                        hightemp = Input.HighPressure;
                    }
                    else
                    {
                        // Without a fixed high pressure, the PA point depends on the MT summary
                        // row (CircleNo 2, ComprNo 0) of an earlier calculation. If there is no
                        // such row, err stays -1 and no point is added.
                        err = -1;
                        // get from result - if available
                        if (Output != null && Output.CalcResList.Count > 0)
                        {
                            foreach (OpPointResult outp in Output.CalcResList)
                            {
                                if (outp.CircleNo == (int)enCO2Step.MT + 1 && outp.ComprNo == 0)
                                {
                                    // mid temperature entry
                                    hightemp = outp.OptimCondPress;
                                    // set successfully
                                    err = 0;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    CO2CALC_Pressure2Temperature calculation = new CO2CALC_Pressure2Temperature(Options, Input.MediumPressure);
                    try
                    {
                        err = calculation.Invoke(false);
                    }
                    catch (Exception)
                    {
                        err = -999989;
                    }
                    if (err == 0)
                    {
                        // saturation temperature of the medium pressure
                        TE_TempPress lowCalculation = new TE_TempPress(Input, calculation.Output.o_Temperature);
                        try
                        {
                            err = lowCalculation.Invoke(false);
                        }
                        catch (Exception)
                        {
                            err = -999991;
                        }
                        if (err == 0)
                        {
                            lowtemp = lowCalculation.O_P;
                        }

                        TE_TempPress highCalculation = new TE_TempPress(Input, Input.TempCondArray[(int)enCO2Step.MT]);
                        try
                        {
                            err = highCalculation.Invoke(false);
                        }
                        catch (Exception)
                        {
                            err = -999992;
                        }
                        if (err == 0)
                        {
                            hightemp = highCalculation.O_P;
                        }
                    }
                }
                // A point is added only when every conversion on the chosen path succeeded, so
                // Temp0 and TempC always grow together here.
                if (err == 0)
                {
                    limits.Temp0.Add(lowtemp);
                    limits.TempC.Add(hightemp);
                }
            }
            if (co2step == enCO2Step.Ejector)
            {
                if (Input.OpModeArray[(int)enCO2Step.MT] == enOpMode.HK)
                {
                    if (Input.Flags_CO2HighPressure)
                    {
                        limits.TempC.Add(Input.HighPressure);
                    }
                    else if (Output != null && Output.Co2BoosterDesignRes != null && Output.Co2BoosterDesignRes.o_Data != null && Output.Co2BoosterDesignRes.o_Data.Length > (int)enCO2Step.MT)
                    {
                        limits.TempC.Add(Output.Co2BoosterDesignRes.o_Data[(int)enCO2Step.MT].PC);
                    }
                    if (limits.TempC.Count > 0)
                    {
                        // only add suction temp if any condensing exists
                        limits.Temp0.Add(Input.TempGasCooler);
                    }
                }
                else
                {
                    // In KA mode the ejector borrows the MT limit points. co2step is switched for
                    // the recursive call and restored afterwards, and the MT suction values are
                    // then discarded.
                    co2step = enCO2Step.MT;
                    GetLimitsDrawingData_OpPoints(limits);

                    co2step = enCO2Step.Ejector;
                    limits.Temp0.Clear();
                    // Worked example: a condensing temperature of 30 with an internal subcool of 3
                    // gives 27.
                    limits.Temp0.Add(Input.TempCondArray[(int)enCO2Step.MT] - Input.TempSubCoolIntArray[(int)enCO2Step.MT]);      //evap temp: condtemp -deltatemp int
                }
            }
            return limits;
        }
        #endregion

        #region Icon-Switching

        /// <summary>
        /// Returns if the icon is enabled.
        /// </summary>
        /// <param name="ico">Icon identifier</param>
        /// <param name="myUser">Current User data</param>
        public override bool GetIconEnabledStatus(enIcon ico, UserData myUser)
        {
            bool enabled = base.GetIconEnabledStatus(ico, myUser);
            if (ico == enIcon.oil)
            {
                // no oil drawing in operation ranges for CO2 systems
                enabled = false;
            }
            if (ico == enIcon.acc)
            {
                // The accessory icon stays enabled only if the base allows it and the CO2_DUO
                // accessory kind is visible.
                if (enabled && !IsAccModulVisible(enAccKind.CO2_DUO))
                {
                    enabled = false;
                }
            }
            return enabled;
        }

        /// <summary>
        /// Returns if the accessory kind is visible / enabled for the current system configuration.
        /// </summary>
        /// <param name="acckind">Accessory kind to check</param>
        public override bool IsAccModulVisible(enAccKind acckind)
        {
            bool enabled = base.IsAccModulVisible(acckind);

            if(acckind == enAccKind.CO2_DUO)
            {
                // For CO2_DUO this replaces the base result completely.
                enabled = Input.IsCo2ParallelMode || Input.PowerCtrlTypeAry[(int)enCO2Step.LT] == enPowCtrlType.Enable50Hz ||
                    Input.PowerCtrlTypeAry[(int)enCO2Step.MT] == enPowCtrlType.Enable50Hz;
            }
            return enabled;
        }

        /// <summary>
        /// Returns if the IQ Efficiency Calculator Icon should be visible for this calculation
        /// </summary>
        public override bool ShowIQIcon()
        {
            return true;
        }

        #endregion

        #region UI-Logic

        /// <summary>
        /// Returns the UI logic for the CO2 calculation
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            return new UILogicCO2(this);
        }
        #endregion
        #endregion

        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }

        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            // here free placeholders for defined variables are allowed (with new square brackets)
            return "Q0_MT [Q0MT]; Q0_LT [Q0LT]; to_LT [T0LT], to_MT [T0MT]; t_gc_out [T_GC_OUT]";
        }
    }
}

/*
 * Builds the selection lists for the input rows, each as a result with the entries, the index of
 * the entry matching the current Calculation.Input value and, in several builders, a warning that
 * the value was changed. Most builders follow one pattern: an index starting at -1 is passed by
 * ref to a _Fill helper, which increments it, appends an entry and marks it when Input holds that
 * value. When nothing matches or reset is asked for, a default is chosen and, in most builders,
 * written back to Input. GetOpPointsMatrix and SetOpPointsDefaults manage the operating point
 * list, and two fields remember which list and method were last seen, so defaults are rebuilt only
 * on reset, for an empty list or after a method change.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// The list builders (and their _Fill helpers) the module classes override or call.
    /// </summary>
    public partial class CalculationBase
    {
        public UserData UserData
        {
            get { return user; }
        }

        /// <summary>
        /// Each call creates a new UILogicBase bound to this calculation.
        /// </summary>
        public virtual UILogicBase GetUILogic()
        {
            return new UILogicBase(this);
        }

        protected virtual void GetMotorList_Fill(GetMotorListResult result, int motorid, enMotorWindingType design, int voltage, string motorcode, ref int curridx)
        {
            // The index is incremented before the entry is added, so a caller starting at -1 gets
            // 0 for the first entry and the index equals the entry's position.
            curridx++;
            GetMotorListResult.motdata dat = new GetMotorListResult.motdata();
            dat.text = Converter.MotorStr(motorid, design, voltage, motorcode, Input);
            dat.motorid = motorid;
            dat.design = design;
            dat.voltage = voltage;
            result.Data.Add(dat);
            // A motor matches only when id, winding design and voltage all agree; motorcode only
            // goes into the text.
            if (Input.MotorID == motorid && Input.MotorDesign == design && Input.MotorVoltage == voltage)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Whether the module offers the UL variant of the 60 Hz supply.
        /// </summary>
        public virtual bool GetPowerFreqList_60HzUL()
        {
            // The base offers no UL variant, so GetPowerFreqList lists only 50 Hz and 60 Hz.
            return false;
        }

        protected virtual void GetPowerFreqList_Fill(GetPowerFreqListResult result, enPowerFrequence freq, ref int curridx)
        {
            curridx++;
            GetPowerFreqListResult.freqdata dat = new GetPowerFreqListResult.freqdata();
            dat.text = Converter.PowerFreq(freq);
            dat.type = freq;
            result.Data.Add(dat);
            if (Input.PowerFrequence == freq)
                result.NewItemIndex = curridx;
        }

        public virtual GetPowerFreqListResult GetPowerFreqList(bool reset = false)
        {
            GetPowerFreqListResult result = new GetPowerFreqListResult();
            int idx = -1;
            GetPowerFreqList_Fill(result, enPowerFrequence.Hertz50, ref idx);
            // This is taken after the 50 Hz entry (index 0): the default is 0 in SI and 1, the 60
            // Hz entry added next, in IP units.
            int defaultidx = Options.UnitSystem == enUnitSystem.IP ? idx + 1 : idx;
            GetPowerFreqList_Fill(result, enPowerFrequence.Hertz60, ref idx);
            if (GetPowerFreqList_60HzUL())
                GetPowerFreqList_Fill(result, enPowerFrequence.Hertz60UL, ref idx);
            if (reset || result.NewItemIndex < 0)
            {
                // The warning is raised only when a listed frequency was selected and differs from
                // the default, e.g. a reset from 50 Hz in IP units; an unlisted value is replaced
                // without warning. The default is written back to Input.
                result.WarningAutoChange = result.NewItemIndex >= 0 && result.NewItemIndex != defaultidx;
                result.NewItemIndex = defaultidx;
                Input.PowerFrequence = result.Data[defaultidx].type;
            }
            return result;
        }

        protected virtual void GetOpModeList_Fill(GetOpModeListResult result, enOpMode opmode, ref int curridx)
        {
            curridx++;
            GetOpModeListResult.opmodedata dat = new GetOpModeListResult.opmodedata();
            dat.text = Converter.OpModeStr(opmode, Options.Lang);
            dat.type = opmode;
            result.Data.Add(dat);
            if (Input.OpMode == opmode)
                result.NewItemIndex = curridx;
        }

        public virtual GetOpModeListResult GetOpModeList(bool reset = false)
        {
            GetOpModeListResult result = new GetOpModeListResult();
            int idx = -1;
            // Only Standard is listed, so any other mode in Input falls back to it with a warning,
            // while an explicit reset sets it without one.
            GetOpModeList_Fill(result, enOpMode.Standard, ref idx);
            if (reset || result.NewItemIndex < 0)
            {
                result.WarningAutoChange = !reset;
                result.NewItemIndex = 0;
                Input.OpMode = enOpMode.Standard;
            }
            return result;
        }

        protected virtual void GetPowerCtrlTypeList_Fill(GetPowerCtrlTypeListResult result, enPowCtrlType pct, ref int curridx)
        {
            curridx++;
            GetPowerCtrlTypeListResult.pwrctrltpdata dat = new GetPowerCtrlTypeListResult.pwrctrltpdata();
            dat.text = Converter.PwrCtrlTypeStr(pct, Options.Lang);
            dat.type = pct;
            result.Data.Add(dat);
            if (Input.PowerCtrlType == pct)
                result.NewItemIndex = curridx;
        }

        public virtual GetPowerCtrlTypeListResult GetPowerCtrlTypeList(bool reset = false)
        {
            GetPowerCtrlTypeListResult result = new GetPowerCtrlTypeListResult();
            int idx = -1;
            // Same pattern as GetOpModeList, with None as the only entry.
            GetPowerCtrlTypeList_Fill(result, enPowCtrlType.None, ref idx);
            if (reset || result.NewItemIndex < 0)
            {
                result.WarningAutoChange = !reset;
                result.NewItemIndex = 0;
                Input.PowerCtrlType = enPowCtrlType.None;
            }
            return result;
        }

        protected virtual void GetSucTempModeList_Fill(GetSucTempModeListResult result, enSucTempMode mode, ref int curridx)
        {
            curridx++;
            GetSucTempModeListResult.suctempdata dat = new GetSucTempModeListResult.suctempdata();
            dat.text = Converter.SucTempMode(mode, Options.Lang);
            dat.type = mode;
            result.Data.Add(dat);
            if (Input.SucTempMode == mode)
                result.NewItemIndex = curridx;
        }

        public virtual GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult result = new GetSucTempModeListResult();
            int idx = -1;
            GetSucTempModeList_Fill(result, enSucTempMode.SuctionSuperheat, ref idx);
            GetSucTempModeList_Fill(result, enSucTempMode.SuctionTemp, ref idx);
            // Only an unlisted mode falls back to the first entry, with a warning; a listed mode
            // is kept.
            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                result.WarningAutoChange = true;
                Input.SucTempMode = result.Data[0].type;
            }
            return result;
        }

        protected virtual void GetLiqTempModeList_Fill(GetLiqTempListModeResult result, enLiqTempMode mode, ref int curridx)
        {
            curridx++;
            GetLiqTempListModeResult.liqtempdata dat = new GetLiqTempListModeResult.liqtempdata();
            dat.text = Converter.LiqTempMode(mode, Options.Lang);
            dat.type = mode;
            result.Data.Add(dat);
            if (Input.LiqTempMode == mode)
                result.NewItemIndex = curridx;
        }

        public virtual GetLiqTempListModeResult GetLiqTempModeList(bool reset = false)
        {
            GetLiqTempListModeResult result = new GetLiqTempListModeResult();
            int idx = -1;
            GetLiqTempModeList_Fill(result, enLiqTempMode.LiquidSubcooling, ref idx);
            GetLiqTempModeList_Fill(result, enLiqTempMode.LiquidTemp, ref idx);
            // Reset or an unlisted mode selects LiquidSubcooling; the warning is raised only
            // without reset.
            if (reset || result.NewItemIndex < 0)
            {
                result.WarningAutoChange = !reset;
                result.NewItemIndex = 0;
                Input.LiqTempMode = result.Data[0].type;
            }
            return result;
        }

        /// <summary>
        /// The condenser temperature difference modes; keeps Input.TempDiffCondMode on one of them.
        /// </summary>
        public virtual GetTempDiffCondModeListResult GetTempDiffCondModeList(bool reset = false)
        {
            GetTempDiffCondModeListResult result = new GetTempDiffCondModeListResult();
            int idx = -1;
            foreach (enTempDiffCondMode mode in new[] { enTempDiffCondMode.konstant, enTempDiffCondMode.variabel })
            {
                idx++;
                GetTempDiffCondModeListResult.listdata dat = new GetTempDiffCondModeListResult.listdata();
                dat.text = Converter.TempDiffCondMode(mode, Options.Lang);
                dat.type = mode;
                result.Data.Add(dat);
                if (Input.TempDiffCondMode == mode)
                    result.NewItemIndex = idx;
            }
            // Reset or an unlisted value sets konstant without any warning.
            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.TempDiffCondMode = enTempDiffCondMode.konstant;
            }
            return result;
        }

        protected virtual void GetComprRpmList_Fill(GetComprRpmListResult result, float rpm, ref int curridx)
        {
            curridx++;
            GetComprRpmListResult.rpmdata dat = new GetComprRpmListResult.rpmdata();
            dat.text = rpm.ToString("0") + " " + Converter.Units(enUnits.rpm, Options.UnitSystem == enUnitSystem.IP);
            dat.rpm = rpm;
            result.Data.Add(dat);
            // A speed counts as selected within 0.5 rpm, e.g. Input 1450.3 matches 1450; the text
            // is rounded to whole rpm.
            if (Math.Abs(Input.ComprRPM - rpm) < 0.5)
                result.NewItemIndex = curridx;
        }

        /// <summary>
        /// Modules without a speed choice offer the current compressor speed only.
        /// </summary>
        public virtual GetComprRpmListResult GetComprRpmList(bool reset = false)
        {
            GetComprRpmListResult result = new GetComprRpmListResult();
            int idx = -1;
            // The single entry is the current speed, so it matches itself and this list never
            // writes Input.
            GetComprRpmList_Fill(result, (float)Input.ComprRPM, ref idx);
            return result;
        }

        /// <summary>
        /// Open compressors: the motor speed at 50 Hz and the one at 60 Hz, the latter the default in IP units.
        /// </summary>
        protected GetComprRpmListResult GetComprRpmList_50_60Hz(float rpm50Hz, float rpm60Hz)
        {
            GetComprRpmListResult rlv = new GetComprRpmListResult();

            int oldListIndex = -1;
            int defaultListIndex = -1;

            // Ergebnis vorbereiten
            rlv.ErrorCode = 0;
            rlv.ErrorText = "";
            rlv.WarningAutoChange = false;
            // The index is 0 after the 50 Hz entry and 1 after the 60 Hz entry, so the default is
            // 0 in SI and 1 in IP. On fallback only NewItemIndex and the warning are set;
            // Input.ComprRPM is left as it is.
            GetComprRpmList_Fill(rlv, rpm50Hz, ref oldListIndex);
            defaultListIndex = oldListIndex;
            GetComprRpmList_Fill(rlv, rpm60Hz, ref oldListIndex);
            if (Options.UnitSystem == enUnitSystem.IP)
            {
                defaultListIndex = oldListIndex;
            }
            if (rlv.NewItemIndex < 0)
            {
                rlv.NewItemIndex = defaultListIndex;
                rlv.WarningAutoChange = true;
            }

            return rlv;
        }

        /// <summary>
        /// Holds the list object last handled; GetOpPointsMatrix compares it by reference, not by
        /// content.
        /// </summary>
        private List<CalculationInput.selperoppointdata> opPointsList;   // the points GetOpPointsMatrix last saw ...
        /// <summary>
        /// A mismatch between this and Input.CalcMethod while the same list is in use triggers new
        /// defaults.
        /// </summary>
        private enCalcMethod opPointsMethod;                             // ... and the method they belong to

        /// <summary>
        /// The default operating points of the calculation method, in the user's units: load [%], to, tc (PAR) or
        /// ambient air / condenser water inlet (seasonal methods), weight (share); sets the number of points used.
        /// </summary>
        protected virtual void SetOpPointsDefaults()
        {
            // The TORNEVAN mode fills its own grid and returns without setting NumbOfOpPoints
            // here.
            if (Input.ModeTORNEVAN)
            {
                Input.GetTornevanOpPoints();   // the grid of the TORNEVAN temperatures
                return;
            }
            bool ip = Input.Flags_IPUnits;
            // c turns a degC value and f a degF value into the user's units, e.g. c(35) is 95 in
            // IP and f(95) is 35 in SI.
            Func<double, double> c = t => ip ? t * 1.8 + 32 : t;       // a published value in degC
            Func<double, double> f = t => ip ? t : (t - 32) / 1.8;     // a published value in degF
            List<CalculationInput.selperoppointdata> points = new List<CalculationInput.selperoppointdata>();
            Action<double, double, double, double> add = (l, t, a, w) =>
                points.Add(new CalculationInput.selperoppointdata { Load = l, Temp0 = t, TempCA = a, Wght = w });
            // For condenser water, the water inlet temperatures take the place of ambient air.
            bool water = Input.UsageType == enUsageType.ChillerWC || Input.UsageType == enUsageType.Brine;   // condenser water
            double[] tca = null, wght = null;
            // count is how many points the matrix enables; methods not listed below keep 1.
            int count = 1;
            switch (Input.CalcMethod)
            {
                case enCalcMethod.ESEER: case enCalcMethod.EN12900_EER_SI: case enCalcMethod.COP:
                case enCalcMethod.EERman: case enCalcMethod.twoSelectionNonTordalio: case enCalcMethod.COP_tc_to:
                    // ESEER (Eurovent): 100/75/50/25 % at 35/30/25/20 degC air or 30/26/22/18 degC condenser water inlet
                    tca = water ? new[] { c(30), c(26), c(22), c(18) } : new[] { c(35), c(30), c(25), c(20) };
                    // Each weight set sums to 1.00: 0.03+0.33+0.41+0.23 here and
                    // 0.01+0.42+0.45+0.12 below.
                    wght = new[] { 0.03, 0.33, 0.41, 0.23 };
                    count = 4;
                    break;
                case enCalcMethod.IPLV: case enCalcMethod.EN12900_EER: case enCalcMethod.COP_tc:
                    // IPLV (AHRI 550/590): 100/75/50/25 % at 95/80/65/55 degF air or 85/75/65/65 degF condenser water inlet
                    tca = water ? new[] { f(85), f(75), f(65), f(65) } : new[] { f(95), f(80), f(65), f(55) };
                    wght = new[] { 0.01, 0.42, 0.45, 0.12 };
                    count = 4;
                    break;
                case enCalcMethod.SEPR: case enCalcMethod.Sepcalc: case enCalcMethod.EERStandardRating_Rqs: case enCalcMethod.EER: case enCalcMethod.HP:
                    // SEPR (EN 13215) of condensing units: A-D at 32/25/15/5 degC ambient, to -10 degC (medium) or -35 degC (low
                    // temperature); load as the calculation's part load ratios; E: full load at 43 degC ambient
                    double lo = Input.UsageType == enUsageType.Life ? 0.8 : 0.6;
                    // lo is the load share at 5 degC ambient: 0.8 for Life, else 0.6. Below 32
                    // degC the load rises linearly; with lo 0.6, 25 degC gives 100*(0.6+0.4*20/27)
                    // = 89.6, 15 degC gives 74.8 and 5 degC gives 60, while 32 and 43 give 100. In
                    // IP, to is c(-10) = 14 or c(-35) = -31. All weights are 0.
                    double to = c(Input.UsageType == enUsageType.LowTemp || InheritedModule == enModulID.LSH ? -35 : -10);
                    foreach (double ta in new double[] { 32, 25, 15, 5, 43 })
                        add(ta >= 32 ? 100 : 100 * (lo + (1 - lo) * (ta - 5) / 27), to, c(ta), 0);
                    count = 5;
                    break;
                // These methods add no points here, so the six PAR points below are created and
                // count decides how many are used.
                case enCalcMethod.Points2: case enCalcMethod.twoLowSideDesign: case enCalcMethod.RQ_Tc: count = 2; break;
                case enCalcMethod.Points4: case enCalcMethod.twoDesignOil: case enCalcMethod.RQ_To: count = 4; break;
                case enCalcMethod.Points6: case enCalcMethod.twoLowSideDesignOil: case enCalcMethod.RQ_Tc_To: count = 6; break;
            }
            // This runs only for the two four-point sets: loads 100, 75, 50 and 25 at the current
            // evaporating temperature.
            for (int i = 0; tca != null && i < 4; i++)
                add(100 - 25 * i, Input.Temp0, tca[i], wght[i]);
            // PAR: the current point, 10 K lower condensing and 5 K, 10 K lower evaporating temperatures
            for (int i = points.Count > 0 ? 6 : 0; i < 6; i++)
                add(100, Input.Temp0 - (ip ? 9 : 5) * (i / 2), Input.TempCond - (ip ? 18 : 10) * (i % 2), 1);
            // The PAR loop starts at 6, and so adds nothing, when a method already added points.
            // Otherwise i/2 steps the evaporating and i%2 the condensing temperature: in SI
            // (to,tc), (to,tc-10), (to-5,tc), (to-5,tc-10), (to-10,tc), (to-10,tc-10); in IP the
            // steps are 9 and 18 degF.
            Input.SelPerOpPoints = points;
            Input.NumbOfOpPoints = count;
        }

        /// <summary>
        /// The operating points as edited in the matrix: load, to, tc (or tamb), weight per point.
        /// Made anew on reset, when there are none and when the calculation method changed.
        /// </summary>
        public virtual GetOpPointsMatrixResult GetOpPointsMatrix(bool reset)
        {
            GetOpPointsMatrixResult result = new GetOpPointsMatrixResult();
            string h1, h2, h3, h4;
            GetOpPointsMatrixHdLn(out h1, out h2, out h3, out h4);
            result.hdln1 = h1; result.hdln2 = h2; result.hdln3 = h3; result.hdln4 = h4;
            // Compared by reference: a list not seen before, e.g. one just loaded, takes the
            // current method, so the method test below does not replace it.
            if (Input.SelPerOpPoints != opPointsList)   // points of a project file are kept as they are
                opPointsMethod = Input.CalcMethod;
            // Defaults are rebuilt on reset, for an empty list, or when the method changed while
            // the same list stayed in use, e.g. a switch from ESEER to IPLV.
            if (reset || Input.SelPerOpPoints.Count == 0 || opPointsMethod != Input.CalcMethod)
                SetOpPointsDefaults();
            List<CalculationInput.selperoppointdata> points = opPointsList = Input.SelPerOpPoints;
            opPointsMethod = Input.CalcMethod;
            result.MaxOpCnt = points.Count;
            // On reset or when out of range, the count is clamped to 1..points.Count, e.g. 8 with
            // 6 points gives 6 and 0 gives 1; with no points it becomes 1.
            if (reset || Input.NumbOfOpPoints > points.Count || Input.NumbOfOpPoints < 1)
                Input.NumbOfOpPoints = Math.Max(1, Math.Min(Input.NumbOfOpPoints, points.Count));
            result.SelOpCnt = Input.NumbOfOpPoints;
            // The limits of the two temperature columns come from the editor line of row 0; load
            // is limited to 0..100 and weight to 0..1.
            EditResult[] limits = GetOpPointsMatrixLine(false, 0);
            result.Min1 = 0; result.Max1 = 100;
            result.Min2 = limits[1].Min; result.Max2 = limits[1].Max;
            result.Min3 = limits[2].Min; result.Max3 = limits[2].Max;
            result.Min4 = 0; result.Max4 = 1;
            for (int i = 0; i < points.Count; i++)
            {
                GetOpPointsMatrixResult.oplistdata row = new GetOpPointsMatrixResult.oplistdata();
                // Columns with an empty header are hidden, and only the first SelOpCnt rows are
                // enabled; the rest stay in the list but disabled.
                bool on = i < result.SelOpCnt;
                row.visible1 = h1 != ""; row.visible2 = h2 != ""; row.visible3 = h3 != ""; row.visible4 = h4 != "";
                row.enabled1 = on; row.enabled2 = on; row.enabled3 = on; row.enabled4 = on;
                row.value1 = points[i].Load; row.value2 = points[i].Temp0; row.value3 = points[i].TempCA; row.value4 = points[i].Wght;
                result.Data.Add(row);
            }
            // An empty matrix is reported with ErrorCode -1.
            if (result.Data.Count == 0)
                result.ErrorCode = -1;
            return result;
        }

        // Lists of the input rows that only the input logic (UILogicBase) reads.

        /// <summary>
        /// Operating modes of one CO2 stage (as GetSeriesList2).
        /// </summary>
        public virtual GetOpModeListResult GetOpModeList2(enCO2Step step, bool reset = false)
        {
            // The stage is stored in co2step before the shared list is built and stays set after
            // the call.
            co2step = step;
            return GetOpModeList(reset);
        }

        /// <summary>
        /// Capacity control types of one CO2 stage (as GetSeriesList2).
        /// </summary>
        public virtual GetPowerCtrlTypeListResult GetPowerCtrlTypeList2(enCO2Step step, bool reset = false)
        {
            co2step = step;
            return GetPowerCtrlTypeList(reset);
        }

        /// <summary>
        /// Liquid temperature after a subcooler or economizer: its modes; shown only with one of them.
        /// </summary>
        public virtual GetLiqTempSubcListModeResult GetLiqTempSubcModeList(bool reset = false)
        {
            GetLiqTempSubcListModeResult result = new GetLiqTempSubcListModeResult();
            List<enLiqTempSubcMode> modes = new List<enLiqTempSubcMode> { enLiqTempSubcMode.LiquidSubcSC, enLiqTempSubcMode.LiquidTempSC };
            // Unless reset is asked for, a mode other than the two standard ones stays listed as a
            // third entry. NewItemIndex is taken before Add, so it equals the matching entry's
            // position.
            if (!reset && !modes.Contains(Input.LiqTempSubcMode))
                modes.Add(Input.LiqTempSubcMode);   // a module's own mode stays selectable
            foreach (enLiqTempSubcMode mode in modes)
            {
                GetLiqTempSubcListModeResult.ltscdata dat = new GetLiqTempSubcListModeResult.ltscdata();
                dat.text = Converter.LiqTempSubcMode(mode, Options.Lang);
                dat.type = mode;
                if (Input.LiqTempSubcMode == mode)
                    result.NewItemIndex = result.Data.Count;
                result.Data.Add(dat);
            }
            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.LiqTempSubcMode = modes[0];
            }
            // Input is corrected even when the row ends up hidden.
            result.Visible = Input.Flags_Subcooler || Input.SubcMethod == enSubcMethod.ECO || Input.OpMode == enOpMode.HSCS_ECO;
            return result;
        }

        /// <summary>
        /// Condenser: given condensing temperature, or (type selection only) given capacity.
        /// </summary>
        public virtual GetCondTempCapModeListResult GetCondTempCapModeList(bool reset = false)
        {
            GetCondTempCapModeListResult result = new GetCondTempCapModeListResult();
            List<enCondTempCapMode> modes = new List<enCondTempCapMode> { enCondTempCapMode.CondTemp };
            // With a preselected capacity only CondTemp is offered, so a stored CondCap falls back
            // to CondTemp.
            if (!Input.Flags_PreselCapa)
                modes.Add(enCondTempCapMode.CondCap);
            foreach (enCondTempCapMode mode in modes)
            {
                GetCondTempCapModeListResult.listdata dat = new GetCondTempCapModeListResult.listdata();
                dat.text = DataBase.Token("SEL_CondTempCapMode_" + mode, Options.Lang);
                dat.type = mode;
                if (Input.CondTempCapMode == mode)
                    result.NewItemIndex = result.Data.Count;
                result.Data.Add(dat);
            }
            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.CondTempCapMode = modes[0];
            }
            return result;
        }

        /// <summary>
        /// Condenser water: outlet temperature or volume flow.
        /// </summary>
        public virtual GetWaterOutTempVolModeListResult GetWaterOutTempVolModeList(bool reset = false)
        {
            GetWaterOutTempVolModeListResult result = new GetWaterOutTempVolModeListResult();
            foreach (enWaterOutTempVolMode mode in new[] { enWaterOutTempVolMode.WaterOutTemp, enWaterOutTempVolMode.VolumeFlow })
            {
                GetWaterOutTempVolModeListResult.listdata dat = new GetWaterOutTempVolModeListResult.listdata();
                dat.text = DataBase.Token("SEL_WaterOutTempVolMode_" + mode, Options.Lang);
                dat.type = mode;
                if (Input.WaterOutTempVolMode == mode)
                    result.NewItemIndex = result.Data.Count;
                result.Data.Add(dat);
            }
            if (reset || result.NewItemIndex < 0)
            {
                // The default depends on Flags_PreselCapa: WaterOutTemp (index 0) with a
                // preselected capacity, VolumeFlow (index 1) without.
                result.NewItemIndex = Input.Flags_PreselCapa ? 0 : 1;
                Input.WaterOutTempVolMode = result.Data[result.NewItemIndex].type;
            }
            return result;
        }

        /// <summary>
        /// Condenser passes: chosen with the type; with a given capacity the engine chooses them (0).
        /// </summary>
        public virtual GetPassCountListResult GetPassCountList(bool reset = false)
        {
            GetPassCountListResult result = new GetPassCountListResult();
            // With a preselected capacity the only entry is 0, shown as the auto token; otherwise
            // the entries are 1 to 4. On fallback the first entry is set, 0 or 1.
            int[] counts = Input.Flags_PreselCapa ? new[] { 0 } : new[] { 1, 2, 3, 4 };
            foreach (int count in counts)
            {
                GetPassCountListResult.pcdata dat = new GetPassCountListResult.pcdata();
                dat.text = count == 0 ? DataBase.Token("PAR_Auto", Options.Lang) : count.ToString();
                dat.value = count;
                if (Input.PassCount == count)
                    result.NewItemIndex = result.Data.Count;
                result.Data.Add(dat);
            }
            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.PassCount = counts[0];
            }
            return result;
        }

        /// <summary>
        /// Drive of an open compressor: coupling (1:1) or belt with the motor pulley diameter.
        /// </summary>
        public virtual GetDriveTypeListResult GetDriveTypeList()
        {
            GetDriveTypeListResult result = new GetDriveTypeListResult();
            GetDriveTypeListResult.drivedata dat = new GetDriveTypeListResult.drivedata();
            dat.text = DataBase.Token("FOHK_Kupplg", Options.Lang) + " (1:1)";
            dat.type = enDriveType.Direct;
            result.Data.Add(dat);
            // Seven belt entries for 130, 150, ..., 250 mm follow the coupling entry, eight
            // entries in all.
            for (int diameter = 130; diameter <= 250; diameter += 20)
            {
                dat.text = DataBase.Token("FOHK_Riemen", Options.Lang) + " (" + diameter + " mm)";
                dat.type = enDriveType.Belt;
                dat.diameter = diameter;
                result.Data.Add(dat);
            }
            // The coupling entry matches on type alone, a belt entry also on Input.DriveDiameter.
            // Without a match the coupling is chosen and DriveDiameter is left unchanged.
            result.NewItemIndex = result.Data.FindIndex(d => d.type == Input.DriveType && (d.type == enDriveType.Direct || d.diameter == Input.DriveDiameter));
            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.DriveType = enDriveType.Direct;
            }
            return result;
        }
    }
}

/*
 * Part of CalculationBase that turns the current Input, Options and Output state into user-history
 * records, toolbar icon states and the option lists behind the selection combos. The list builders
 * share one pattern: a public Get...List creates a result, starts a running index at -1 and calls
 * a matching _Fill method for each entry. The _Fill method increments the index, appends localized
 * text with its enum or type, and records NewItemIndex when the entry equals the value already
 * held in Input; if nothing matched, the builder falls back to a standard entry and sets
 * WarningAutoChange. The compressor list is read from the product database and also mirrored into
 * Input.ComprList, and the circle compressor list builds on it, clamping compressor counts and
 * reassigning per-compressor types in Input. Several base versions only return an empty result or
 * a fixed value. GetSeriesList2 stores the CO2 step in a field that GetComprList reads, so the
 * step filter applies only after it has been called.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Collects a snapshot of the calculation input as strings and hands it to
        /// User.SaveUserHistory with the event. Values are appended in a fixed order, and every
        /// branch adds exactly one entry (" -- ", "Auto", "100%" or an empty string where a field
        /// doesn't apply), so records of the same event always have the same number of positions.
        /// </summary>
        public virtual void WriteUserHistory(enLoggingEvents loggevnt)
        {
            // Only these six events record the input snapshot; the calculation-analysis events
            // further down record an empty list, and any other event records nothing.
            if ((loggevnt == enLoggingEvents.Calculation) || (loggevnt == enLoggingEvents.Print_OpPtTab) ||
                (loggevnt == enLoggingEvents.Output_Excel) || (loggevnt == enLoggingEvents.Print_CapTab) ||
                (loggevnt == enLoggingEvents.Browser_Results) || (loggevnt == enLoggingEvents.Print_COP_EER_COP))
            {
                // Base part shared by all six events; the print and export events append further
                // entries after it before saving.
                List<string> valueslist = new List<string>();
                // globaloptions:
                valueslist.Add(Options.UnitSystem.ToString());
                // calculationinput:
                valueslist.Add(Input.ModulID.ToString());
                valueslist.Add(Input.Method.ToString());
                valueslist.Add(Input.Refrigerant.ToString());
                valueslist.Add(Input.Series.ToString());
                // Compressor kind is recorded only for the ESC module; every other module gets the
                // " -- " placeholder.
                if (Input.ModulID == enModulID.ESC) valueslist.Add(Input.ComprKind.ToString()); else valueslist.Add(" -- ");
                // Capacity and compressor type are mutually exclusive: with capacity preselection
                // the capacity is recorded and the type slot gets " -- ", otherwise the reverse.
                if ((Input.Flags_PreselCapa)) valueslist.Add(ResDbl(Input.Capacity, enUnits.PowerHigh, true)); else valueslist.Add(" -- ");
                if ((Input.Flags_PreselCapa == false)) valueslist.Add(Input.ComprTypeTxt); else valueslist.Add(" -- ");
                valueslist.Add(ResDbl(Input.Temp0, enUnits.Temp, false));
                // TC, TSC, TSH
                switch (Input.OpMode)
                {
                    // In saturated condensing mode the slot holds the manual condensing pressure,
                    // or "Auto" when the pressure is not set manually.
                    case enOpMode.SaturatedCondensing:
                        if (Input.CondPressManu) valueslist.Add(ResDbl(Input.CondPress, enUnits.Press, true)); else valueslist.Add("Auto");
                        break;
                    default:
                        // Every other operating mode records the condensing temperature in this
                        // slot instead.
                        valueslist.Add(ResDbl(Input.TempCond, enUnits.Temp, false));
                        break;
                }
                valueslist.Add(Input.LiqTempMode.ToString());
                // TSC_Return and LiquidTempSC format the liquid value with the Temp2 unit;
                // HSCS_Auto records "Auto"; any other mode uses the Temp unit with the flag set to
                // true.
                switch (Input.LiqTempSubcMode)
                {
                    case enLiqTempSubcMode.TSC_Return:
                        valueslist.Add(ResDbl(Input.TempLiquid, enUnits.Temp2, false));
                        break;
                    case enLiqTempSubcMode.HSCS_Auto:
                        valueslist.Add("Auto");
                        break;
                    case enLiqTempSubcMode.LiquidTempSC:
                        valueslist.Add(ResDbl(Input.TempLiquid, enUnits.Temp2, false));
                        break;
                    default:
                        valueslist.Add(ResDbl(Input.TempLiquid, enUnits.Temp, true));
                        break;
                }
                valueslist.Add(Input.SucTempMode.ToString());
                switch (Input.SucTempMode)
                {
                    // Superheat mode records the suction value with the Temp2 unit; every other
                    // suction mode uses Temp with the flag true.
                    case enSucTempMode.SuctionSuperheat:
                        valueslist.Add(ResDbl(Input.TempSuction, enUnits.Temp2, false));
                        break;
                    default:
                        valueslist.Add(ResDbl(Input.TempSuction, enUnits.Temp, true));
                        break;
                }
                // Without the useful-superheat flag the slot is filled with the fixed text "100%".
                if (Input.Flags_UsefulSuperheat) valueslist.Add(ResDbl(Input.TempUsefSuperh, enUnits.Temp2, false)); else valueslist.Add("100%");
                valueslist.Add(Input.OpMode.ToString());
                valueslist.Add(Input.PowerFrequence.ToString());
                // Motor description built by Converter.MotorStr from motor id, design and voltage.
                valueslist.Add(Converter.MotorStr(Input.MotorID, Input.MotorDesign, Input.MotorVoltage, "", Input));
                // The frequency-converter motor frequency is recorded only when a frequency
                // converter is selected.
                if (Input.FCType != enFCType.NoFC) valueslist.Add(ResDbl(Input.FCMotorFrequence, enUnits.Frequence, true)); else valueslist.Add(" -- ");
                // Cooling method is recorded only for the HS and CS modules.
                if (Input.ModulID == enModulID.HS || Input.ModulID == enModulID.CS) valueslist.Add(Input.CoolingMethod.ToString()); else valueslist.Add(" -- ");
                // Maximum discharge temperature is recorded only when a non-default cooling method
                // is set.
                if (Input.CoolingMethod != enAdditionalCooling.DefaultCooling) valueslist.Add(ResDbl(Input.TempMaxDischrg, enUnits.Temp, true)); else valueslist.Add(" -- ");
            
                // save user log for user defined point
                if ((loggevnt == enLoggingEvents.Calculation) || (loggevnt == enLoggingEvents.Browser_Results))
                    User.SaveUserHistory(loggevnt, valueslist);

                // The operating-point table print appends the first three condensing temperatures
                // and the evaporating start/step/count before saving, e.g. "tc:30/40/50" and
                // "to:-10/5/6". Calculation and browser events above save only the base part.
                if (loggevnt == enLoggingEvents.Print_OpPtTab)
                {
                    valueslist.Add("tc:" + Input.CapTab_TempCond[0] + "/" + Input.CapTab_TempCond[1]
                        + "/" + Input.CapTab_TempCond[2]);
                    valueslist.Add("to:" + Input.CapTab_Temp0_Start + "/" + Input.CapTab_Temp0_Step
                        + "/" + Input.CapTab_Temp0_Count);
                    User.SaveUserHistory(loggevnt, valueslist);
                }

                // Capacity table print, Excel export and the COP/EER print append the
                // multi-compressor and operating-point details after the base part.
                if ((loggevnt == enLoggingEvents.Print_CapTab) || (loggevnt == enLoggingEvents.Output_Excel) || (loggevnt == enLoggingEvents.Print_COP_EER_COP))
                {
                    // Print, Excelexport
                    valueslist.Add(Input.CalcMethod.ToString());
                    // Usage type is recorded only in EER mode; otherwise an empty string keeps the
                    // position.
                    valueslist.Add(Input.ModeEER ? Input.UsageType.ToString() : "");
                    // Ctype, InclCR
                    string strctypes = "";
                    string strinclcr = "";
                    // Circle 1: compressor count, then one token per compressor for type (or
                    // capacity share) and include-CR. Outside PAR mode both strings stay empty.
                    // Example: two compressors of types A and B, CR on the first only, gives "A B
                    // " and "X - ".
                    valueslist.Add(Input.NumbOfCompr1.ToString());
                    if (Input.ModePAR)
                    {
                        for (int i = 0; i < Input.NumbOfCompr1; i++)
                        {
                            CalculationInput.selpercomprdata spc = Input.GetSelPerCompr(i, 1);
                            // With capacity preselection the share is written without decimals,
                            // e.g. 33.4 becomes "33% ".
                            if (Input.Flags_PreselCapa)
                                strctypes += spc.Part.ToString("0") + "% ";
                            else
                                strctypes += spc.Ctype + " ";
                            strinclcr += spc.InclCR ? "X " : "- ";
                        }
                    }
                    valueslist.Add(strctypes);
                    valueslist.Add(strinclcr);
                    // The accumulators are cleared so circle 2 starts its own strings.
                    strctypes = "";
                    strinclcr = "";
                    // Circle 2 repeats the circle 1 layout with its own count and compressor
                    // slots.
                    valueslist.Add(Input.NumbOfCompr2.ToString());
                    if (Input.ModePAR)
                    {
                        for (int i = 0; i < Input.NumbOfCompr2; i++)
                        {
                            CalculationInput.selpercomprdata spc = Input.GetSelPerCompr(i, 2);
                            if (Input.Flags_PreselCapa)
                                strctypes += spc.Part.ToString("0") + "% ";
                            else
                                strctypes += spc.Ctype + " ";
                            strinclcr += spc.InclCR ? "X " : "- ";
                        }
                    }
                    valueslist.Add(strctypes);
                    valueslist.Add(strinclcr);
                    // Load, Temp0_ret, TempCA, Wght
                    strctypes = "";
                    strinclcr = "";
                    string strwght = "";
                    string strsync = "";
                    for (int i = 0; i < Input.NumbOfOpPoints; i++)
                    {
                        // Points beyond the length of SelPerOpPoints are skipped, so a
                        // NumbOfOpPoints larger than the list only shortens the strings.
                        if (Input.SelPerOpPoints.Count > i)
                        {
                            // The trailing space is a literal in the format string, so each value
                            // ends with its own separator, e.g. load 75 gives "75 " and weight 0.5
                            // gives "0.50 ".
                            strctypes += Input.SelPerOpPoints[i].Load.ToString("0 ");
                            strinclcr += Input.SelPerOpPoints[i].Temp0.ToString("0.0 ");
                            strwght += Input.SelPerOpPoints[i].TempCA.ToString("0.0 ");
                            strsync += Input.SelPerOpPoints[i].Wght.ToString("0.00 ");
                        }
                    }
                    valueslist.Add(strctypes);
                    valueslist.Add(strinclcr);
                    valueslist.Add(strwght);
                    valueslist.Add(strsync);
                    // Condensing and subcooling temperature differences close the record before it
                    // is saved.
                    valueslist.Add(Input.TempDiffCond.ToString());
                    valueslist.Add(Input.TempDiffSubc.ToString());
                    User.SaveUserHistory(loggevnt, valueslist);
                    
                }
            }

            // all data for UserDataAnalysis Tool
            if ((loggevnt == enLoggingEvents.StartCalc) || (loggevnt == enLoggingEvents.WarningCalc) || (loggevnt == enLoggingEvents.SuccessCalc) ||
                (loggevnt == enLoggingEvents.ErrorCalc) || (loggevnt == enLoggingEvents.CalcTime) || (loggevnt == enLoggingEvents.CalcTime_Calc))
            {
                // Analysis events are saved with an empty value list, so only the event itself is
                // recorded.
                List<string> valueslist = new List<string>();
                User.SaveUserHistory(loggevnt, valueslist);
            }
        }

        /// <summary>
        /// Starts from false and lets the block for the requested icon decide. ACC mode disables
        /// Clear and Param after their module checks have run, and several icons also stay disabled
        /// on the Summary tab.
        /// </summary>
        public virtual bool GetIconEnabledStatus(enIcon ico, UserData myUser)
        {
            bool retval = false;
            // start menu
            if (ico == enIcon.IC_Start) { if (!String.IsNullOrEmpty(myUser.MyTordalioAzID)) retval = true; }
            // clear, candreklasuswahl
            if (ico == enIcon.IC_Clear)
            {
                // Clear is enabled for CS except the RBC series, for HHK/OHK/HS/OS, and for ESC
                // except CDS and MT_N, each time only off the Summary tab.
                if (Input.ModulID == enModulID.CS && Input.Series != enSeries.RBC && Input.Series != enSeries.RBC_N && Input.CurrTabView != enTabView.Summary) retval = true;
                if ((Input.ModulID == enModulID.HHK || Input.ModulID == enModulID.OHK || Input.ModulID == enModulID.HS ||
                    Input.ModulID == enModulID.OS) && Input.CurrTabView != enTabView.Summary) retval = true;
                if (Input.ModulID == enModulID.ESC && Input.Series != enSeries.CDS && Input.Series != enSeries.MT_N && Input.CurrTabView != enTabView.Summary) retval = true;
                // ACC mode overrides the module checks above.
                if (Input.ModeACC) retval = false;
            }
            // parameter, preselection, user input only 2nd-Level
            if (ico == enIcon.IC_Param)
            {
                // Param is enabled for CS except the RBC series and for LH only in the SI unit
                // system, both off the Summary tab; ESC additionally needs no power control type.
                if ((Input.ModulID == enModulID.CS && Input.Series != enSeries.RBC && Input.Series != enSeries.RBC_N) ||
                    (Input.ModulID == enModulID.LH && Options.UnitSystem == enUnitSystem.SI)) { if (Input.CurrTabView != enTabView.Summary) retval = true; }
                if (Input.ModulID == enModulID.ESC && Input.Series != enSeries.CDS && Input.Series != enSeries.MT_N && Input.CurrTabView != enTabView.Summary && Input.PowerCtrlType == enPowCtrlType.None) retval = true;
                if (Input.ModeACC) retval = false;
            }
            // output parameter
            if (ico == enIcon.IC_OutPar) { if (!Input.ModePAR && !Input.ModeEER && !Input.ModeACC && !(Input.ModulID == enModulID.WV || Input.ModulID == enModulID.TORNEVAN)) retval = true; }
            // output results
            if (ico == enIcon.IC_OutCalc)
            {
                // OHK counts here only outside the US country code.
                if (Input.ModulID == enModulID.HHK || Input.ModulID == enModulID.SHK || (Input.ModulID == enModulID.OHK && Options.CountryCode != "US") ||
                   (Input.ModulID == enModulID.HS || Input.ModulID == enModulID.OS || Input.ModulID == enModulID.CS || Input.ModulID == enModulID.CO2))
                {
                    // Result output needs an existing Output with at least one calculated row, no
                    // capacity preselection, no EER mode and a tab other than Summary.
                    if (Input.CurrTabView != enTabView.Summary && !Input.Flags_PreselCapa && !Input.ModeEER && Output != null && Output.CalcResList.Count > 0) retval = true;
                }
            }
            // input error (always visible besides 1st lvl menu)
            if (ico == enIcon.IC_InpErr) retval = (Input.InputErrorText.Length == 0 && Input.InputErrorCode == 0);
            // tool bar and menu of the desktop window
            bool tables = Input.ModulID != enModulID.WV && Input.ModulID != enModulID.TORNEVAN && Input.ModulID != enModulID.CO2;
            // Project open/save and calculate are always enabled.
            if (ico == enIcon.projectOpenSave || ico == enIcon.calculate) retval = true;
            // Capacity and EER tables need a module other than WV, TORNEVAN or CO2 and no ACC
            // mode; parallel additionally excludes LH and LSH.
            if (ico == enIcon.captab || ico == enIcon.eer) retval = tables && !Input.ModeACC;
            if (ico == enIcon.parallel) retval = tables && !Input.ModeACC && Input.ModulID != enModulID.LH && Input.ModulID != enModulID.LSH;
            // The accessories icon follows HasAccessories directly.
            if (ico == enIcon.acc) retval = HasAccessories;
            // Both lot icons are enabled only for the LH and LSH modules.
            if (ico == enIcon.lot || ico == enIcon.lotMulti) retval = Input.ModulID == enModulID.LH || Input.ModulID == enModulID.LSH;

            return retval;
        }

        /// <summary>
        /// The base version reports every power control type as hidden.
        /// </summary>
        public virtual bool IsPowerControlTypeVisible(enPowCtrlType pctype)
        {
            return false;
        }

        /// <summary>
        /// general input/output related functions
        /// </summary>

        public Dictionary<enModulID, string> GetListOfCalcModules()
        {
            // Maps each module id to its localized title token. TORNEVAN is added only when it is
            // included and enabled for this user, so callers cannot assume the key is present.
            Dictionary<enModulID, string> res = new Dictionary<enModulID, string>();

            res.Add(enModulID.HHK, user.GetToken("modtitle_HHK"));
            res.Add(enModulID.SHK, user.GetToken("modtitle_SHK"));
            res.Add(enModulID.OHK, user.GetToken("modtitle_OHK"));
            res.Add(enModulID.OHF, user.GetToken("modtitle_OHF"));
            res.Add(enModulID.LH, user.GetToken("modtitle_LH"));
            res.Add(enModulID.LSH, user.GetToken("modtitle_LSH"));
            res.Add(enModulID.HS, user.GetToken("modtitle_HS"));
            res.Add(enModulID.CS, user.GetToken("modtitle_CS"));
            res.Add(enModulID.OS, user.GetToken("modtitle_OS"));
            res.Add(enModulID.ESC, user.GetToken("modtitle_ESC"));
            res.Add(enModulID.WV, user.GetToken("modtitle_WV"));
            if (UserData.IncludesTORNEVAN && user.EnableTORNEVAN)
                res.Add(enModulID.TORNEVAN, user.GetToken("modtitle_TORNEVAN"));
            res.Add(enModulID.CO2, user.GetToken("modtitle_CO2"));

            return res;
        }


        /// <summary>
        /// General Functions for valuelist-retrieving/setting
        /// __Descrition: split up per selection -> virtual
        ///                 - 1.: triggered by SelectMethod; only calls required data later
        ///                 - 2.: base and default functionality for fill-operations
        /// 
        /// __important: NewItemIndex to be set by last call!
        /// </summary>

        protected virtual void GetMethodList_Fill(GetMethodListResult result, enMethod method, ref int curridx)
        {
            // The running index is incremented before the append, so with the caller starting at
            // -1 the first entry gets index 0 and NewItemIndex matches the position in
            // result.Data.
            curridx += 1; GetMethodListResult.methoddata data;
            data.text = Converter.Method(method, Options.Lang); data.type = method;
            result.Data.Add(data);
            if (Input.Method == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetMethodListResult GetMethodList()
        {
            // The base list holds only OP_Performance, and NewItemIndex is then set to 0, its
            // index, whatever the current method is.
            GetMethodListResult res = new GetMethodListResult();
            int curridx = -1;
            res.ErrorCode = 0; res.ErrorText = ""; res.WarningAutoChange = false;
            GetMethodList_Fill(res, enMethod.OP_Performance, ref curridx);
            res.NewItemIndex = 0;
            return res;
        }

        protected virtual void GetRefrigerantsList_Fill(GetRefrigerantsListResult result, enRef refr, ref int curridx)
        {
            curridx += 1; GetRefrigerantsListResult.refdata data;
            // Ref is called with true for the display text here, while GetComprList_Sql calls it
            // with false to name the refrigerant column.
            data.text = Ref(refr, true); data.type = refr;
            result.Data.Add(data);
            if (Input.Refrigerant == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            // The base version returns an empty refrigerant list.
            return new GetRefrigerantsListResult();
        }

        /// <summary>
        /// static values and only two possible BaseTemp selections
        ///  - if Input.Refrigerant supports 7? C; baselist gets filled with 2 options: avoid_winter_operation + 7°C
        /// </summary>
        /// <param name="result"></param>
        protected virtual void GetBaseTempList_Fill(GetBaseTempListResult result, enBaseTemp basetemp, ref int curridx)
        {
            // Adds one base-temperature entry and marks it when it equals Input.BaseTemp.
            curridx += 1; GetBaseTempListResult.basetempdata data;
            data.text = Converter.BaseTemp(basetemp, Options.Lang); data.type = basetemp;
            result.Data.Add(data);
            if (Input.BaseTemp == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetBaseTempListResult GetBaseTempList()
        {
            GetBaseTempListResult res = new GetBaseTempListResult();
            // stdidx remembers the index of the "noyes" entry (0), which is the fallback when the
            // current base temperature isn't offered.
            int curridx = -1; int stdidx = -1;
            res.ErrorCode = 0; res.ErrorText = ""; res.WarningAutoChange = false;

            GetBaseTempList_Fill(res, enBaseTemp.noyes, ref curridx);
            // selindex: only for adding more items
            stdidx = curridx;
            // only for these refrigerants: additionally winter-temperature
            if ((Input.Refrigerant == enRef.R134a) || (Input.Refrigerant == enRef.R507A) || (Input.Refrigerant == enRef.R407A) || (Input.Refrigerant == enRef.R407F) ||
                (Input.Refrigerant == enRef.R448A) || (Input.Refrigerant == enRef.R449A) || (Input.Refrigerant == enRef.R450A && Input.ModulID == enModulID.HHK) ||
                (Input.Refrigerant == enRef.R452A || Input.Refrigerant == enRef.R454C || Input.Refrigerant == enRef.R513A && Input.ModulID == enModulID.HHK))
            {
                // The "yes" entry is added only for the refrigerant and module combinations tested
                // above.
                GetBaseTempList_Fill(res, enBaseTemp.yes, ref curridx);
            }
            // A negative index means Input.BaseTemp matched no entry, e.g. "yes" was chosen and
            // the refrigerant was switched to one without it. The combo then falls back to "noyes"
            // and flags the automatic change; Input.BaseTemp itself is not rewritten here.
            if (res.NewItemIndex < 0) // auto-changes base-temp with selected refrigerant
            {
                res.NewItemIndex = stdidx; res.WarningAutoChange = true;
            }
            return res;
        }

        public virtual GetSeriesListResult GetSeriesList2(enCO2Step step)
        {
            // The step is stored in a field before building the list; GetComprList reads it later
            // to limit CO2 step 2 to rows with mot = 1.
            co2step = step;
            return GetSeriesList();
        }

        protected virtual void GetSeriesList_Fill(GetSeriesListResult result, enSeries serie, ref int curridx)
        {
            curridx += 1; GetSeriesListResult.seriesdata data;
            // Series text comes from Series(); the entry is marked when it equals Input.Series.
            data.text = Series(serie); data.type = serie;
            result.Data.Add(data);
            if (Input.Series == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetSeriesListResult GetSeriesList()
        {
            // base implementation not in use; overriden in inherited classes
            return new GetSeriesListResult();
        }

        protected virtual void GetCoolingMediumList_Fill(GetCoolingMediumListResult result, enCoolMedium cool, ref int curridx)
        {
            // Adds one cooling-medium entry with its localized text and marks it when it equals
            // Input.CoolingMedium.
            curridx += 1; GetCoolingMediumListResult.cmdata data;
            data.text = Converter.CoolMedStr(cool, Options.Lang); data.type = cool;
            result.Data.Add(data);
            if (Input.CoolingMedium == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetCoolingMediumListResult GetCoolingMediumList()
        {
            GetCoolingMediumListResult res = new GetCoolingMediumListResult();
            int curridx = -1; int stdidx = -1;
            res.ErrorCode = 0; res.ErrorText = ""; res.WarningAutoChange = false;

            // Outside air comes first and is the standard entry (index 0) used when
            // Input.CoolingMedium matches none of the seven entries.
            GetCoolingMediumList_Fill(res, enCoolMedium.OUT_Air, ref curridx);

            // selindex: only for adding more items
            stdidx = curridx;

            GetCoolingMediumList_Fill(res, enCoolMedium.OUT_RefrigerantChiller, ref curridx);
            GetCoolingMediumList_Fill(res, enCoolMedium.OUT_RefrigerantChillerAlias, ref curridx);
            GetCoolingMediumList_Fill(res, enCoolMedium.Wasser, ref curridx);
            GetCoolingMediumList_Fill(res, enCoolMedium.Ethylenglykol, ref curridx);
            GetCoolingMediumList_Fill(res, enCoolMedium.CaCl2, ref curridx);
            GetCoolingMediumList_Fill(res, enCoolMedium.OUT_Unknown, ref curridx);

            // As with the base-temperature list, only the index and the warning flag change;
            // Input.CoolingMedium is left as it is.
            if (res.NewItemIndex < 0)
            {
                res.NewItemIndex = stdidx; res.WarningAutoChange = true;
            }
            return res;
        }

        protected virtual void GetComprKindList_Fill(GetComprKindListResult result, enComprKind comprkind, ref int curridx)
        {
            // Adds one compressor-kind entry and marks it when it equals Input.ComprKind.
            curridx += 1; GetComprKindListResult.comprkinddata data;
            data.text = Converter.ComprKindStr(comprkind, Options.Lang); data.type = comprkind;
            result.Data.Add(data);
            if (Input.ComprKind == data.type) result.NewItemIndex = curridx;
        }
        public virtual GetComprKindListResult GetComprKindList()
        {
            // The base version returns an empty compressor-kind list.
            return new GetComprKindListResult();
        }

        protected virtual void GetMotorSeriesList_Fill(GetMotorSeriesListResult result, enMotorSeries motorseries, ref int curridx)
        {
            // None is shown with the "all series" token, the three motor series as the motor token
            // plus their number; any other value gets empty text but is still added and can still
            // be selected.
            curridx += 1;
            var data = new GetMotorSeriesListResult.msdata();
            data.text = "";
            switch (motorseries)
            {
                case enMotorSeries.None: data.text = DataBase.Token("SEL_Serie_All", Options.Lang); break;
                case enMotorSeries.MotorSeries1: data.text = DataBase.Token("GLOB_Motor", Options.Lang) + " 1"; break;
                case enMotorSeries.MotorSeries2: data.text = DataBase.Token("GLOB_Motor", Options.Lang) + " 2"; break;
                case enMotorSeries.MotorSeries3: data.text = DataBase.Token("GLOB_Motor", Options.Lang) + " 3"; break;
             }
            data.type = motorseries;
            result.Data.Add(data);
            if (Input.MotorSeries == data.type) result.NewItemIndex = curridx;
        }

        /// <summary>
        /// only implemented in special dlls (technical databuilder, SelectionDblock)
        /// </summary>
        /// <returns></returns>
        public virtual GetMotorSeriesListResult GetMotorSeriesList()
        {
            // The base version returns an empty motor-series list.
            return new GetMotorSeriesListResult();
        }

        /* 
         * returns: dictionary of included compressortypes (e.g. not corresponding to main-/add-compressortype for R404/407 
         */
        public virtual Dictionary<string, int> GetCalculatedCompressorTypes()
        {
            // Counts distinct compressors per compressor type in the current results. On the
            // Summary tab with at least one capacity table the first table's rows are used,
            // otherwise Output.CalcResList; Output itself must be set, only the chosen list is
            // checked for null.
            List<int> allcomprids = new List<int>();
            Dictionary<string, int> resultlist = new Dictionary<string, int>();
            List<OpPointResult> listoftcalculatedresults = null;

            /* summary tab output */
            if (Input.CurrTabView == enTabView.Summary && Output.CapTab.Count > 0)
                listoftcalculatedresults = Output.CapTab[0].Row;
            else
                listoftcalculatedresults = Output.CalcResList;

            /* process list */
            if (listoftcalculatedresults != null)
            {
                foreach (OpPointResult resline in listoftcalculatedresults)
                {
                    if (!string.IsNullOrWhiteSpace(resline.ComprType))
                    {
                        // Circle and compressor number are packed into one id, e.g. circle 2,
                        // compressor 3 gives 2003, which stays unique while compressor numbers are
                        // below 1000. Rows of the same compressor at other operating points are
                        // counted once, so rows (1,1,A), (1,2,A), (1,1,A) give A = 2.
                        int comprid = resline.CircleNo * 1000 + resline.ComprNo;
                        if (!allcomprids.Contains(comprid))
                        {
                            allcomprids.Add(comprid);
                            if (resultlist.ContainsKey(resline.ComprType))
                                resultlist[resline.ComprType]++;
                            else
                                resultlist.Add(resline.ComprType, 1);
                        }
                    }
                }
            }
            return resultlist;
        }

        public virtual bool IsSameOrSimilarType(string type1, string type2)
        {
            // The base version treats only identical strings as the same or similar type.
            if (type1 == type2)
                return true;
            return false;
        }

        public virtual int FindSameOrSimilarType(List<GetComprListResult.comprdata> avtypes, string type)
        {
            // Returns the first index with exactly this type, or -1 when it isn't in the list.
            return avtypes.FindIndex(typ => typ.type == type);
        }

        protected virtual bool GetComprList_OilMarker(string type = "")
        {
            // The base version marks no type with the oil suffix.
            return false;
        }

        /// <summary>
        /// Builds the combo text as optional "(" + type + oil marker + "-K" + ")". Example: type
        /// T100 with the oil marker on R134a in the OHK module and old = "X" gives "(T100Y-K)".
        /// </summary>
        protected virtual void GetComprList_Fill(GetComprListResult result, string type, string old, ref int curridx, enSeries serie, enComprKind ckind, ref int sameidx, ref int simidx)
        {
            GetComprListResult.comprdata data = new GetComprListResult.comprdata();
            string str1 = ""; string str2 = ""; string tstr5 = ""; string tstr6 = "";
            curridx += 1;
            str1 = type;
            if (GetComprList_OilMarker(type))  // mark withOil type
            {
                // The oil marker is "Y" for the listed HFC/HFO refrigerants, "P" for R290 and
                // R1270, and empty otherwise.
                switch (Input.Refrigerant)
                {
                    case enRef.R404A:
                    case enRef.R134a:
                    case enRef.R407C:
                    case enRef.R507A:
                    case enRef.LowGWP:
                    case enRef.R407A:
                    case enRef.R407F:
                    case enRef.R448A:
                    case enRef.R449A:
                    case enRef.R450A:
                    case enRef.R513A:
                    case enRef.R1234yf:
                    case enRef.R1234ze:
                    case enRef.R452A:
                    case enRef.R454C:
                    case enRef.TKFOURONE:
                        str2 = "Y"; break;
                    case enRef.R290:
                    case enRef.R1270:
                        str2 = "P"; break;
                    default:
                        str2 = ""; break;
                }
            }
            // OHK, OS and TORNEVAN append "-K" whether or not an oil marker was set.
            if ((Input.ModulID == enModulID.OHK) || (Input.ModulID == enModulID.OS) || (Input.ModulID == enModulID.TORNEVAN))
            {
                str2 += "-K";
            }
            Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);
            // Parentheses are added when old is "X" or "E", or "3" together with R404A.
            if (((old == "X") || (old == "E") || (Input.Refrigerant == enRef.R404A && old == "3")))
            {
                tstr5 = "(";
                tstr6 = ")";
            }
            data.text = tstr5 + str1 + str2 + tstr6;
            data.type = type;
            data.serie = serie;
            result.Data.Add(data);
            // sameidx and simidx keep the last matching position; in the base class both tests are
            // equality, so they end up equal.
            if (Input.ComprType == data.type)
                sameidx = curridx;
            if (IsSameOrSimilarType(Input.ComprType, data.type))
                simidx = curridx;
            
            // Input.ComprList receives the raw type in the same order as result.Data, so the two
            // lists stay aligned only because GetComprList clears it before filling.
            Input.ComprList.Add(type);
        }
        protected virtual string GetComprList_Sql()
        {
            // Selects product rows of the current module whose refrigerant column (named by Ref
            // with false) holds 'X' and whose software column is '1', ordered by comprid so the
            // list order follows the database ids.
            return " select * from product "
                                + " where modul like '" + Input.ModulID.ToString() + "' "
                                + " and " + Ref(Input.Refrigerant, false) + " like 'X' "
                                + " and software like '1' "
                                + " order by comprid ";
        }

        /// <summary>
        /// returns: sql-string for Not/Only for - filtering
        /// </summary>
        /// <returns></returns>
        protected virtual string GetSql_NotforOnlyfor()
        {
            // Keeps a row only when onlyfor is empty or matches the country code or the bracketed
            // country group, and notfor is empty or matches neither; the clause starts with AND so
            // it can be appended to a WHERE condition.
            return " AND    (     (onlyfor IS NULL) "
                + "     OR  (onlyfor LIKE '" + SqlDataBase.JokerN + Options.CountryCode + SqlDataBase.JokerN + "') "
                + "     OR  (onlyfor LIKE '" + SqlDataBase.JokerN + "[" + Options.CountryGroup.ToString() + "]" + SqlDataBase.JokerN + "') "
                + "   ) AND (           (notfor IS NULL) "
                + "     OR  (    (notfor NOT LIKE '" + SqlDataBase.JokerN + Options.CountryCode + SqlDataBase.JokerN + "') "
                + "          AND (notfor NOT LIKE '" + SqlDataBase.JokerN + "[" + Options.CountryGroup.ToString() + "]" + SqlDataBase.JokerN + "') ) "
                + "   ) ";
        }

        /// <summary>
        /// returns: sql-string for Edition - filtering
        /// </summary>
        /// <returns></returns>
        protected virtual string GetSql_EditionNotEdition()
        {
            // Keeps rows without an edition or with the current edition, excludes rows whose
            // notedition matches it, and requires software '1'; the edition value comes from
            // Converter.EditionDLL for the country and user group.
            return " "
                + "  AND (edition IS null OR edition LIKE '" + Converter.EditionDLL(Options.CountryGroup, Options.UserGroup).ToString() + "' ) "
                + "  AND (notedition IS null OR notedition NOT LIKE '" + Converter.EditionDLL(Options.CountryGroup, Options.UserGroup).ToString() + "' ) "
                + "  AND (software LIKE '1') "
                ;
        }
        /// <summary>
        /// automatically set series dependant on compressortype
        /// </summary>
        /// <returns></returns>
        protected virtual string GetComprList_AutoSeries()
        {
            // The base version returns an empty string.
            return "";
        }

        protected virtual bool GetComprList_IsDefCompr(string type)
        {
            // These two types are the base standard compressors; GetComprList selects the last one
            // listed when the current type is not found.
            if ((type == "CSH6553-35") || (type == "CSW6583-40"))
                return true;
            return false;
        }

        /// <summary>
        ///  Bug 19487: fill all available compressor list based on selected moduleid, refrigerant and country
        /// </summary>
        public virtual GetComprListResult GetComprList()
        {
            // Rebuilds the compressor list from the product database. Selection priority is exact
            // type, then similar type, then standard compressor, then the first entry; the last
            // two also overwrite Input.ComprType.
            GetComprListResult res = new GetComprListResult();
            int curridx = -1; int stdidx = -1;
            res.ErrorCode = 0; res.ErrorText = ""; res.WarningAutoChange = false;
            // Cleared because GetComprList_Fill appends every listed type to Input.ComprList.
            Input.ComprList.Clear(); 
            string str = GetComprList_Sql();
            string comprtype = "";
            string old = "";
            SqlDBResult sqlres = new SqlDataBase().SqlQuery(enSqlDB.ProductDB, str);
            int sameix = -1; int simix = -1;
            if (sqlres.Success)
            {
                foreach (var row in sqlres.Data)
                {
                    comprtype = "";
                    // name9 is used for the US country group and name8 for the ExtExpert user
                    // group. name8 overrides name9 even when empty, so a US ExtExpert with an
                    // empty name8 gets name0, not name9.
                    if (Options.CountryGroup == enCountryGroup.US)
                        comprtype = row["name9"].s;
                    if (Options.UserGroup == enUserGroup.ExtExpert)
                        comprtype = row["name8"].s;
                    if (comprtype == "")
                        comprtype = row["name0"].s;
                    old = row["old"].s;
                    enSeries serie = GetComprData_Series(row["series"].s);
                    enComprKind comprkind = GetComprData_ComprKind(row["comprkind"].s);
                    // In EER or PAR mode types that have a mini-tool link are left out; in every
                    // other mode all rows pass this test.
                    if ((!Input.ModeEER && !Input.ModePAR) || string.IsNullOrEmpty(GetMiniToolLink(comprtype)))
                    {
                        // The mot filter applies only for the CO2 module in step 2; every other
                        // case lists all rows.
                        if ((InheritedModule != enModulID.CO2) || (co2step != enCO2Step.Step2) || (row["mot"].i == 1))
                        { 
                            GetComprList_Fill(res, comprtype, old, ref curridx, serie, comprkind, ref sameix, ref simix);
                            // If both standard types appear, the later one wins.
                            if (GetComprList_IsDefCompr(comprtype)) { stdidx = curridx; }
                        }
                    }
                }
            }
            // If neither index was found, NewItemIndex keeps its initial value, and the check
            // below treats a negative value as "nothing matched".
            if (sameix >= 0) 
                res.NewItemIndex = sameix;   // 1. exakt der selbe Typ
            else if (simix >= 0)
                res.NewItemIndex = simix;  // 2. verwandbarer Type

            // With an empty list (query failed or no rows) nothing is selected and Input.ComprType
            // stays unchanged.
            if ((res.NewItemIndex < 0) && (res.Data.Count > 0))  // if we can't find it; select standard/1st
            {
                if (stdidx < 0) 
                    stdidx = 0;
                res.NewItemIndex = stdidx; res.WarningAutoChange = true;
                // The fallback is written back into Input.ComprType, so later calls find it as the
                // exact match.
                Input.ComprType = res.Data[res.NewItemIndex].type;
            }
            return res;
        }

        public string GetTutorialVideoHtml(string keyName)
        {
            string languageSpecificHtml = "";
            string defaultHtml = "";
            // Single quotes in the key are doubled and a null key becomes an empty string before
            // it is placed in the LIKE condition.
            SqlDBResult sqlres = new SqlDataBase().SqlQuery(enSqlDB.ProductDB, "SELECT * FROM info WHERE infoID LIKE '" + (keyName ?? "").Replace("'", "''") + "'");
            if (sqlres.Success && sqlres.Data.Count > 0)
            {
                // Only the first matching row is read; its EN column is the default and the column
                // named by LangStr is the language-specific text.
                string requiredLang = Converter.LangStr(Options.Lang, false);

                foreach (KeyValuePair<string, SqlDBResult.value> pair in sqlres.Data[0])
                {
                    if (pair.Key == "EN")
                        defaultHtml = pair.Value.s;
                    if (pair.Key == requiredLang)
                        languageSpecificHtml = pair.Value.s;
                }
            }
            // The language text wins when non-empty; otherwise EN, and an empty string when
            // neither exists or no row matched.
            return (!string.IsNullOrEmpty(languageSpecificHtml)) ? languageSpecificHtml : defaultHtml;
        }

        /// <summary>
        /// circle based functions
        /// </summary>

        protected virtual int GetCircleComprList_MaxCompr(int circleno)
        {
            // Maximum compressors per circle: HHK allows 10 in circle 1 and none in circle 2,
            // HS/OS/OHK 6 and none, ESC 3 in each, and any other module 1 in each.
            int nocompr = ((circleno == 1) ? 1 : 1);
            if (Input.ModulID == enModulID.HHK) { nocompr = ((circleno == 1) ? 10 : 0); }
            if (Input.ModulID == enModulID.HS || Input.ModulID == enModulID.OS || Input.ModulID == enModulID.OHK) { nocompr = ((circleno == 1) ? 6 : 0); }
            if (Input.ModulID == enModulID.ESC) { nocompr = ((circleno == 1) ? 3 : 3); }
            return nocompr;
        }

        /// <summary>
        /// base implementation
        /// __dependent on co2 or non co2
        /// </summary>
        public virtual GetCircleComprListResult GetCircleComprList2(bool reset, int circleno, int comprno)
        {
            // compr1res is a cached compressor list: it is rebuilt when missing or for compressor
            // 1, and later compressor numbers reuse it, so compressor 1 must be requested first to
            // see a fresh list.
            GetCircleComprListResult res = new GetCircleComprListResult();
            if (compr1res == null || comprno == 1)
                compr1res = GetComprList();
            res.SetAvailTypes(compr1res.Data, 1, 1);
            // Both circle builders end with this hook, so an override's filtering also applies to
            // cached and passed-in results.
            GetCircleComprList_Filter(res, circleno, comprno);
            return res;
        }

        /// <summary>
        /// inherit class for filter functionalites; base-class has non
        /// 1. filter avtypes by type
        /// 2. remove corr txtypetxt
        /// in the future, maybe filter input.comprtype;
        /// </summary>
        protected virtual void GetCircleComprList_Filter(GetCircleComprListResult result, int circleno, int comprno)
        {

        }

        /// <summary>
        /// When a result is passed in, all building and Input changes are skipped and only the
        /// filter hook runs on it.
        /// </summary>
        public virtual GetCircleComprListResult GetCircleComprList(bool reset = false, GetCircleComprListResult result = null, int circleno = 1, int comprno = 1)
        {
            if (result == null)
            {
                result = new GetCircleComprListResult();
                GetComprListResult compres = GetComprList();
                // On a compressor-list error the available types stay unset, but counts and flags
                // are still computed.
                if (compres.ErrorCode == 0)
                {
                    result.SetAvailTypes(compres.Data, 1, 1);
                }

                // compressor count; prepstatement for the due to combo
                result.MaxCprCnt1 = GetCircleComprList_MaxCompr(1);
                result.MaxCprCnt2 = GetCircleComprList_MaxCompr(2);

                // Reset sets three compressors in circle 1 for PAR mode, otherwise one, and always
                // none in circle 2.
                if (reset)
                {
                    if (Input.ModePAR)
                    {
                        Input.SetNumbOfCompr(1, 3); Input.SetNumbOfCompr(2, 0);
                    }
                    else
                    {
                        Input.SetNumbOfCompr(1, 1); Input.SetNumbOfCompr(2, 0);
                    }
                }
                // Selected counts above the module maximum are clamped and written back into the
                // input, e.g. HS with 8 compressors in circle 1 becomes 6.
                result.SelCprCnt1 = input.NumbOfCompr1;
                if (result.SelCprCnt1 > result.MaxCprCnt1)
                {
                    input.SetNumbOfCompr(1, result.MaxCprCnt1);
                    result.SelCprCnt1 = result.MaxCprCnt1;
                }
                result.SelCprCnt2 = input.NumbOfCompr2;
                if (result.SelCprCnt2 > result.MaxCprCnt2)
                {
                    input.SetNumbOfCompr(2, result.MaxCprCnt2);
                    result.SelCprCnt2 = result.MaxCprCnt2;
                }

                // efficiency, setting right values
                if (Input.ModePAR)
                {
                    // search special type for std index /* bug#18101: id -1 error handling */
                    //   and set all to it
                    //   else set to the resulting id
                    int comprid = FindSameOrSimilarType(result.GetAvailTypes(1, 1), Input.ComprType);
                    // A current type missing from the list falls back to index 0.
                    if (comprid < 0)
                        comprid = 0;  // Bug#18101: Operating point failed (ID: -1). select non contained type
                    // Walks every slot of the per-compressor arrays in both circles, not only the
                    // used ones; slots beyond the selected count, or with no available types, get
                    // null text and type.
                    for (int cCircle = 1; cCircle <= 2; cCircle++)
                    {
                        for (int i = 0; i < Input.GetSelPerComprArrayCount(cCircle); i++)
                        {
                            CalculationInput.selpercomprdata tData = Input.GetSelPerCompr(i, cCircle);
                            if ((i < Input.GetNumbOfCompr(cCircle)) && result.GetAvailTypes(cCircle, comprno).Count > 0)
                            {
                                int typeid = FindSameOrSimilarType(result.GetAvailTypes(cCircle, comprno), tData.Ctype);
                                // A slot whose stored type is not available takes the type at the
                                // fallback index. A slot whose type is found keeps it, and that
                                // index becomes the fallback for the slots after it. Example:
                                // types [A,B,C] and ComprType B: slot 0 holding C keeps C, slot 1
                                // holding Z gets C.
                                if ((typeid < 0) && (result.GetAvailTypes(cCircle, comprno).Count > 0) && (comprid < result.GetAvailTypes(cCircle, comprno).Count))
                                {
                                    tData.Ctext = result.GetAvailTypes(cCircle, comprno)[comprid].text;
                                    tData.Ctype = result.GetAvailTypes(cCircle, comprno)[comprid].type;
                                }
                                else
                                {
                                    tData.Ctext = result.GetAvailTypes(cCircle, comprno)[typeid].text;
                                    tData.Ctype = result.GetAvailTypes(cCircle, comprno)[typeid].type;
                                    comprid = typeid;
                                }
                            }
                            else
                            {
                                tData.Ctext = null; tData.Ctype = null;
                            }
                            // Each slot is stored back through SetSelPerCompr after its type has
                            // been chosen or cleared.
                            Input.SetSelPerCompr(tData, i, cCircle);
                        }
                    }
                }

                // The include-CR columns are enabled only for HHK and OHK.
                result.InclCREnabled1 = false; result.InclCREnabled2 = false;
                if (Input.ModulID == enModulID.HHK || Input.ModulID == enModulID.OHK)
                {
                    result.InclCREnabled1 = true; result.InclCREnabled2 = true;
                }
                // With capacity preselection and only one compressor in a circle, that circle's
                // share field is disabled.
                if (input.Flags_PreselCapa && input.NumbOfCompr1 == 1)
                    result.PartEnabled1 = false;
                else
                    result.PartEnabled1 = true;
                if (input.Flags_PreselCapa && input.NumbOfCompr2 == 1)
                    result.PartEnabled2 = false;
                else
                    result.PartEnabled2 = true;
            }
            GetCircleComprList_Filter(result, circleno, comprno);

            return result;
        }

        /// <summary>
        /// output op points matrix
        /// </summary>
        public virtual void GetOpPointsMatrixHdLn(out string hdln1, out string hdln2, out string hdln3, out string hdln4)
        {
            // All four headers start empty, so any calculation method not listed below gets blank
            // headers.
            hdln1 = ""; hdln2 = ""; hdln3 = ""; hdln4 = "";
            // The temperature unit text follows the unit system, IP or not.
            string txtU_Temp = Converter.Units(enUnits.Temp, Options.UnitSystem == enUnitSystem.IP);
            switch (input.CalcMethod)
            {
                case enCalcMethod.Points1:
                case enCalcMethod.RQ_Tc:
                case enCalcMethod.RQ_To:
                case enCalcMethod.RQ_Tc_To:
                case enCalcMethod.Points2: case enCalcMethod.Points4: case enCalcMethod.Points6: case enCalcMethod.twoDesign:
                case enCalcMethod.twoLowSideDesign: case enCalcMethod.twoDesignOil: case enCalcMethod.twoLowSideDesignOil:
                    // Point and required-capacity methods show only evaporating and condensing
                    // temperature columns.
                    hdln2 = "to [" + txtU_Temp + "]";
                    hdln3 = "tc [" + txtU_Temp + "]";
                    break;
                case enCalcMethod.COP:
                case enCalcMethod.COP_tc:
                case enCalcMethod.COP_to:
                case enCalcMethod.COP_tc_to:
                case enCalcMethod.ESEER: case enCalcMethod.IPLV: case enCalcMethod.EERman:
                case enCalcMethod.twoSelectionNonTordalio: case enCalcMethod.EN12900_EER: case enCalcMethod.EN12900_EER_SI:
                    // COP and seasonal-rating methods add load and weight columns around the
                    // temperatures.
                    hdln1 = "L [%]";
                    hdln2 = "to [" + txtU_Temp + "]";
                    // The third header reads "taq" for brine usage and "tamb" for every other
                    // usage type.
                    hdln3 = "t" + ((Input.UsageType == enUsageType.Brine) ? "aq" : "amb") + " [" + txtU_Temp + "]";
                    hdln4 = "W";
                    break;
                case enCalcMethod.EERStandardRating_Rqs:
                case enCalcMethod.SEPR: case enCalcMethod.Sepcalc: case enCalcMethod.EER: case enCalcMethod.HP:
                    // These rating methods show evaporating and ambient temperature only.
                    hdln2 = "to [" + txtU_Temp + "]";
                    hdln3 = "tamb [" + txtU_Temp + "]";
                    break;
            }
        }
        public virtual EditResult[] GetOpPointsMatrixLine(bool reset, int opPointIndex)
        {
            // Always returns four edit fields, each with the temperature unit, value 0 and empty
            // text.
            EditResult[] res = new EditResult[4];
            for (int i = 0; i < 4; i++)
            {
                res[i] = new EditResult(-100, 200);  // method dependant .. if ever needed any more
                // Fields are enabled only for existing points, e.g. with three operating points
                // indices 0 to 2 are enabled and index 3 is not.
                res[i].Enabled = (opPointIndex < Input.NumbOfOpPoints);
                res[i].Unit = Converter.Units(enUnits.Temp, Options.UnitSystem == enUnitSystem.IP);
                res[i].Value = 0;
                res[i].Text = "";
            }
            return res;
        }
    }
}

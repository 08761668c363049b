/*
 * Builds capacity tables, polynomial coefficients and the input package for PAR runs, and exports
 * tables and coefficients as separator-delimited text. All methods share the Input, Output and
 * Options state of the calculation object. CalculateCapTab overwrites Input.Temp0 and
 * Input.TempCond for every grid point, stores raw results in Output.CapTab and their text form in
 * Output.CapTabRes, then restores the original temperatures. CSVExportCapTab only reads Output, so
 * CalculateCapTab has to run first, whereas CSVExportPolynom calls CalculatePolynom itself before
 * writing. Calculate picks one branch by tab view and mode flags, in a fixed order of precedence.
 */
using BelraNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tordalio
{
    public partial class CalculationBase
    {
        //#################################################################

        #region Capacity Table

        /// <summary>
        /// Capacity table
        /// </summary>
        public virtual void CalculateCapTab()
        {

            // Start from an empty output; the loops below only append to Output.CapTab and
            // Output.CapTabRes.
            Output.Clear();

            // Input parameters -------------------------------------------

            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            // UserGroup holds one value, so at most one of the BIM and OEM flags ends up true, and
            // both are false for any other group.
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // ------------------------------------------------------------
            // Speichern der Originalwerte:

            double old_t0 = Input.Temp0;
            // The grid loop overwrites Input.Temp0 and Input.TempCond at every point, so the
            // caller's values are kept here and written back after the table is finished;
            // TempAmbient is saved and restored alongside them.
            double old_tc = Input.TempCond;
            double old_ta = Input.TempAmbient;

            // ------------------------------------------------------------
            // Berechnung

            // tc-Reihe

            foreach (double tc in Input.CapTab_TempCond)
            {
                // One row per condensing temperature in CapTab_TempCond; each row receives exactly
                // CapTab_Temp0_Count point results, one per evaporating-temperature column.
                CapTabRowResult row = new CapTabRowResult();
                row.Row.Clear();

                // t0-Spalte

                for (int i = 0; i < Input.CapTab_Temp0_Count; i++)
                {
                    // Evaporating temperatures fall from the start value in equal steps: with the
                    // SI defaults (start 10, step 5, count 8) the columns are 10, 5, 0, -5, -10,
                    // -15, -20, -25.
                    double t0 = Input.CapTab_Temp0_Start - ((double)i * Input.CapTab_Temp0_Step);
                    Input.Temp0 = t0;

                    // Both temperatures are written to Input before each point, because
                    // CalculateCapTab_myres takes its conditions from Input and not from
                    // parameters.
                    Input.TempCond = tc;

                    // Berechnungsergebnis

                    OpPointResult result = new OpPointResult();

                    // Besondere Kenngrößen:
                    // Preselection Capa -> Value PQH blank

                    if (!Input.Flags_PreselCapa)
                    {
                        // With the preselection flag set, no point is calculated and the freshly
                        // constructed empty result is stored instead, so the row keeps its full
                        // column count.
                        result = CalculateCapTab_myres();
                    }


                    // Every row has the same length, which the text conversion and the CSV export
                    // rely on when they index by evaporating-temperature column.
                    row.Row.Add(result);
                }

                // Reihe in Tabelle eintragen

                Output.CapTab.Add(row);
            }


            // Normentexte, als die letzte Berechnung in Output gespeichert wird

            Output.NormTxt = GetNormen();

            // ------------------------------------------------------------
            // Originalwerte wiederherstellen

            Input.Temp0 = old_t0;
            // Restoring here means callers see Input unchanged after the table run; the text
            // conversion below reads only the stored results.
            Input.TempCond = old_tc;
            Input.TempAmbient = old_ta;

            // ------------------------------------------------------------
            // Die berechnete Tabelle in leserlichen Text wandeln


            foreach (CapTabRowResult row in Output.CapTab)
            {
                // Text layout is CapTabRes[condensing index][result-key index][evaporating index],
                // with one inner list per key in CapTab_Results.
                List<List<String>> rowres = new List<List<String>>();
                // The keys are the same strings that CapTabLeg maps to labels, so the value lines
                // and legend lines of the export match up key by key.
                foreach (string resname in Input.CapTab_Results)
                {
                    List<string> colres = new List<string>();
                    foreach (OpPointResult opp in row.Row)
                    {
                        // Only points with ErrorNr 0 get formatted values; a failed point gets "
                        // -- " in its Q line and a blank in every other line, so columns stay
                        // aligned.
                        if (opp.ErrorNr == 0)
                        {
                            switch (resname)
                            {
                                case "Q":
                                    // Capacity values (Q, QN, QU, QH, QC) are multiplied by 1000
                                    // before formatting, e.g. 2.5 becomes 2500; all other
                                    // quantities pass through unscaled.
                                    colres.Add(ResDbl(opp.Capacity * 1000.0, enUnits.DefaultOption, true));
                                    break;
                                case "QN":
                                    colres.Add(ResDbl(opp.CapacityStnd * 1000.0, enUnits.DefaultOption, true));
                                    break;
                                case "QU":
                                    colres.Add(ResDbl(opp.CapacityEvap * 1000.0, enUnits.DefaultOption, true));
                                    break;
                                case "P":
                                    colres.Add(ResDbl(opp.PowerConsum, enUnits.DefaultOption, true));
                                    break;
                                case "I":
                                    colres.Add(ResDbl(opp.CurrentConsum, enUnits.DefaultOption, true));
                                    break;
                                case "QH":
                                    colres.Add(ResDbl(opp.CapacityCondH * 1000.0, enUnits.DefaultOption, true));
                                    break;
                                case "QC":
                                    colres.Add(ResDbl(opp.CapacityCond * 1000.0, enUnits.DefaultOption, true));
                                    break;
                                case "COP":
                                    colres.Add(ResDbl(opp.COP, enUnits.DefaultOption, true));
                                    break;
                                case "COPN":
                                    colres.Add(ResDbl(opp.COPStnd, enUnits.DefaultOption, true));
                                    break;
                                case "M":
                                    colres.Add(ResDbl(opp.MassFlow, enUnits.DefaultOption, true));
                                    break;
                                case "OP":
                                    // The operating mode is rendered as language-dependent text
                                    // instead of a number.
                                    colres.Add(Converter.OpModeStr(opp.OpMode, Options.Lang));
                                    break;
                                case "TH":
                                    // TH and TL pass false as the last ResDbl argument, unlike the
                                    // other numeric keys.
                                    colres.Add(ResDbl(opp.TempHotGas, enUnits.DefaultOption, false));
                                    break;
                                case "MLP":
                                    colres.Add(ResDbl(opp.MassFlowLow, enUnits.DefaultOption, true));
                                    break;
                                case "MHP":
                                    colres.Add(ResDbl(opp.MassFlow, enUnits.DefaultOption, true));
                                    break;
                                case "QA":
                                    colres.Add(ResDbl(opp.CapacityAddc, enUnits.DefaultOption, true));
                                    break;
                                case "TL":
                                    colres.Add(ResDbl(opp.TempLiquid, enUnits.DefaultOption, false));
                                    break;
                                case "PE":
                                    colres.Add(ResDbl(opp.PressECO, enUnits.DefaultOption, true));
                                    break;
                                case "QS":
                                    colres.Add(ResDbl(opp.CapacitySubc, enUnits.DefaultOption, true));
                                    break;
                                case "SP":
                                    colres.Add(ResDbl(opp.ComprRPM, enUnits.DefaultOption, true));
                                    break;
                                case "TC":
                                    colres.Add(ResDbl(opp.TempCond, enUnits.DefaultOption, true));
                                    break;
                                case "DTCU":
                                    colres.Add(ResDbl(opp.TempLiquidSubc, enUnits.DefaultOption, true));
                                    break;
                                case "PM":
                                    colres.Add(ResDbl(opp.MiddlePress, enUnits.DefaultOption, true));
                                    break;
                                // An unrecognised key adds nothing for this point, so that key's
                                // list is shorter than the row; the CSV export pads missing cells
                                // with separators.
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // The error placeholder appears only in the Q line, leaving the other
                            // lines of a failed point blank.
                            if (resname == "Q")
                            {
                                colres.Add(" -- ");
                            }
                            else
                            {
                                colres.Add(" ");
                            }
                        }
                    }
                    // Lists are added in CapTab_Results order, so the result index matches the key
                    // index used in CSVExportCapTab.
                    rowres.Add(colres);
                }
                // One entry per condensing temperature, in the same order as Output.CapTab and
                // Input.CapTab_TempCond.
                Output.CapTabRes.Add(rowres);
            }

            // Sprach-Konvertierung der Vorgaben

            GetPresetList();

            // Ereignis für Userhistory zurückgeben

            WriteUserHistory(enLoggingEvents.SingleCapTablesPrinted);
        }


        /// <summary>
        /// Berechnungsbedingungen entsprechend der Einheiten für Capa-Tabelle einstellen.
        /// </summary>
        public virtual void GetCapTabRange_Default()
        {

            // The SI branch and the other branch set the same fields; only the numbers differ,
            // because the other unit system uses a different temperature scale.
            if (Options.UnitSystem == enUnitSystem.SI)
            {
                // t0-Reihe

                Input.CapTab_Temp0_Start = 10.0;
                Input.CapTab_Temp0_Step = 5.0;
                Input.CapTab_Temp0_Count = 8;

                // tc-Reihe

                Input.CapTab_TempCond_List = new List<double>();
                // Offered condensing temperatures run from 0 to 85 in steps of 5, giving 18
                // values; adding 5.0 to whole numbers is exact in double arithmetic, so 85 itself
                // is included.
                for (double temp = 0; temp <= 85.0; temp += 5.0)
                {
                    Input.CapTab_TempCond_List.Add(temp);
                }

                // Three rows are preselected from the offered list: 30, 40 and 50.
                Input.CapTab_TempCond = new List<double>();
                Input.CapTab_TempCond.Add(30.0);
                Input.CapTab_TempCond.Add(40.0);
                Input.CapTab_TempCond.Add(50.0);
            }
            else
            {
                // t0-Reihe

                Input.CapTab_Temp0_Start = 50.0;
                Input.CapTab_Temp0_Step = 5.0;
                Input.CapTab_Temp0_Count = 8;

                // tc-Reihe

                Input.CapTab_TempCond_List = new List<double>();
                // Same construction with an upper bound of 185, giving 38 offered values from 0 to
                // 185.
                for (double temp = 0; temp <= 185.0; temp += 5.0)
                {
                    Input.CapTab_TempCond_List.Add(temp);
                }

                Input.CapTab_TempCond = new List<double>();
                Input.CapTab_TempCond.Add(90.0);
                Input.CapTab_TempCond.Add(105.0);
                Input.CapTab_TempCond.Add(120.0);
            }

            // Records which unit system these ranges were created for, as the enum name.
            Input.CapTab_UnitSystem = Options.UnitSystem.ToString();
        }

        /// <summary>
        /// Does nothing in this class; overriding classes can supply their own range logic.
        /// </summary>
        public virtual void GetCapTabRange()
        {
        }

        /// <summary>
        /// Liefert Textbaustein für die Leserliche Legende der Kapatabelle.
        /// </summary>
        /// <param name="res"></param>
        /// <param name="islong"></param>
        /// <returns></returns>
        public virtual string CapTabLeg(string res, bool islong)
        {
            // Both labels are always built, and islong chooses which one is returned.
            string shortName = "";
            string longName = "";

            // Keys mirror those handled in CalculateCapTab; an unknown key returns itself for both
            // the short and the long label.
            switch (res)
            {
                case "Q":
                    shortName = "Q [" + Units(enUnits.Unit_Cap_small) + "]";
                    // The long label for Q depends on the calculation method, so the same column
                    // reads differently in Factory_Data mode.
                    if (Input.Method == enMethod.Factory_Data)
                    {
                        longName = DataBase.Token("GLOB_Heatcap", Options.Lang, null); // "Heizleistung";
                    }
                    else
                    {
                        longName = DataBase.Token("GLOB_KLeis", Options.Lang, null); //"Kälteleistung";
                    }
                    break;
                case "QN":
                    shortName = "Q* [" + Units(enUnits.Unit_Cap_small) + "]";
                    longName = DataBase.Token("GLOB_KLeisN", Options.Lang, null); // "Kälteleistung Norm"
                    break;
                case "QU":
                    shortName = "Qu* [" + Units(enUnits.Unit_Cap_small) + "]";
                    longName = DataBase.Token("GLOB_VdpfL", Options.Lang, null); // "Verdampferleistung Luft-Norm"
                    break;
                case "P":
                    shortName = "P [" + Units(enUnits.Unit_power_kW) + "]";
                    longName = DataBase.Token("GLOB_LAufn", Options.Lang, null); // "Leistungsaufnahme"
                    break;
                case "I":
                    shortName = "I [" + Units(enUnits.Unit_Current) + "]";
                    longName = DataBase.Token("GLOB_Strom", Options.Lang, null); // "Strom"
                    break;
                case "QH":
                    // QH and QC share the short label "Qc"; only their long legend texts differ.
                    shortName = "Qc [" + Units(enUnits.Unit_Cap_small) + "]";
                    longName = DataBase.Token("GLOB_QH2", Options.Lang, null); // "Heizleistung am Kondensator"
                    break;
                case "QC":
                    shortName = "Qc [" + Units(enUnits.Unit_Cap_small) + "]";
                    longName = DataBase.Token("GLOB_QC2", Options.Lang, null); // "Kühlleistung am Kondensator"
                    break;
                case "COP":
                    // The USAmerica country group shows the ratio as EER; every other group shows
                    // COP.
                    if (Options.CountryGroup == enCountryGroup.USAmerica)
                    {
                        shortName = "EER [ - ]";
                    }
                    else
                    {
                        shortName = "COP [ - ]";
                    }
                    if (Input.Method == enMethod.Factory_Data)
                    {
                        longName = DataBase.Token("GLOB_HCOP", Options.Lang, null); // "Heiz-COP/EER";
                    }
                    else
                    {
                        longName = DataBase.Token("GLOB_LZ", Options.Lang, null); // "Leistungszahl";
                    }
                    break;
                case "COPN":
                    if (Options.CountryGroup == enCountryGroup.USAmerica)
                    {
                        shortName = "EER* [ - ]";
                    }
                    else
                    {
                        shortName = "COP* [ - ]";
                    }
                    longName = DataBase.Token("GLOB_LZN", Options.Lang, null); // "Leistungszahl (Norm)";
                    break;
                case "M":
                    shortName = "m [" + Units(enUnits.Unit_Mass) + "]";
                    longName = DataBase.Token("GLOB_Mass", Options.Lang, null); // "Masstrom";
                    break;
                case "OP":
                    shortName = "Op.";
                    longName = DataBase.Token("GLOB_Betr", Options.Lang, null); // "Betriebspunkt"
                    break;
                case "TH":
                    shortName = "th [" + Units(enUnits.Unit_Temp) + "]";
                    longName = DataBase.Token("GLOB_HGTemp", Options.Lang, null); // "Heißgastemperatur";
                    break;
                case "MLP":
                    shortName = "mLP [" + Units(enUnits.Unit_Mass) + "]";
                    longName = DataBase.Token("GLOB_MassN", Options.Lang, null); // "Masstrom Niederdruck";
                    break;
                case "MHP":
                    shortName = "mHP [" + Units(enUnits.Unit_Mass) + "]";
                    longName = DataBase.Token("GLOB_MassH", Options.Lang, null); // "Masstrom Hochdruck";
                    break;
                case "QA":
                    // The labels for QA and QS carry the enthalpy unit, not the capacity unit used
                    // for Q.
                    shortName = "Qac [" + Units(enUnits.Unit_enthalpy) + "]";
                    longName = DataBase.Token("HSOS_ZKLeist", Options.Lang, null); // "Zusatzkälteleistung";
                    break;
                case "TL":
                    shortName = "tcu [" + Units(enUnits.Unit_Temp) + "]";
                    longName = DataBase.Token("HSOS_TL", Options.Lang, null); // "Flüssigkeitstemperatur";
                    break;
                case "PE":
                    shortName = "pm [" + Units(enUnits.Unit_Pressure_abs) + "]";
                    longName = DataBase.Token("HSOS_MDrk", Options.Lang, null); // "Mitteldruck";
                    break;
                case "QS":
                    shortName = "Qsc [" + Units(enUnits.Unit_enthalpy) + "]";
                    longName = DataBase.Token("HSOS_Tab11", Options.Lang, null); // "Leistung über Flüssigkeitsunterkühler";
                    break;
                case "SP":
                    shortName = "n [" + Units(enUnits.Unit_Frequ) + "]";
                    longName = DataBase.Token("FOHK_VDreh", Options.Lang, null); // "Verdichter-Drehzahl";
                    break;
                case "TC":
                    shortName = "tc [" + Units(enUnits.Unit_Temp) + "]";
                    longName = DataBase.Token("GLOB_TTc", Options.Lang, null); // "Kondensationstemperatur";
                    break;
                case "DTCU":
                    shortName = "dtcu [" + Units(enUnits.Unit_DiffTemp) + "]";
                    longName = DataBase.Token("FLH_Untk", Options.Lang, null); // "Unterkühlung am RLT-Ausgang";
                    break;
                case "PM":
                    shortName = "pm [" + Units(enUnits.Unit_Pressure_abs) + "]";
                    longName = DataBase.Token("F2HK_MDrk", Options.Lang, null); // "Mitteldruck";
                    break;
                default:
                    shortName = res;
                    longName = res;
                    break;
            }

            // The export calls this with islong false for value lines and with both values for
            // legend lines.
            if (islong)
            {
                return longName;
            }
            else
            {
                return shortName;
            }
        }

        /// <summary>
        /// Kapatabelle im CSV-compatiblen String exportieren
        /// </summary>
        /// <returns></returns>
        public virtual string CSVExportCapTab()
        {
            // Reads Output.CapTabRes, Output.PresetLegend, Output.PresetValues and Output.NormTxt;
            // when these are empty the output keeps its headers and has blank data cells.
            StringBuilder sb = new StringBuilder();
            string sep = Options.CSVSeparator;
            string line = "------------------------------------------------------------";
            string boldline = "************************************************************";
            // Version and current time go into the header, so two exports of the same table differ
            // in these lines.
            var version = GlobalOptions.ProjectVersion;
            var now = DateTime.Now;

            // Header

            sb.AppendLine(boldline);
            sb.AppendLine("TORDALIO Software v" + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString() + " rev" + version.Revision.ToString());
            sb.AppendLine("(c) " + now.Year.ToString("####") + ", TORDALIO, Germany. " + DataBase.Token("Dat_Gew", Options.Lang, null));
            sb.AppendLine(now.ToLongDateString() + " " + now.ToLongTimeString());
            sb.AppendLine(boldline);
            sb.AppendLine();

            // Infos aus Input

            sb.AppendLine(DataBase.Token("Drk_LTab", Options.Lang, null) + ": " + DataBase.Token("modtitle_" + Input.ModulID.ToString(), Options.Lang, null));
            sb.AppendLine(line);
            sb.AppendLine(DataBase.Token("Drk_Vorg", Options.Lang, null) + ":");
            sb.AppendLine();


            // Each preset line is legend, three separators, then the value; when the value list is
            // shorter than the legend list, the value cell stays empty.
            for (int i = 0; i < Output.PresetLegend.Count; i++)
            {
                sb.Append(Output.PresetLegend[i] + sep + sep + sep);
                if (Output.PresetValues.Count > i)
                {
                    sb.Append(Output.PresetValues[i]);
                }
                sb.AppendLine();
            } // for (int i = 0; i < Output.PresetLegend.Count; i++)
            sb.AppendLine();
            sb.AppendLine(line);
            sb.AppendLine(DataBase.Token("PAR_Res", Options.Lang, null));
            sb.AppendLine();


            // Abstimmen der Ausgabe in Abhängigkeit von den Auswahl

            if (Input.OpMode == enOpMode.Transcritical)
            {
                sb.Append("Pc" + " [" + Units(enUnits.Unit_Pressure_abs) + "]" + sep);
            }
            else
            {
                sb.Append("Tc [" + Units(enUnits.Unit_Temp) + "]" + sep);
            }
            sb.Append("To [" + Units(enUnits.Unit_Temp) + "]" + sep);

            // Column headings recompute the evaporating temperatures with the same formula as
            // CalculateCapTab, so they match only while the start, step and count in Input are
            // unchanged since that run.
            for (int i = 0; i < Input.CapTab_Temp0_Count; i++)
            {
                double t0 = Input.CapTab_Temp0_Start - ((double)i * Input.CapTab_Temp0_Step);
                sb.Append(t0.ToString() + Units(enUnits.Unit_Temp) + sep);
            }
            sb.AppendLine();

            // Daten aufbauen

            for (int vi = 0; vi < Input.CapTab_TempCond.Count; vi++)
            {
                // A missing row in CapTabRes falls back to an empty list, so the block is still
                // written with blank cells instead of failing on the index.
                List<List<String>> values = new List<List<String>>();
                if (Output.CapTabRes.Count > vi)
                {
                    values = Output.CapTabRes[vi];
                }
                int vvi = 0;
                foreach (string it in Input.CapTab_Results)
                {
                    List<string> val = new List<string>();
                    if (values.Count > vvi)
                    {
                        val = values[vvi];
                    }
                    // Only the first result line of each block carries the condensing value; the
                    // following lines start with a blank cell.
                    if (vvi == 0)
                    {
                        if (Input.OpMode == enOpMode.Transcritical)
                        {
                            // In transcritical mode the row value is shown with the
                            // absolute-pressure unit, separated by a space.
                            sb.Append(Input.CapTab_TempCond[vi].ToString() + " " + Units(enUnits.Unit_Pressure_abs) + sep);

                        }
                        else
                        {
                            sb.Append(Input.CapTab_TempCond[vi].ToString() + Units(enUnits.Unit_Temp) + sep);
                        }
                    }
                    else
                    {
                        sb.Append(" " + sep);
                    }

                    sb.Append(CapTabLeg(it, false) + sep);

                    // With preselection active, the very first value line holds a token text
                    // instead of the values; all other lines are filled as usual.
                    if (vi == 0 && vvi == 0 && Input.Flags_PreselCapa)
                    {
                        sb.Append(DataBase.Token("CapTab_SelectType", Options.Lang, null));
                    }
                    else
                    {
                        // Every value line has CapTab_Temp0_Count cells; missing entries are
                        // written as bare separators so later columns keep their position.
                        for (int t0i = 0; t0i < Input.CapTab_Temp0_Count; t0i++)
                        {
                            if (val.Count > t0i)
                            {
                                sb.Append(val[t0i] + sep);
                            }
                            else
                            {
                                sb.Append(sep + "");
                            }
                        }
                    }
                    sb.AppendLine();
                    vvi++;
                }
            }
            sb.AppendLine();

            // Legenden

            sb.AppendLine(line);
            sb.AppendLine(DataBase.Token("Drk_Leg", Options.Lang, null));

            // The legend lists each result key once as a short label and its long text, in
            // CapTab_Results order.
            for (int i = 0; i < Input.CapTab_Results.Count; i++)
            {
                string it = Input.CapTab_Results[i];
                sb.Append(CapTabLeg(it, false) + sep);
                sb.AppendLine(CapTabLeg(it, true));
            }

            // Normen

            sb.AppendLine(line);
            // NormTxt is filled by GetNormen during CalculateCapTab, which is another reason that
            // method must run before this export.
            foreach (String norm in Output.NormTxt)
            {
                sb.AppendLine(norm);
            }

            return sb.ToString();
        }
        
        
        #endregion Capacity Table
        //#################################################################

        #region PAR

        /// <summary>
        /// Calculates the real standard motor setting.
        /// This method is analogous to the setting page select the motor in dialog parameters.
        /// It is used when the user selects the motor power in percentage mode, then the real 
        /// standard motor setting must be stored.
        /// </summary>
        public virtual void GetRealStandardMotorID()
        {
            // Acts only in percentage power-control mode, only for motor ids 100, 200, 300 or 400,
            // and only when a compressor type is set; in every other case Input is left untouched.
            if (Input.PowerCtrlType == enPowCtrlType.Percentage)
            {
                if (input.MotorID == 100 || input.MotorID == 200 || input.MotorID == 300 || input.MotorID == 400)
                {
                    if (!String.IsNullOrEmpty(input.ComprType))
                    {
                        int error = 0;

                        BNP_Standard bnpdll = new BNP_Standard();

                        // The lookup takes frequency, compressor type and an edition derived from
                        // country and user group.
                        bnpdll.Input_Freq = input.PowerFrequence;
                        bnpdll.Input_Typ = input.ComprType;
                        bnpdll.input_Edition = Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);

                        try
                        {
                            // An exception becomes a nonzero error code, so the update below is
                            // skipped and Input keeps its previous motor values.
                            error = bnpdll.Invoke(false);
                        }
                        catch (Exception)
                        {
                            error = -999989;
                        }

                        if (error == 0)
                        {
                            // On success the motor id, operating voltage and design are all
                            // replaced together from the lookup result.
                            Input.MotorID = bnpdll.Output_Number;
                            Input.MotorVoltage = bnpdll.Output_OpVolt;
                            Input.MotorDesign = bnpdll.Output_Design;
                        }
                    }
                }
            }
        }

        #endregion PAR

        //#################################################################

        #region Polynom-Coefficents

        /// <summary>
        /// Berechnet die Polynomkoeffizienten 
        /// </summary>
        public virtual PolynomResult CalculatePolynom()
        {
            // The result always comes back filled; errors are reported through Error and ErrorText
            // instead of exceptions.
            PolynomResult pres = new PolynomResult();

            // Input Ergänzung

            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;
            // The motor id has to be resolved before the polynomial package is built, because that
            // package reads Input.
            GetRealStandardMotorID();

            // Berechnung

            WBPOLY_PolyCalc packpoly = new WBPOLY_PolyCalc(Input, Options);

            // Error starts at 0 so that a clean Invoke leaves it at 0 and the coefficient copy
            // below runs.
            pres.Error = 0;
            pres.ErrorText = "";

            try
            {
                pres.Error = packpoly.Invoke(false);
                // A negative code is turned into text by its absolute value, e.g. -12 gives the
                // token "Err_12" followed by " [12]"; a positive code leaves ErrorText empty but
                // still skips the coefficient copy.
                if (pres.Error < 0)
                {
                    pres.ErrorText = DataBase.Token("PAR_error", Options.Lang, null) + ": ";
                    pres.ErrorText += DataBase.Token("Err_" + (pres.Error * -1).ToString(), Options.Lang, null);
                    pres.ErrorText += " [" + (pres.Error * -1).ToString() + "]";
                }
            }
            catch (Exception ex)
            {
                // An exception is mapped to a negative code, so CSVExportPolynom prints the error
                // text instead of coefficients.
                pres.Error = -999999;
                pres.ErrorText = "Internal Error [" + ex.Message + "]";
            }

            // Preset list and user history are updated whether or not the calculation succeeded.
            GetPresetList();

            // Ereignis für Userhistory zurückgeben

            WriteUserHistory(enLoggingEvents.PolynomialCalculated);

            // Ergebnis übertragen

            if (pres.Error == 0)
            {
                pres.CoefQ.Clear();
                pres.CoefP.Clear();
                pres.CoefM.Clear();
                pres.CoefI.Clear();

                // Each coefficient list always ends up with exactly 10 entries: shorter arrays are
                // padded with 0.0 (six values give four trailing zeros) and longer ones are cut
                // after the tenth.
                for (int ii = 0; ii < 10; ii++)
                {
                    pres.CoefQ.Add(ii < packpoly.Output.o_Coef1.Length ? packpoly.Output.o_Coef1[ii] : 0.0);
                    pres.CoefP.Add(ii < packpoly.Output.o_Coef2.Length ? packpoly.Output.o_Coef2[ii] : 0.0);
                    pres.CoefM.Add(ii < packpoly.Output.o_Coef3.Length ? packpoly.Output.o_Coef3[ii] : 0.0);
                    pres.CoefI.Add(ii < packpoly.Output.o_Coef4.Length ? packpoly.Output.o_Coef4[ii] : 0.0);
                }

                // The validity ranges are copied only on success; on failure they keep whatever
                // PolynomResult was created with.
                pres.TOmin = packpoly.Output.o_T0min;     // Minimum Verdampfungstemp.
                pres.TOmax = packpoly.Output.o_T0max;     // Maximum Verdampfungstemp.
                pres.TCmin = packpoly.Output.o_TCmin;     // Minimum Kondensationstemp.
                pres.TCmax = packpoly.Output.o_TCmax;     // Maximum Kondensationstemp.

                pres.Spec = packpoly.Output.o_Spec;     // Specification of found polynomial: 0 = no special value, 1 = EN 12900, 2 = ARI 540:1999
            }
            return pres;
        }

        /// <summary>
        /// Polynom-Koeffizienten im CSV-compatiblen String exportieren
        /// </summary>
        /// <returns></returns>
        public virtual string CSVExportPolynom()
        {
            StringBuilder sb = new StringBuilder();
            string sep = Options.CSVSeparator;
            string line = "------------------------------------------------------------";
            string boldline = "************************************************************";

            // The polynomial is calculated before the header is written, so the preset lines
            // printed below come from this same run.
            PolynomResult pres = CalculatePolynom();

            var version = GlobalOptions.ProjectVersion;
            var now = DateTime.Now;

            // Header

            sb.AppendLine(boldline);
            sb.AppendLine("TORDALIO Software v" + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString() + " rev" + version.Revision.ToString());
            sb.AppendLine("(c) " + now.Year.ToString("####") + ", TORDALIO, Germany. " + DataBase.Token("Dat_Gew", Options.Lang, null));
            sb.AppendLine(now.ToLongDateString() + " " + now.ToLongTimeString());
            sb.AppendLine(boldline);
            sb.AppendLine();

            // Infos aus Input

            sb.AppendLine(DataBase.Token("Tab_PolyTitel", Options.Lang, null));
            sb.AppendLine(line);
            sb.AppendLine(DataBase.Token("Drk_Vorg", Options.Lang, null) + ":");
            sb.AppendLine();

            for (int i = 0; i < Output.PresetLegend.Count; i++)
            {
                sb.Append(Output.PresetLegend[i] + sep + sep + sep);
                if (Output.PresetValues.Count > i)
                {
                    sb.Append(Output.PresetValues[i]);
                }
                sb.AppendLine();
            } // for (int i = 0; i < Output.PresetLegend.Count; i++)
            sb.AppendLine();
            sb.AppendLine(line);

            // Ergebnis

            sb.AppendLine(DataBase.Token("Tab_Polynom", Options.Lang, null));
            // For R744 in transcritical mode the second variable is high pressure instead of
            // condensing temperature; the validity section further down uses the same condition.
            if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.Transcritical)
            {
                sb.AppendLine("y = c1 + c2*to + c3*p_HP + c4*to^2 + c5*to*p_HP + c6*p_HP^2 + c7*to^3 + c8*p_HP*to^2 + c9*to*p_HP^2 + c10*p_HP^3");
            }
            else
            {
                sb.AppendLine("y = c1 + c2*to + c3*tc + c4*to^2 + c5*to*tc + c6*tc^2 + c7*to^3 + c8*tc*to^2 + c9*to*tc^2 + c10*tc^3");
            }

            sb.AppendLine();
            sb.AppendLine(DataBase.Token("Tab_Koeff", Options.Lang, null));

            // The leading separator leaves the first column free for the quantity labels of the
            // coefficient rows.
            sb.AppendLine(sep + "c1" + sep + "c2" + sep + "c3" + sep + "c4" + sep + "c5" + sep + "c6" + sep + "c7" + sep + "c8" + sep + "c9" + sep + "c10");

            // A negative error replaces all four coefficient rows with the error text; the
            // validity ranges are printed in either case.
            if (pres.Error < 0)
            {
                sb.AppendLine();
                sb.AppendLine(pres.ErrorText);
                sb.AppendLine();
            }
            else
            {
                sb.Append("Q [" + Units(enUnits.Unit_Cap_small) + "]" + sep);
                foreach (double coefq in pres.CoefQ)
                {
                    // Coefficients are formatted according to the chosen decimal character mode,
                    // so the output matches the separator settings in use.
                    sb.Append(Converter.DblStr(coefq, Options.DecimalCharMode, true, -1) + sep);
                }
                sb.AppendLine();
                // The power row is labelled in watts, while the capacity table labels power in
                // kilowatts.
                sb.Append("P [" + Units(enUnits.Unit_power_W) + "]" + sep);
                foreach (double coefp in pres.CoefP)
                {
                    sb.Append(Converter.DblStr(coefp, Options.DecimalCharMode, true, -1) + sep);
                }
                sb.AppendLine();
                sb.Append("m [" + Units(enUnits.Unit_Mass) + "]" + sep);
                foreach (double coefm in pres.CoefM)
                {
                    sb.Append(Converter.DblStr(coefm, Options.DecimalCharMode, true, -1) + sep);
                }
                sb.AppendLine();
                sb.Append("I [" + Units(enUnits.Unit_Current) + "]" + sep);
                foreach (double coefi in pres.CoefI)
                {
                    sb.Append(Converter.DblStr(coefi, Options.DecimalCharMode, true, -1) + sep);
                }
                sb.AppendLine();
            }

            sb.AppendLine();
            sb.AppendLine(line);
            sb.AppendLine(DataBase.Token("Tab_PolyGueltig", Options.Lang, null));

            // Range limits use the "0.#" format, keeping at most one decimal, e.g. -25.04 prints
            // as "-25" and 7.5 as "7.5".
            sb.AppendLine(DataBase.Token("GLOB_TTo", Options.Lang, null) + ":" + sep + sep + sep +
                                        pres.TOmin.ToString("0.#") + Units(enUnits.Unit_Temp) + sep + "..." + sep +
                                        pres.TOmax.ToString("0.#") + Units(enUnits.Unit_Temp));

            if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.Transcritical)
            {
                sb.AppendLine(DataBase.Token("GLOB_Highpressure", Options.Lang, null) + ":" + sep + sep + sep +
                                            pres.TCmin.ToString("0.#") + Units(enUnits.Unit_Pressure_abs) + sep + "..." + sep +
                                            pres.TCmax.ToString("0.#") + Units(enUnits.Unit_Pressure_abs));
            }
            else
            {
                sb.AppendLine(DataBase.Token("GLOB_TTc", Options.Lang, null) + ":" + sep + sep + sep +
                                            pres.TCmin.ToString("0.#") + Units(enUnits.Unit_Temp) + sep + "..." + sep +
                                            pres.TCmax.ToString("0.#") + Units(enUnits.Unit_Temp));
            }

            // Spec 1 and 2 each add their own note line; any other value adds none.
            if (pres.Spec == 1)
            {
                sb.AppendLine(DataBase.Token("Tab_PolyNoteEN", Options.Lang, null));
            }

            if (pres.Spec == 2)
            {
                sb.AppendLine(DataBase.Token("Tab_PolyNoteARI", Options.Lang, null));
            }

            sb.AppendLine(DataBase.Token("TAB_GrzBeachten", Options.Lang, null));

            sb.AppendLine();
            sb.AppendLine(line);
            sb.AppendLine();

            return sb.ToString();
        }

        #endregion Polynom-Coefficents

        //#################################################################

        #region Object Oriented

        /// <summary>
        /// Main-Calc-method
        /// </summary>
        public virtual void Calculate()
        {
            // Output is cleared before any branch, so if no branch runs the caller sees an empty
            // result.
            Output.Clear();

            // Branches are checked in a fixed order: the capacity-table view wins over EER mode,
            // EER over PAR mode, and PAR over the single calculation.
            if (Input.CurrTabView == enTabView.CapTab) // Capa-Tabelle
            {
                if (!Input.Flags_PreselCapa)
                {
                    // Compressor data is loaded before the table run, and both are skipped
                    // entirely while preselection is active.
                    GetComprData(Input.ComprType);
                    CalculateCapTab();
                }
            }
            else if (Input.ModeEER) // EER -> PAR*                
            {
                if (Input.ModulID == enModulID.LH || Input.ModulID == enModulID.LSH)   // condensing units: SEPR
                {
                    CalculateSEPR();
                }
                else
                {
                    CalculatePAR();
                    // EER is calculated only when the preceding PAR step finished without a fatal
                    // error.
                    if (Output.FatalErrorNr == 0)
                    {
                        CalculateEER();
                    }
                }
            }
            else if (Input.ModePAR) // PAR Tabelle
            {
                CalculatePAR();
            }
            else if (String.IsNullOrEmpty(GetMiniToolLink(Input.ComprType))) // Standardauslegung
            {
                // Unlike the table branch, the single calculation still runs during preselection;
                // only the compressor data load is skipped.
                if (!Input.Flags_PreselCapa)
                {
                    GetComprData(Input.ComprType);
                }

                CalculateSingle();
            }
        }

        /// <summary>
        /// Check flags, if the calculation should be performed automatically after a compressor type has been selected.
        /// </summary>
        /// <returns></returns>
        public virtual bool AutomRecalcWithTypeSelection()
        {
            // The mode check passes for PAR mode, EER mode, or the CO2 module when the ejector is
            // disabled or the design is subcritical.
            if (Input.ModePAR || Input.ModeEER ||
                (Input.ModulID == enModulID.CO2 && (!Input.CO2EjectorEnabled || Input.SystemDesign == enSystemDesign.Subcritical)))
            {
                // Beyond the mode check, a recalculation also needs preselection active and an
                // existing output without a fatal error; otherwise false is returned.
                if (Input.Flags_PreselCapa && Output != null && Output.FatalErrorNr == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bereitet die Ausgabedaten zur PAR-Berechnung in BP vor.
        /// </summary>
        /// <param name="circle"></param>
        /// <param name="oppoint"></param>
        /// <returns></returns>
        public virtual WBCFG_Package_Input CalculatePAR_Input(int circle, int oppoint)
        {
            // The package starts as a copy of Input's flags and temperatures, and the subcooling
            // method then overrides parts of it; for a method not handled below, those copied
            // values stay as they are.
            WBCFG_Package_Input packinput = new WBCFG_Package_Input();

            // --------------------------------------------------------------

            packinput.i_Flags = Input.Flags;
            // Bit 28 is always set on top of the flags taken from Input.
            packinput.i_Flags |= (1 << 28);
            packinput.i_TL = Input.TempLiquid;
            // This mode number is the default; each handled subcooling method below replaces it
            // with its own value.
            packinput.i_TM = Converter.TMDLLNo(Input);
            packinput.i_TLC = Input.TempLiquidSubc;


            // Standard clears bit 5 and sets both method and mode number to 0.
            if (Input.SubcMethod == enSubcMethod.Standard)
            {
                packinput.i_Flags &= ~(1 << 5);
                packinput.i_Method = 0;
                packinput.i_TM = 0;
            }

            if (Input.SubcMethod == enSubcMethod.LiquidProp)
            {
                packinput.i_Flags |= (1 << 5);
                packinput.i_Method = 1;
                // LiquidProp uses mode 0 for LiquidTempSC and mode 1 for every other
                // liquid-temperature mode.
                packinput.i_TM = (Input.LiqTempSubcMode == enLiqTempSubcMode.LiquidTempSC) ? 0 : 1;
            }

            if (Input.SubcMethod == enSubcMethod.OilHeatEx)
            {
                packinput.i_Flags |= (1 << 5);
                packinput.i_Method = 2;
                packinput.i_TM = 0;
                // The subcooled liquid temperature is reset first, so it stays 0.0 if the
                // interchange call fails or throws.
                packinput.i_TLC = 0.0;

                // Auch im Fall eines Systems, das den Unterkühler nicht verwendet, 
                // den Unterkühler bestimmen, da er bei der PAR-Berechung mit verwendet wird.

                WBCFG_Interchange intercalc = new WBCFG_Interchange(input, oppoint);

                try
                {
                    if (intercalc.Invoke(false) >= 0)
                    {
                        // Only a non-negative result from the interchange call supplies the
                        // subcooled liquid temperature.
                        packinput.i_TLC = intercalc.Output.o_TL2;
                    }
                }
                catch
                {
                    ;
                }

                // Without the useful-superheat flag, bit 3 is set and i_TN is fixed at 7.0.
                if (!Input.Flags_UsefulSuperheat)
                {
                    packinput.i_Flags |= (1 << 3);
                    packinput.i_TN = 7.0;
                }
            }

            if (Input.SubcMethod == enSubcMethod.Restratio)
            {
                packinput.i_Flags |= (1 << 4);

                packinput.i_Flags |= (1 << 4);
                // Restratio sets bit 4, clears bit 5 and uses method 0.
                packinput.i_Flags &= ~(1 << 5);
                packinput.i_Method = 0;

                // The mode number is mapped 0, 1 or 2 from the liquid-temperature mode; any other
                // mode keeps the default set at the start.
                switch (input.LiqTempSubcMode)
                {
                    case enLiqTempSubcMode.LiquidTempSC: packinput.i_TM = 0;
                        break;
                    case enLiqTempSubcMode.LiquidSubcSC: packinput.i_TM = 1;
                        break;
                    case enLiqTempSubcMode.HSCS_Auto: packinput.i_TM = 2;
                        break;
                }


                // In EER mode the mode number is always 2, whatever the switch above chose.
                if (Input.ModeEER)
                {
                    packinput.i_TM = 2;
                }
            }

            return packinput;
        }
        #endregion
    }
}

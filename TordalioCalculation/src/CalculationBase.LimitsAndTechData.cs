/*
 * Builds the data shown for a compressor's application limits, CAD downloads and technical data,
 * querying LimAppDB with a new SqlDataBase per query. GetLimitsDrawingData selects limit rows by
 * module, refrigerant and the results of the virtual _Limitclass, _Opmode, _CR and _UserGrp hooks.
 * It attaches legends read from .diagram files and, in one accessory mode, per-frequency
 * restriction curves, then narrows the rows in memory. GetTechDataList pairs a compressor's value
 * row with shared Legend and Extra rows and fills computed fields from GetCurrents and the
 * GetTechData_PMAX hook. Some steps change Input fields for one call and set them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

using System.Runtime.Serialization.Formatters.Binary;



namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Returns the legend table, a fixed drawing size, operating points and one limit entry per
        /// matching database row, narrowed by limit class, operating mode and user group, with
        /// DefDataItem pointing at the default entry. compr is the compressor type handed to the
        /// hooks and used for file lookups. When a filter's hook yields nothing, the SQL keeps only
        /// rows whose column is NULL (or 0 for CR). When it yields a value, NULL rows come back
        /// too, and the in-memory passes at the end drop them if exact matches exist.
        /// </summary>
        public virtual LimitsDrawingDataResult GetLimitsDrawingData(string compr)
        {
            LimitsDrawingDataResult ret = new LimitsDrawingDataResult();

            // Legende
            string sql = " SELECT * FROM LIMITLEGEND ";
            SqlDBResult resLeg = new SqlDataBase().SqlQuery(enSqlDB.LimAppDB, sql);
            // LegInfo is created before the query, so it is an empty list rather than null when
            // the query fails; the legend matching further down then finds nothing.
            ret.LegInfo = new List<LimitsDrawingDataResult.legendinfo>();
            if (resLeg.Success)
            {
                foreach (var datarow in resLeg.Data)
                {
                    LimitsDrawingDataResult.legendinfo tmp = new LimitsDrawingDataResult.legendinfo();
                    // Each LIMITLEGEND row maps a fill and line style pair to a text token, a
                    // display priority and SI and IP insert strings that later fill the token's
                    // [%%] and [%2] placeholders.
                    tmp.FillStyle = datarow["fillstyle"].i;
                    tmp.LineStyle = datarow["linestyle"].i;
                    tmp.Prio = datarow["prio"].i;
                    tmp.Token = datarow["token"].s;
                    tmp.Add1_SI = datarow["add1_si"].s;
                    tmp.Add1_IP = datarow["add1_ip"].s;
                    tmp.Add2_SI = datarow["add2_si"].s;
                    tmp.Add2_IP = datarow["add2_ip"].s;
                    ret.LegInfo.Add(tmp);
                }
            }
            // The fixed drawing size is set before ret is handed to the operating-point hook.
            ret.Width = 450;
            ret.Height = 250;

            // ret is replaced by the hook's return value, so the legends and size set above
            // survive only if the hook keeps them.
            ret = this.GetLimitsDrawingData_OpPoints(ret);

            // DB-Abfrage
            string refr =
                    Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R507A
                    ? "R404A/R507A"
                    : Input.Refrigerant.ToString()
                    ;
            // R404A and R507A share one set of limit rows under a combined key, and an ACC_IQ
            // module reads the rows stored for U8console.
            string module = Input.ModulID == enModulID.ACC_IQ ? enModulID.U8console.ToString() : Input.ModulID.ToString();
            // Joins each allocation to its limit definition and matches module and refrigerant
            // with LIKE. The clauses appended below narrow by limit class, operating mode, CR and
            // user group, and the final ORDER BY ALLOCID fixes the order of ret.Data.
            sql = "" +
                "  SELECT   *" +
                "   " +
                "   FROM     LIMITALLOC" +
                "   " +
                "   LEFT OUTER JOIN LIMITS" +
                "   " +
                "   ON LIMITALLOC.LIMITID = LIMITS.LIMITID" +
                "   " +
                "   WHERE    (MODUL LIKE '" + module + "')" +
                "     AND      (REF   LIKE '" + refr + "')";

            // The limit class from the hook drives both this SQL filter and the in-memory class
            // selection after the rows are read.
            var limitclass = this.GetLimitsDrawingData_Limitclass(compr);
            if (!string.IsNullOrEmpty(limitclass))
            {
                string lc = limitclass;
                // Every NewEco level is fetched with the pattern NewEco%, so rows of all levels
                // plus rows without a class come back, and the pass after the loop picks the best
                // level present. Example: NewEco5 becomes LIKE 'NewEco%' here.
                if (new List<string> { "NewEco", "NewEco3", "NewEco4", "NewEco5", "NewEco6", "NewEco8" }.Contains(lc))
                {
                    lc = "NewEco%";
                }
                // Single quotes are doubled so that a class name containing one stays inside the
                // SQL string literal.
                sql += " AND (LIMITCLASS LIKE '" + lc.Replace("'", "''") + "' OR LIMITCLASS IS NULL) ";
            }
            else
            {
                // Without a limit class, only rows that carry no class are read.
                sql += " AND (LIMITCLASS IS NULL) ";
            }

            // An empty operating mode keeps only rows with no OPMODE. A set one keeps those rows
            // as well, and the pass near the end drops them when a row with exactly that mode
            // exists.
            string opmode = this.GetLimitsDrawingData_Opmode(compr);

            if (opmode != "")
            {
                sql += " AND (OPMODE LIKE '" + opmode.Replace("'", "''") + "' OR OPMODE IS NULL) ";
            }
            else
            {
                sql += " AND (OPMODE IS NULL) ";
            }

            // A positive CR selects rows with that CR together with the CR-neutral rows stored as
            // 0; zero or a negative value keeps only the neutral rows. The same cr decides further
            // down whether the default item is chosen by CRStep.
            int cr = this.GetLimitsDrawingData_CR();
            if (cr > 0)
            {
                sql += " AND ( (CR = " + cr + ") OR (CR = 0) ) ";
            }
            else
            {
                sql += " AND (CR = 0) ";
            }

            // User group follows the same pattern as operating mode: empty means only rows without
            // a group; a set group also admits them until the end pass.
            string usergrp = this.GetLimitsDrawingData_UserGrp();
            if (usergrp != "")
            {
                sql += " AND (USERGRP LIKE '" + usergrp.Replace("'", "''") + "' OR USERGRP IS NULL) ";
            }
            else
            {
                sql += " AND (USERGRP IS NULL) ";
            }

            // The ALLOCID order is kept in ret.Data, and the default-item and CRStep searches at
            // the end depend on it.
            sql += " ORDER BY ALLOCID ";

            SqlDBResult res = new SqlDataBase().SqlQuery(enSqlDB.LimAppDB, sql);

            if (res.Success)
            {
                // Restriction arrays and hint texts are keyed by a frequency label such as "50Hz"
                // and copied to every limit entry. The legend cache maps a .diagram path to its
                // legend list, so each file that loads successfully is read once per call.
                Dictionary<string, double[,]> limitsrestr = new Dictionary<string, double[,]>();
                Dictionary<string, List<GalreVel.LimitDataLegend>> limitLegendCache = new Dictionary<string, List<GalreVel.LimitDataLegend>>();
                Dictionary<string, string> limitsrestrHints = new Dictionary<string, string>();

                // Restriction curves are computed only in accessory mode with FIInternal power
                // control and at least one accessory result. Otherwise limitsrestr stays empty and
                // no entry gets LimitRestrictions.
                if (Input.ModeACC && Input.PowerCtrlType == enPowCtrlType.FIInternal && Output.AccRes.ResList.Count > 0)
                {
                    // The type starts as the first result's and is replaced by that of the first
                    // result whose Co2Step equals this.co2step.
                    string type = Output.AccRes.ResList[0].Type;
                    if (Output.AccRes.ResList.Count > 0)
                    {
                        foreach (var R in Output.AccRes.ResList)
                        {
                            if (R.Co2Step == this.co2step)
                            {
                               type = R.Type;
                                break;
                            }
                        }
                    }


                    // Input.Acc_WorkCurr is passed to the restriction algorithm as ic for every
                    // frequency.
                    double ic = Input.Acc_WorkCurr;

                    // A negative accessory error skips all frequencies, leaving no curves.
                    if (Output.AccRes.Error >= 0)
                {
                    // Frequencies are tried in turn. 75 is reached only when InheritedModule is
                    // EFI; otherwise the loop stops at the first value above 70, so 50, 60 and 70
                    // are always tried.
                    int[] freqs = new int[] { 50, 60, 70, 75 };
                    foreach (var freq in freqs)
                    {
                        int res2;
                        if (freq > 70 && this.InheritedModule != enModulID.EFI)
                        {
                            break;
                        }

                            // Werte sichern, die evtl. ueberschrieben werden
                            res2 = 0;

                            // OpMode and ComprKind are saved because the ACC_IQ branch rewrites
                            // them for the current CO2 step. They are restored right after the
                            // try/catch, so they are back even when Invoke throws.
                            enOpMode o_opmode = Input.OpMode;
                            enComprKind o_seriesType = Input.ComprKind;
                            if (this.co2step != enCO2Step.Unknown && this.InheritedModule == enModulID.ACC_IQ)
                            {
                                // OpModeArray is indexed by the numeric value of co2step. Step2 is
                                // treated as Rigid and any other known step as Semihermetic.
                                Input.OpMode = Input.OpModeArray[(int)this.co2step];
                                Input.ComprKind = this.co2step == enCO2Step.Step2 ? enComprKind.Rigid : enComprKind.Semihermetic;
                            }

                            // Restriction-Limit berechnen
                            TordalioFunction algo_limit = new EFI_LimitRestriction(
                                Input,
                                Options,
                                freq,
                                type,
                                ic);

                            try
                            {
                                // For ACC_IQ the algorithm also gets the compressor type and its
                                // working current, and it may get i_NET and i_OV from
                                // BNP_Standard.
                                if (this.InheritedModule == enModulID.ACC_IQ)
                                {
                                    ((EFI_LimitRestriction)algo_limit).Input.i_CTyp = compr;
                                    ComprDataResult dataR = this.GetComprData(compr);
                                    // WorkCurr is text whose first space-separated token is the
                                    // number. A decimal comma is turned into a point and parsed
                                    // with English number format, so "12,5 A" gives 12.5. If
                                    // parsing fails, TryParse writes 0 into i_WC.
                                    float.TryParse(GetCurrents(ref dataR).WorkCurr.Split(" ".ToCharArray())[0].Replace(',', '.'), NumberStyles.Float, CultureInfo.GetCultureInfo("en").NumberFormat, out ((EFI_LimitRestriction)algo_limit).Input.i_WC);
                                    // Only i_NET values 100, 200, 300 or 400 start BNP_Standard.
                                    // Its Output_Number and Output_OpVolt replace i_NET and i_OV
                                    // only when that calculation returns 0.
                                    if (((EFI_LimitRestriction)algo_limit).Input.i_NET == 100 || ((EFI_LimitRestriction)algo_limit).Input.i_NET == 200 || ((EFI_LimitRestriction)algo_limit).Input.i_NET == 300 || ((EFI_LimitRestriction)algo_limit).Input.i_NET == 400)
                                    {
                                        // Without a compressor type, BNP_Standard is not run and
                                        // i_NET keeps its value.
                                        if (!string.IsNullOrEmpty(compr))
                                        {
                                            var calc = new BNP_Standard();
                                            calc.Input_Freq = Input.PowerFrequence; // power frequency of the compressor drive
                                            calc.Input_Typ = compr;
                                            calc.input_Edition = Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);
                                            try
                                            {
                                                res2 = calc.Invoke(false);
                                            }
                                            catch (Exception)
                                            {
                                                // A throw inside BNP_Standard becomes a non-zero
                                                // result, so i_NET and i_OV stay unchanged; res2 is
                                                // overwritten afterwards by the restriction
                                                // algorithm's own result.
                                                res2 = -999989;
                                            }
                                            if (res2 == 0)
                                            {
                                                ((EFI_LimitRestriction)algo_limit).Input.i_NET = calc.Output_Number;
                                                ((EFI_LimitRestriction)algo_limit).Input.i_OV = calc.Output_OpVolt;
                                            }
                                        }
                                    }
                                }

                                // Zero from Invoke means success. Any other value, including the
                                // code set in the catch, leaves this frequency without a curve.
                                res2 = algo_limit.Invoke(false);
                            }
                            catch (Exception)
                            {
                                res2 = -999999;
                            }
                            Input.OpMode = o_opmode;
                            Input.ComprKind = o_seriesType;

                            if (res2 == 0)
                            {
                                // o_Restr is read as rows of (x, y) pairs. The whole array is
                                // stored for the frequency as soon as one row has both coordinates
                                // above -900; if no row does, nothing is stored. Example: rows
                                // (-999, -999) and (10, 40) store the array once the second row is
                                // reached.
                                for (int i = 0; i < ((EFI_LimitRestriction)algo_limit).Output.o_Restr.GetLength(0); i++)
                                {
                                    double x = ((EFI_LimitRestriction)algo_limit).Output.o_Restr[i, 0];
                                    double y = ((EFI_LimitRestriction)algo_limit).Output.o_Restr[i, 1];
                                    if ((x > -900) && (y > -900))
                                    {
                                        limitsrestr[freq.ToString() + "Hz"] = ((EFI_LimitRestriction)algo_limit).Output.o_Restr;
                                        // A positive o_HintLimit adds a hint text looked up by the
                                        // user token "limHint_" plus that number, under the same
                                        // frequency key.
                                        if(((EFI_LimitRestriction)algo_limit).Output.o_HintLimit>0)  limitsrestrHints[freq.ToString() + "Hz"] = User.GetToken("limHint_" + ((EFI_LimitRestriction)algo_limit).Output.o_HintLimit.ToString());
                                        break;
                                    }
                                }
                            }

                    }

                  }

                }
                // One limit entry is built per returned row, in ALLOCID order.
                foreach (var datarow in res.Data)
                {
                    LimitsDrawingDataResult.limit ld = new LimitsDrawingDataResult.limit();


                    // IP or SI columns are chosen by Input.Flags_IPUnits. The file name falls back
                    // to the limit id column when the filename column is empty.
                    if (this.Input.Flags_IPUnits)
                    {
                        // je nach datenabfrage ist limitid_ip
                        ld.FileName = datarow["IP_filename"].s != "" ? datarow["IP_filename"].s : datarow["limitid_ip"].s;
                        ld.T0min = datarow["IP_tomin"].d;
                        ld.T0max = datarow["IP_tomax"].d;
                        ld.TCmin = datarow["IP_tcmin"].d;
                        ld.TCmax = datarow["IP_tcmax"].d;
                        ld.Condition = datarow["condition_ip"].s;
                    }
                    else
                    {
                        // je nach datenabfrage ist limitid_si
                        ld.FileName = datarow["SI_filename"].s != "" ? datarow["SI_filename"].s : datarow["limitid_si"].s;
                        ld.T0min = datarow["SI_tomin"].d;
                        ld.T0max = datarow["SI_tomax"].d;
                        ld.TCmin = datarow["SI_tcmin"].d;
                        ld.TCmax = datarow["SI_tcmax"].d;
                        ld.Condition = datarow["condition_si"].s;
                    }

                    // Class, mode, CR step and user group are kept on each entry because the
                    // passes after the loop filter on them and pick the default by them.
                    ld.Title = datarow["title"].s;
                    ld.Opmode = datarow["opmode"].s;
                    ld.LimitClass = datarow["limitclass"].s;
                    ld.CR = datarow["cr"].i;
                    ld.CRStep = datarow["crstep"].i;
                    ld.UserGrp = datarow["usergrp"].s;

                    // LegendList_tmp holds the file's legends in file order, LegendList_tmp2 holds
                    // them grouped by Prio, and LegendList is the final text map built from the
                    // latter.
                    ld.LegendList_tmp = new List<LimitsDrawingDataResult.legendinfo>();
                    // Diagram files are looked up in the limits folder under the images directory,
                    // named after the entry's file name plus .diagram.
                    string stylesFolderPath = Path.Combine(GlobalOptions.PathToImagesDirectory, "limits\\");
                    string stylesFolderPath2 = Path.Combine(stylesFolderPath, "LimitEditor.style");
                    string file = Path.Combine(stylesFolderPath, ld.FileName + ".diagram");
                    if (File.Exists(file))
                    {
                        // A file is deserialized only if it is not cached yet. The binder limits
                        // the types BinaryFormatter may create to those it accepts: GalreVel
                        // types, PointF and lists of GalreVel types. Any failure, including a
                        // refused type, is swallowed, so the entry gets no legends and the next
                        // row naming the same file tries again.
                        if (!limitLegendCache.ContainsKey(file))
                        {
                            try
                            {
                                using (FileStream steam = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    BinaryFormatter formatter = new BinaryFormatter();
                                    formatter.Binder = new GalreVel.LimitDataBinder();
                                    var limit = formatter.Deserialize(steam) as GalreVel.LimitData;
                                    if (limit != null)
                                    {
                                        
                                        // BkColor is set only on the row that loads the file;
                                        // later rows served from the cache keep their default
                                        // BkColor.
                                        var Settings = GlobalOptions.LimitDiagramSettings;
                                        ld.BkColor = limit.GetDiagramFillColor(Settings);
                                        var legendList = limit.CreateLegendInfo(Settings, 32, 20);
                                        limitLegendCache[file] = legendList;
                                    }
                                    steam.Close();
                                }
                            }
                            catch { }
                        }

                        if (limitLegendCache.ContainsKey(file))
                        {
                            // Each legend from the file is matched to the first LegInfo entry with
                            // the same fill and line style, which supplies token, priority and
                            // inserts. An unmatched legend keeps only the two style ids.
                            foreach (var legend in limitLegendCache[file])
                            {
                                LimitsDrawingDataResult.legendinfo legItm = new LimitsDrawingDataResult.legendinfo();
                                legItm.FillStyle = legend.FillStyleId;
                                legItm.LineStyle = legend.LineStyleId;

                                foreach (var legs in ret.LegInfo)
                                {
                                    if (legs.FillStyle == legItm.FillStyle && legs.LineStyle == legItm.LineStyle)
                                    {
                                        legItm = legs;
                                        break;
                                    }
                                }

                                ld.LegendList_tmp.Add(legItm);
                            }
                        }
                    }

                    ld.LegendList_tmp2 = new List<LimitsDrawingDataResult.legendinfo>();
                    ld.LegendList_tmp2.Clear();
                    // Entries are regrouped by Prio 1 to 5, keeping file order inside each group,
                    // and entries with any other Prio are dropped. Example: file order A:2, B:1,
                    // C:2, D:7 becomes B, A, C.
                    if (ld.LegendList_tmp.Count > 0)
                    {
                        foreach (LimitsDrawingDataResult.legendinfo leg in ld.LegendList_tmp)
                        {
                            if (leg.Prio == 1)
                            {
                                ld.LegendList_tmp2.Add(leg);
                            }
                        }
                        foreach (LimitsDrawingDataResult.legendinfo leg in ld.LegendList_tmp)
                        {
                            if (leg.Prio == 2)
                            {
                                ld.LegendList_tmp2.Add(leg);
                            }
                        }
                        foreach (LimitsDrawingDataResult.legendinfo leg in ld.LegendList_tmp)
                        {
                            if (leg.Prio == 3)
                            {
                                ld.LegendList_tmp2.Add(leg);
                            }
                        }
                        foreach (LimitsDrawingDataResult.legendinfo leg in ld.LegendList_tmp)
                        {
                            if (leg.Prio == 4)
                            {
                                ld.LegendList_tmp2.Add(leg);
                            }
                        }
                        foreach (LimitsDrawingDataResult.legendinfo leg in ld.LegendList_tmp)
                        {
                            if (leg.Prio == 5)
                            {
                                ld.LegendList_tmp2.Add(leg);
                            }
                        }
                    }

                    
                    ld.LegendList = new Dictionary<int, string>();
                    if (ld.LegendList_tmp2.Count > 0)
                    {
                        foreach (LimitsDrawingDataResult.legendinfo legs in ld.LegendList_tmp2)
                        {
                            int key = legs.FillStyle * 1000 + legs.LineStyle;
                            // The token text is looked up in Options.Lang, and its [%%] and [%2]
                            // placeholders are filled with the SI or IP insert strings. With any
                            // other unit system they stay unchanged.
                            string val = DataBase.Token(legs.Token, Options.Lang, null);
                            if (Options.UnitSystem == enUnitSystem.SI) val = val.Replace("[%%]", legs.Add1_SI);
                            if (Options.UnitSystem == enUnitSystem.IP) val = val.Replace("[%%]", legs.Add1_IP);
                            if (Options.UnitSystem == enUnitSystem.SI) val = val.Replace("[%2]", legs.Add2_SI);
                            if (Options.UnitSystem == enUnitSystem.IP) val = val.Replace("[%2]", legs.Add2_IP);
                            ld.LegendList.Add(key, val);
                        }
                    }

                    // Each entry gets its own copies of the frequency arrays through Clone, so
                    // changing one entry's curve leaves the others alone. Hints are copied only
                    // for frequencies that have one.
                    if(limitsrestr.Count>0)
                    {
                        ld.LimitRestrictions = new Dictionary<string, double[,]>();
                        ld.LimitRestrictionsHints = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, double[,]> row in limitsrestr)
                        {
                            ld.LimitRestrictions[row.Key] = (double[,])row.Value.Clone();
                            if(limitsrestrHints.ContainsKey(row.Key))
                            ld.LimitRestrictionsHints[row.Key] = limitsrestrHints[row.Key];
                        }
                    }

                    ret.Data.Add(ld);
                }
            }

            // nur bestimmte class anzeigen
            if (!string.IsNullOrEmpty(limitclass))
            {
                string lc = "";
                // Picks the highest NewEco level present in ret.Data that is not above the
                // requested one. Levels are checked in rising order, so a later match overrides an
                // earlier one. Example: NewEco5 with rows of NewEco and NewEco4 gives lc NewEco4.
                // Any class starting with NewEco enters this block, but only the listed names are
                // checked beyond plain NewEco.
                if (limitclass.Length >= 6 && limitclass.Substring(0, 6) == "NewEco")
                {
                    foreach (var ld in ret.Data)
                    {
                        if (ld.LimitClass == "NewEco")
                        {
                            lc = "NewEco";
                            break;
                        }
                    }
                    if (limitclass == "NewEco3" || limitclass == "NewEco4" || limitclass == "NewEco5" || limitclass == "NewEco6" || limitclass == "NewEco8")
                    {
                        foreach (var ld in ret.Data)
                        {
                            if (ld.LimitClass == "NewEco3")
                            {
                                lc = "NewEco3";
                                break;
                            }
                        }
                    }
                    if (limitclass == "NewEco4" || limitclass == "NewEco5" || limitclass == "NewEco6" || limitclass == "NewEco8")
                    {
                        foreach (var ld in ret.Data)
                        {
                            if (ld.LimitClass == "NewEco4")
                            {
                                lc = "NewEco4";
                                break;
                            }
                        }
                    }
                    if (limitclass == "NewEco5" || limitclass == "NewEco6" || limitclass == "NewEco8")
                    {
                        foreach (var ld in ret.Data)
                        {
                            if (ld.LimitClass == "NewEco5")
                            {
                                lc = "NewEco5";
                                break;
                            }
                        }
                    }
                    if (limitclass == "NewEco6" || limitclass == "NewEco8")
                    {
                        foreach (var ld in ret.Data)
                        {
                            if (ld.LimitClass == "NewEco6")
                            {
                                lc = "NewEco6";
                                break;
                            }
                        }
                    }
                    if (limitclass == "NewEco8")
                    {
                        foreach (var ld in ret.Data)
                        {
                            if (ld.LimitClass == "NewEco8")
                            {
                                lc = "NewEco8";
                                break;
                            }
                        }
                    }
                }
                // With no NewEco level found, or for any other class, the exact requested class is
                // used.
                if (lc == "")
                {
                    lc = limitclass;
                }
                // Rows of other classes, including rows without a class, are removed only if at
                // least one row has exactly lc; otherwise every row is kept.
                bool found2 = false;
                foreach (var ld in ret.Data)
                {
                    if (ld.LimitClass == lc)
                    {
                        found2 = true;
                    }
                }
                if (found2)
                {
                    // Removal runs from the end so RemoveAt does not shift rows that have not been
                    // visited yet.
                    for (int i = ret.Data.Count - 1; i >= 0; i--)
                    {
                        var ld = ret.Data[i];
                        if (ld.LimitClass != lc)
                        {
                            ret.Data.RemoveAt(i);
                        }
                    }
                }
            }

            // If some row has exactly the requested operating mode, rows with an empty mode are
            // dropped. Rows with a different non-empty mode stay.
            if (opmode != "")
            {
                bool found = false;
                foreach (var ld in ret.Data)
                {
                    if (ld.Opmode == opmode)
                    {
                        found = true;
                    }
                }
                if (found)
                {
                    for (int i = ret.Data.Count - 1; i >= 0; i--)
                    {
                        var ld = ret.Data[i];
                        if (ld.Opmode == "")
                        {
                            ret.Data.RemoveAt(i);
                        }
                    }
                }
            }

            // Default-Index setzen
            ret.DefDataItem = 0;
            // With cr 0 the first entry is the default. Otherwise the backward loop leaves deff at
            // the lowest index whose CRStep is at most |Input.CapReg|, or -1 if none. Example:
            // CRSteps [100, 50, 25] and CapReg -60 give deff 1.
            if (cr != 0)
            {
                int deff = -1;
                for (int i = ret.Data.Count - 1; i >= 0; i--)
                {
                    LimitsDrawingDataResult.limit ld = ret.Data[i];
                    if ((ld.CRStep) <= Math.Abs(Input.CapReg))
                    {
                        deff = i;
                    }
                }
                ret.DefDataItem = deff;

                // A negative LimitTrigger_CapReg is replaced by the CRStep of the lowest-index
                // entry whose step is at most its absolute value, or 0 if none, so the stored
                // value becomes non-negative. Example: -50 with steps [100, 50, 25] becomes 50.
                if (Input.LimitTrigger_CapReg < 0f)
                {
                    float cap_neg = Math.Abs(Input.LimitTrigger_CapReg);
                    float steps_neg = 0;
                    for (int i = ret.Data.Count - 1; i >= 0; i--)
                    {
                        float maxStep = cap_neg;
                        LimitsDrawingDataResult.limit ld = ret.Data[i];
                        if (maxStep >= ld.CRStep)
                        {
                            ld = ret.Data[i];
                            steps_neg = ld.CRStep;
                        }
                    }
                    Input.LimitTrigger_CapReg = steps_neg;
                }
            }

            // Same rule as for the operating mode: rows without a user group are dropped only when
            // some row has exactly the requested one.
            if (usergrp != "")
            {
                bool found = false;
                foreach (var ld in ret.Data)
                {
                    if (ld.UserGrp == usergrp)
                    {
                        found = true;
                    }
                }
                if (found)
                {
                    for (int i = ret.Data.Count - 1; i >= 0; i--)
                    {
                        var ld = ret.Data[i];
                        if (ld.UserGrp == "")
                        {
                            ret.Data.RemoveAt(i);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns one entry per CAD code listed in the compressor's CAD2DFiles and CAD3DFiles, 2D
        /// entries first, with file details taken from the cad table. The list is empty when
        /// Flags_PreselCapa is set or compr is empty.
        /// </summary>
        public virtual CADDownloadLinksResultList GetCADDownloadLinks(string compr)
        {
            CADDownloadLinksResultList ret = new CADDownloadLinksResultList();

            CADDownloadLinksResultList.datarow d;
            d = new CADDownloadLinksResultList.datarow();

            if ((this.Input.Flags_PreselCapa == false) && (string.IsNullOrEmpty(compr) == false))
            {
                // The country is fixed to DE and is used lower-cased in every download link.
                string tdcountry = "DE";

                // The whole cad table is read once, ordered by its sort column, and scanned again
                // for every code.
                string sql = " select  *  from    cad  order by sort ";
                SqlDBResult res = new SqlDataBase().SqlQuery(enSqlDB.LimAppDB, sql);

                ComprDataResult data = this.GetComprData(compr);

                if (string.IsNullOrEmpty(data.CAD2DFiles) == false)
                {
                    // Codes are comma-separated. Empty items are dropped, and each code is trimmed
                    // before being matched to cadid exactly, with case counting.
                    var codes = data.CAD2DFiles.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string rawCod in codes)
                    {
                        string cod = rawCod.Trim();

                        d = new CADDownloadLinksResultList.datarow();
                        d.is3D = false;
                        d.id = cod;
                        d.fname = "";
                        d.fsize = "";
                        d.fdate = "";
                        d.types = "";
                        d.note = "";
                        d.leglink = "";
                        d.link = "";
                        d.cadformat = "";

                        if (res.Success)
                        {
                            // The scan does not stop at a match, so when several rows share one
                            // cadid the last one wins. Without a match the entry keeps its empty
                            // fields.
                            foreach (var datarow in res.Data)
                            {
                                if (datarow["cadid"].s == cod)
                                {
                                    d.fname = datarow["cadfile"].s + "." + datarow["format"].s;
                                    d.fsize = datarow["size"].s;
                                    d.fdate = datarow["date"].s;
                                    d.types = datarow["types"].s;
                                    string note = datarow["note"].s;
                                    if (note != "")
                                    {
                                        // A non-empty note is a token translated into
                                        // Options.Lang.
                                        d.note = DataBase.Token(note, this.Options.Lang);
                                    }
                                    // "legend"
                                    string legend = datarow["legend"].s;

                                    // The 2D link is set only when a cad row matches, and it
                                    // carries the lower-cased code.
                                    d.link = "https://cad-downloads.example/websoftware/Download.aspx?lng=" + tdcountry.ToLower() + "&cnt=de&unt=si&cadid=" + d.id.ToLower() + "&utm_source=DesignSW&utm_campaign=cad&utm_medium=Verweis";
                                    d.cadformat = datarow["fileformat"].s;
                                }
                            }
                        }

                        ret.Data.Add(d);
                    }
                }

                if (string.IsNullOrEmpty(data.CAD3DFiles) == false)
                {
                    var codes = data.CAD3DFiles.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string rawCod in codes)
                    {
                        string cod = rawCod.Trim();

                        d = new CADDownloadLinksResultList.datarow();
                        d.is3D = true;
                        d.id = cod;
                        d.fname = "";
                        d.fsize = "";
                        d.fdate = "";
                        d.types = "";
                        d.note = "";
                        d.leglink = "";
                        d.cadformat = "";

                        if (res.Success)
                        {
                            foreach (var datarow in res.Data)
                            {
                                if (datarow["cadid"].s == cod)
                                {
                                    d.fname = datarow["cadfile"].s + "." + datarow["format"].s;
                                    d.fsize = datarow["size"].s;
                                    d.fdate = datarow["date"].s;
                                    d.types = datarow["types"].s;
                                    string note = datarow["note"].s;
                                    if (note != "")
                                    {
                                        d.note = DataBase.Token(note, this.Options.Lang);
                                    }
                                    // "legend"
                                    string legend = datarow["legend"].s;

                                    d.cadformat = datarow["fileformat"].s;
                                }
                            }
                        }
                        // Unlike 2D entries, each 3D entry gets its link whether or not a cad row
                        // matched.
                        d.link = "https://cad-downloads.example/websoftware/Download.aspx?lng=" + tdcountry.ToLower() + "&cnt=de&unt=si&cadid=" + d.id.ToLower() + "&utm_source=DesignSW&utm_campaign=cad&utm_medium=Verweis";
                        ret.Data.Add(d);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Default PMAX text for the tech data list. "--" makes GetTechDataList drop that line, so
        /// PMAX is shown only when an override returns a value.
        /// </summary>
        protected virtual string GetTechData_PMAX(string compr)
        {
            return "--";
        }

        /// <summary>
        /// Builds the tech data lines for compr from a td_ table. Columns data01 to data125 of
        /// three row kinds are read into lists: the compressor's row for the current unit system
        /// gives values, the Legend row gives token texts and the Extra row gives codes marking
        /// computed fields. data is passed by ref on to GetCurrents.
        /// </summary>
        public virtual TechDataResultList GetTechDataList(string compr, ref ComprDataResult data)
        {
            TechDataResultList ret = new TechDataResultList();
            TechDataResultList.datarow d = new TechDataResultList.datarow();

            List<string> legends = new List<string>();
            List<string> values = new List<string>();
            List<string> extras = new List<string>();

            if (string.IsNullOrEmpty(compr) == false)
            {
                // The default table is td_ plus the lower-cased module id, so EFI gives td_efi. In
                // accessory mode the accessory kind picks the table instead, and a kind not listed
                // keeps the default. An ACC_IQ module uses td_ej for types starting with HDV and
                // td_hhk otherwise.
                string tableName = "td_" + this.Input.ModulID.ToString().ToLower();
                if (Input.ModeACC)
                {
                    if (Input.Acc_Kind == enAccKind.Liq_Cooler || Input.Acc_Kind == enAccKind.Suc_HeatEx) tableName = "td_fs";
                    if (Input.Acc_Kind == enAccKind.Oil_Pump) tableName = "td_cp";
                    if (Input.Acc_Kind == enAccKind.Oil_CoaxCool) tableName = "td_oa";
                    if (Input.Acc_Kind == enAccKind.Oil_AirCool) tableName = "td_oca";
                    if (Input.Acc_Kind == enAccKind.Oil_WaterCool) tableName = "td_ocw";
                    if (Input.Acc_Kind == enAccKind.WinterVers) tableName = "td_wv";
                    if (Input.Acc_Kind == enAccKind.EFi) tableName = "td_efi";
                    if (Input.Acc_Kind == enAccKind.iQShirm) tableName = "td_iq";
                }
                else if(Input.ModulID == enModulID.ACC_IQ)
                {
                    tableName = compr.StartsWith("HDV") ? "td_ej" : "td_hhk";
                }

                // compr is quoted with doubled single quotes, and the unit system's enum name is
                // compared with the unit column.
                string sql = " select *  from   " + tableName
                    + "  where  (     type = '" + compr.Replace("'", "''") + "'"
                    + "            and unit = '" + Options.UnitSystem.ToString() + "')"
                    + "     or  (type = 'Extra')"
                    + "     or  (type = 'Legend')"
                    + "  order by type "
                    ;

                SqlDBResult res = new SqlDataBase().SqlQuery(enSqlDB.LimAppDB, sql);

                // Up to 125 columns are tried. i.ToString("00") yields data01 to data99 and then
                // data100 to data125. Absent columns are skipped, so list positions follow the
                // columns present in each row.
                int col = 125;

                if (res.Success)
                {
                    foreach (var datarow in res.Data)
                    {
                        string type = datarow["type"].s;
                        // Extra and Legend rows fill their own lists, and every other row is a
                        // value row. Index i of the three lists refers to the same column only
                        // when each kind returns one row with the same columns.
                        if (type == "Extra")
                        {
                            for (int i = 1; i <= col; i++)
                            {
                                string cname = "data" + i.ToString("00");
                                if (datarow.ContainsKey(cname))
                                {
                                    string s = datarow[cname].s;
                                    extras.Add(s);
                                }
                            }
                        }
                        if (type == "Legend")
                        {
                            for (int i = 1; i <= col; i++)
                            {
                                string cname = "data" + i.ToString("00");
                                if (datarow.ContainsKey(cname))
                                {
                                    string s = datarow[cname].s;
                                    // Legend cells are translated into Options.Lang; empty cells
                                    // stay empty so positions stay aligned.
                                    legends.Add((s != "") ? DataBase.Token(s, Options.Lang) : "");
                                }
                            }
                        }
                        if ((type != "Extra") && (type != "Legend"))
                        {
                            for (int i = 1; i <= col; i++)
                            {
                                string cname = "data" + i.ToString("00");
                                if (datarow.ContainsKey(cname))
                                {
                                    string s = datarow[cname].s;
                                    values.Add(s);
                                }
                            }
                        }
                    }
                }
                // No value row means no entry for this type and unit system, and the result stays
                // empty.
                if (values.Count == 0)
                {
                    extras.Clear();
                    legends.Clear();
                    values.Clear();
                }
                else
                {
                    int oldMotorid = 0;
                    enMotorWindingType oldMotordesign = enMotorWindingType.Unknown;
                    bool motorReplaced = false;
                    // Pruefen, ob ein Verdichter in der Kapazitaet gibt
                    if ((input.ModePAR || input.ModeEER || input.ModeTORNEVAN))
                    {
                        if (output.CalcResList.Count > 0)
                        {
                            foreach (var line in output.CalcResList)
                            {
                                if (line.CircleNo != 0 && line.ComprNo != 0 && line.CapStepNo == 1 && line.ComprTypeInt == data.Type)
                                {
                                    // MotorID vorhanden
                                    oldMotorid = input.MotorID;
                                    oldMotordesign = input.MotorDesign;
                                    input.MotorID = line.MotorID;
                                    input.MotorDesign = line.MotorDesign;
                                    motorReplaced = true;
                                    break;
                                }
                            }
                        }
                    }

                    GetCurrentsResult currents = new GetCurrentsResult();
                    currents = GetCurrents(ref data);

                    // alte Werte zurücksetzen
                    if (motorReplaced)
                    {
                        input.MotorID = oldMotorid;
                        input.MotorDesign = oldMotordesign;
                    }

                    // Columns with a "--" value or an ONLYWS extra are skipped. The listed extra
                    // codes replace the value with a text from GetCurrents, MOTV with the numeric
                    // motor series, and PMAX with GetTechData_PMAX.
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (values[i] != "--" && extras[i] != "ONLYWS") // extra-feld extras gefüllt
                        {
                            if (extras[i] == "SPANN") values[i] = currents.VoltRange;
                            if (extras[i] == "ASTR") values[i] = currents.StartCurr;
                            if (extras[i] == "BSTR") values[i] = currents.WorkCurr;
                            if (extras[i] == "WICKLVH") values[i] = currents.WindRel;
                            if (extras[i] == "O_MCC") values[i] = currents.MaxContCurr;
                            if (extras[i] == "O_RLA14") values[i] = currents.RLA14;
                            if (extras[i] == "O_RLA15") values[i] = currents.RLA15;

                            if (extras[i] == "MOTV") values[i] = ((int)data.MotorSeries).ToString();

                            //PMAX aus Einsatzgrenzen ablesen
                            if (extras[i] == "PMAX") values[i] = this.GetTechData_PMAX(compr);

                            // A replacement can itself be "--", as PMAX is by default, which drops
                            // the line. Columns where legend, extra and value are all empty are
                            // dropped too.
                            if (values[i] != "--")
                            {
                                if ((extras[i] != "") || (legends[i] != "") || (values[i] != ""))
                                {
                                    d.legend = legends[i];
                                    d.value = new string[1];
                                    d.value[0] = values[i];
                                    d.extra = extras[i];
                                    ret.Data.Add(d);
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds each comma-separated code from dbstr to docs, wrapped in pre and post, upper-cased
        /// and trimmed, unless docs already holds it. Example: "ab, cd,ab" with pre "X-" adds X-AB
        /// and X-CD once each. A null or empty dbstr adds nothing, and docs must not be null.
        /// </summary>
        public static void SplitAndAddDocs(string dbstr, ref List<string> docs, string pre = "", string post = "")
        {
            if (string.IsNullOrEmpty(dbstr) == false)
            {
                char[] separator = new char[] { ',' };
                if (dbstr.Contains(","))
                {
                    var codes = dbstr.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string code in codes)
                    {
                        string dbdoc = (pre + code.Trim() + post).ToUpper();
                        if (docs.Contains(dbdoc.Trim()) == false) docs.Add(dbdoc.Trim());
                    }
                }
                else
                {
                    // Without a comma, dbstr is wrapped as it stands and only the outer ends of
                    // the joined string are trimmed, so pre "X-" with " ab" gives "X- AB".
                    string dbdoc = (pre + dbstr + post).ToUpper();
                    if (docs.Contains(dbdoc.Trim()) == false) docs.Add(dbdoc.Trim());
                }
            }
        }
    }
}

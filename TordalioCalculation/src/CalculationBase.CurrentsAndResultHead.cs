/*
 * Builds selection lists and display data for a calculation. It produces a technical-documentation
 * list from product rows and document groups, option lists for accessory kinds, compressor counts
 * and accessory types, a set of motor current strings, and the header rows of the result matrix.
 * Every method reads the shared Input and Options objects. GetAccCompCountList and GetAccTypeList
 * also write corrected values back into Input, and GetCurrents fills fields of the ComprDataResult
 * passed by reference. The header methods reset resmxrowcnt and append rows to
 * Output.ResMatrix.Mx, adding one cell per entry of Output.CalcResList, so that list must be
 * filled before they run.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Returns an empty list when types is empty, or when the loaded pool table or the group
        /// set has no entries. Otherwise it runs one query that matches each key of types against
        /// three name columns, gathers document codes from the matching rows and their groups,
        /// sorts them, and resolves each code to its versions through the pool. Only the keys of
        /// types are used; the values are ignored.
        /// </summary>
        public virtual TechDocuResultList GetTechDocuList(SortedDictionary<string, string> types)
        {
            var datalist = new TechDocuResultList();

            if (types.Count > 0)
            {
                var docupool = new DocuPool();

                // DocuPool   - load if needed
                var tab = docupool.Load(Options.CountryCode, 0);

                // DocuGroups - load if needed
                var iengrp = DocuPool.DocuGroups;

                // Both sources must hold data; if either is empty, nothing is queried and the
                // empty result is returned.
                if (tab.Count > 0 && iengrp.Set.Count > 0)
                {
                    // Liste der zu liefernden Dokus, Doku-Gruppen und minor-Doku-Gruppen

                    var docList = new List<string>();
                    // grpList lives outside the row loop, so each row appends its own groups and
                    // one module entry to the same list, and the inner loop walks the whole list
                    // gathered so far.
                    var grpList = new List<string>();
                    // Edition fr Docu-Filter bezglich Doku-Kit 'edition'
                    int ki = Converter.EditionDLL(this.Options.CountryGroup, this.Options.UserGroup);
                    string ik = "";
                    // Builds one OR-joined condition per key. For keys "A" and "B" the text
                    // becomes " (name0='A' OR name8='A' OR name9='A')  OR  (name0='B' OR name8='B'
                    // OR name9='B') ".
                    foreach (KeyValuePair<string, string> keyValuePair in types)
                    {
                        // Single quotes are doubled so that a key such as O'Neil stays inside its
                        // SQL string literal.
                        string key = keyValuePair.Key.Replace("'", "''");
                        // The " OR " separator is added only once ik already holds a condition, so
                        // the first condition has no leading operator.
                        ik = ik + ((!(ik == ""))
                            ? " OR "
                            : "")
                            + " (name0='" + key + "'"
                            + " OR name8='" + key + "'"
                            + " OR name9='" + key + "') ";
                    }
                    // A row qualifies when it matches one of the names, its edition is empty or
                    // equal to ki, its notedition is empty or not like ki, and software is '1'.
                    string sql = " SELECT * "
                                        + " FROM product "
                                        + " where "
                                        + " (" + ik + ") "
                                        + " AND "
                                        + "  (    (edition is null) "
                                        + "          OR (edition = '" + ki.ToString() + "') ) "
                                        + "  AND "
                                        + "  (    (notedition is null) "
                                        + "          OR (notedition not like '" + ki.ToString() + "') ) "
                                        + "  AND "
                                        + "     software LIKE '1' ";

                    // If the query fails, docList stays empty and the loop below adds nothing, so
                    // an empty result is returned.
                    SqlDBResult sqlres = new SqlDataBase().SqlQuery(enSqlDB.TecDoc, sql);

                    if (sqlres.Success)
                    {
                        // Each document column of the row goes to SplitAndAddDocs, which appends
                        // into docList by reference; docgrp goes to grpList instead, so it is
                        // expanded through the group set.
                        foreach (var data in sqlres.Data)
                        {
                            // Kit nach Kit
                            SplitAndAddDocs(data["docp50"].s, ref docList);
                            SplitAndAddDocs(data["docp60"].s, ref docList);
                            // Komonenten nach Komponenten
                            SplitAndAddDocs(data["docb"].s, ref docList);
                            SplitAndAddDocs(data["doch"].s, ref docList);
                            SplitAndAddDocs(data["doce"].s, ref docList);
                            SplitAndAddDocs(data["docc"].s, ref docList);
                            SplitAndAddDocs(data["docv"].s, ref docList);
                            SplitAndAddDocs(data["docw"].s, ref docList);
                            SplitAndAddDocs(data["doci"].s, ref docList);
                            SplitAndAddDocs(data["docgrp"].s, ref grpList);
                            // The module group name is "MOD" followed by the numeric module id,
                            // for example "MOD1700" for an id of 1700.
                            grpList.Add("MOD" + ((int)Input.ModulID).ToString());
                            foreach (var igroup in grpList)
                            {
                                var iList = new List<string>();
                                try
                                {
                                    // The group name is upper-cased before lookup. If the lookup
                                    // throws, iList keeps the empty list created above, so the
                                    // group adds nothing.
                                    iengrp.Set.TryGetValue(igroup.ToUpper(), out iList);
                                }
                                catch (Exception)
                                {
                                }
                                // A missing key leaves iList null through TryGetValue, which this
                                // check skips.
                                if (iList != null)
                                {
                                    foreach (var docgrp in iList)
                                    {
                                        // Each member of a group is itself a document string and
                                        // is split the same way as the row columns.
                                        SplitAndAddDocs(docgrp, ref docList);
                                    }
                                }
                            }
                        }
                    }

                    // Doku-Liste zu korrekt sortierter Doku-Liste 'dataList' aufbereiten

                    docList.Sort();
                    // This reference text is passed unchanged to the pool for every document.
                    string csref = "utm_source=TordalioSW&utm_campaign=pdf&utm_medium=Verweis";
                    // Codes are handled in sorted order, and each is resolved for the current
                    // language, unit system and country.
                    foreach (var docu in docList)
                    {
                        // liefert den docuversion - alversion und ik - Satz
                        var list = docupool.SelectDocuVersionFromPool(docu, Options.Lang, Options.UnitSystem, Options.CountryCode, csref, false);
                        // Zur vorgegebenen alversion werden nun die Zugehrigen Daten nach dataList bergeben
                        for (int ix = 0; ix < list.Count; ++ix)
                        {
                            var data = list[ix];
                            var grp = data.minorgrp;
                            // Groups that have no entry in DocuOrder get order 99, so they share
                            // the prefix "99   ".
                            var iorder = 99;
                            if (DocuPool.DocuOrder.ContainsKey(grp))
                                iorder = DocuPool.DocuOrder[grp];
                            // The order is padded to two digits, so order 3 gives the prefix "03
                            // ".
                            string ibez = iorder.ToString("00") + "   ";
                            // The key is the prefix, the document code and the version index. For
                            // code "ABC" with two versions in group order 3, the keys are "03
                            // ABC0" and "03   ABC1", so several versions of one code stay apart.
                            datalist.Data.Add(string.Format("{0}{1}{2}", ibez, data.docucode, ix), data);
                            // One headline row is added per order prefix, for example "03
                            // 11111Title", the first time that prefix appears. Two groups with the
                            // same order therefore share one headline, titled after the first
                            // group seen.
                            string key3 = ibez + "11111" + "Title";
                            if (!datalist.Data.ContainsKey(key3))
                            {
                                TechDocuResultList.datarow dune;

                                // Only the headline flag and title are set; all other fields keep
                                // their default values.
                                dune = default(TechDocuResultList.datarow);
                                dune.isheadln = true;
                                dune.headlntitle = DataBase.Token("GLOB_Doku_" + data.minorgrp, this.Options.Lang, null);
                                datalist.Data.Add(key3, dune);
                            }
                        }
                    }
                }
            }

            return datalist;
        }

        /// <summary>
        /// The base class offers no accessory kinds; derived classes can override this.
        /// </summary>
        public virtual Dictionary<string, string> GetAccKindList()
        {
            return new Dictionary<string, string>();
        }
        /// <summary>
        /// Offers "1" to "6" as both key and text.
        /// </summary>
        public virtual Dictionary<string, string> GetAccCompCountList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            // Reihenverschaltung Verdichter (einer, zwei od. drei)                   
            for (int i = 1; i < 7; i++)
            {
                if (i < 7)
                    list.Add(i.ToString(), i.ToString());
            }
            // Any stored count outside 1..6 is reset to 1, so the stored value always matches an
            // entry of the returned list.
            if (Input.Acc_CompCount > 6 || Input.Acc_CompCount < 1)
                Input.Acc_CompCount = 1;
            return list;
        }
        /// <summary>
        /// Always starts with the "" / "Auto" entry. The query depends on Input.Acc_Kind; a kind
        /// that no branch handles leaves sql empty, and only "Auto" is returned.
        /// </summary>
        public virtual Dictionary<string, string> GetAccTypeList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add("", "Auto");

            string sql = "";
            // The frequency stays "50 Hz" unless the power-consumption branch changes it, and the
            // same text appears in both that query and the labels it produces.
            string freq = "50 Hz";
            // P-Regler Kapazitaet (horizontal)
            if (Input.Acc_Kind == enAccKind.PowerCapHoriz)
            {
                // Ref(Input.Refrigerant, false) supplies the column name that must hold 'X' for
                // the row to qualify.
                sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   comprkind LIKE 'HORIZ'" + " AND " + Ref(Input.Refrigerant, false) +" like 'X'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
            }
            // P-Regler Kapazitaet (vertikal)
            if (Input.Acc_Kind == enAccKind.PowerCapVert)
            {
                sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   comprkind LIKE 'VERT'" + " AND " + Ref(Input.Refrigerant, false) +" like 'X'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
            }
            // P-Regler Kapazitaet (alle)
            if (Input.Acc_Kind == enAccKind.PowerCap)
            {
                // For R290 the series name with the "-A" suffix is queried; all other refrigerants
                // use the plain series.
                if (Input.Refrigerant == enRef.R290)
                    sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   series LIKE 'OA-A'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
                else
                    sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   series LIKE 'OA'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
            }
            // P-Regler Leistungsaufnahme
            if (Input.Acc_Kind == enAccKind.PowerCons)
            {
                // This branch reads the cpalloc table by module, compressor type and frequency
                // instead of product rows.
                var iCompType = Input.ComprType;
                // For module 1700 the type is reduced to a fixed "OS." form when the digits appear
                // after the first character. The later checks win, so a type that contains both
                // "53" and "85" becomes "OS.85"; digits found only at position 0 are not matched.
                if ((int)Input.ModulID == 1700)
                {
                    if (iCompType.IndexOf("53") > 0) iCompType = "OS.53";
                    if (iCompType.IndexOf("74") > 0) iCompType = "OS.74";
                    if (iCompType.IndexOf("85") > 0) iCompType = "OS.85";
                }
                // Either a motor speed of 1750 or a compressor speed of 3500 switches the query
                // and labels to "60 Hz".
                if (Input.MotorRPM == 1750f || Input.ComprRPM == 3500) freq = "60 Hz";
                // A null type is treated as empty, and quotes are doubled before the type is
                // placed in the query.
                sql = " SELECT *" + " FROM cpalloc " + " WHERE " + " modul LIKE '" + Input.ModulID.ToString() + "'" + " AND  " + "   type LIKE '" + (iCompType ?? "").Replace("'", "''") + "'" + " AND  " + "   speed LIKE '" + freq + "' ";
            }
            // D-Regler Kapazitaet (alle)
            if (Input.Acc_Kind == enAccKind.DiscreteCap)
            {
                sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   series LIKE 'OCA'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
            }
            // P-Regler Oelruekkhuelung
            if (Input.Acc_Kind == enAccKind.OilCoolPR)
            {
                if (Input.Refrigerant == enRef.R290)
                    sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   series LIKE 'OCW-A'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
                else
                    sql = " SELECT *" + " FROM product " + " WHERE " + " modul LIKE 'ACC'" + " AND  " + "   series LIKE 'OCW'" + " AND  " + "   software LIKE '1'" + " ORDER BY comprid ";
            }
            // Suche (sql != "")
            if (sql != "")
            {
                // On a failed query the list keeps only the "Auto" entry.
                var sqlRes = new SqlDataBase().SqlQuery(enSqlDB.TecDoc, sql);
                if (sqlRes.Success)
                    foreach (var data in sqlRes.Data)
                    {
                        switch (Input.Acc_Kind)
                        {
                            case enAccKind.PowerCons:
                                {
                                    // Reads motor01 to motor09 and lists each positive value,
                                    // divided by 1000 to show kW. For example, 5500 gives key
                                    // "5500" with text "5.5 kW (50 Hz)".
                                    for (int i = 1; i < 10; i++)
                                    {
                                        int iData = data["motor0" + i.ToString()].i;
                                        if (iData > 0)
                                        {
                                            string itext = (iData / 1000.0).ToString("0.0") + " kW (" + freq + ")";
                                            list.Add(iData.ToString(), itext);
                                        }
                                    }
                                }
                                break;
                            default:
                                {
                                    // All other kinds use the name0 column as both key and display
                                    // text.
                                    string series = data["name0"].s;
                                    list.Add(series, series);
                                }
                                break;
                        }
                    }
            }
            // A null accessory type is stored as an empty string, which matches the "Auto" key.
            if (Input.Acc_Type == string.Empty || Input.Acc_Type == null)
                Input.Acc_Type = "";
            return list;
        }
        /// <summary>
        /// The base implementation shows every accessory kind.
        /// </summary>
        public virtual bool IsAccModulVisible(enAccKind acckind)
        {
            return true;
        }
        /// <summary>
        /// The base implementation enables every accessory kind.
        /// </summary>
        public virtual bool IsAccModulEnabled(enAccKind acckind)
        {
            return true;
        }

        /// <summary>
        /// Seeds the number, design and voltage of comprdata from Input, then prepares
        /// BNP_TechDataS with the compressor type and the edition number. When the number is 100,
        /// 200, 300 or 400, it can be refined first by BNP_Motor (only in ModePAR) and then by
        /// BNP_Standard. Invoke returning 0 counts as success and fills the result strings; any
        /// other value, including one produced by a caught exception, sets every field to "--".
        /// </summary>
        public virtual GetCurrentsResult GetCurrents(ref ComprDataResult comprdata)
        {
            GetCurrentsResult result = new GetCurrentsResult();
            string output = "";
            string OutProUge = "";
            comprdata.DataOfNumber = Input.MotorID;
            comprdata.DataOfDesign = Input.MotorDesign;
            comprdata.DataOfOpVolt = Input.MotorVoltage;
            int n = 0;
            var par = new BNP_TechDataS(Input, Options);
            par.Input_Typ = comprdata.Type;
            par.input_Edition = Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);
            if (par.Input_Number == 100 || par.Input_Number == 200 || par.Input_Number == 300 || par.Input_Number == 400)
            {
                if (comprdata.Type != null)
                {
                    if (Input.ModePAR)
                    {
                        // Suche Modell in Typenkey-Liste (bei ENERGIE)
                        n = 0;
                        var par1 = new BNP_Motor(Input, Options);
                        // An exception is turned into a nonzero code, so the values from this
                        // resolver are not taken over.
                        try { n = par1.Invoke(false); }
                        catch (Exception) { n = -999989; }
                        if (n == 0)
                        {
                            // The chained assignments keep par and comprdata in step with the
                            // resolved motor values.
                            comprdata.DataOfNumber = par.Input_Number = par1.Output.o_Net;
                            comprdata.DataOfDesign = par.Input_Design = par1.Output_Design;
                            comprdata.DataOfOpVolt = par.Input_OpVolt = par1.Input.i_OpVolt;
                        }
                    }
                    // zusaetzliche Suche Modell in Typenkey-Liste (bei TORNEVAN)
                    if ((par.Input_Number == 100) || (par.Input_Number == 200) || (par.Input_Number == 300) || (par.Input_Number == 400))
                    {
                        var par1 = new BNP_Standard();
                        par1.Input_Freq = Input.PowerFrequence;
                        par1.Input_Typ = comprdata.Type;
                        par1.input_Edition = Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);
                        try { n = par1.Invoke(false); }
                        catch (Exception) { n = -999989; }
                        if (n == 0)
                        {
                            par.Input_Number = par1.Output_Number;
                            par.Input_Design = par1.Output_Design;
                            par.Input_OpVolt = par1.Output_OpVolt;
                            comprdata.DataOfNumber = par1.Output_Number;
                            comprdata.DataOfDesign = par1.Output_Design;
                            comprdata.DataOfOpVolt = par1.Output_OpVolt;
                        }
                    }
                }
            }
            // The final call uses the number, design and voltage chosen above; an exception again
            // yields a nonzero code and the "--" branch.
            try { n = par.Invoke(false); }
            catch (Exception) { n = -999988; }
            if (n == 0)
            {
                // Verdichtermodelle und Spannungen zum Typ-Key zusammenbauen
                output = "";
                // The winding prefix comes from comprdata.DataOfDesign, which may have been
                // replaced by a resolver. With Output_VR "380-420" and a star winding, VoltRange
                // becomes "380-420V Y-3-" followed by the Converter.PowerFreq text.
                switch (comprdata.DataOfDesign)
                {
                    case enMotorWindingType.Delta: output = "D-3-"; break;
                    case enMotorWindingType.Star: output = "Y-3-"; break;
                    case enMotorWindingType.PartWind: output = "PW-3-"; break;
                    case enMotorWindingType.Direct:
                    case enMotorWindingType.timDirect: output = "-3-"; break;
                    default: output = "-"; break;
                }
                result.VoltRange = par.Output_VR + "V " + output + Converter.PowerFreq(Input.PowerFrequence);
                output = "";
                // With no Output_SCy, the start current is Output_SCyy alone; otherwise both are
                // joined, for example "120 / 95".
                if (par.Output_SCy == "") output = par.Output_SCyy;
                else
                {
                    output = par.Output_SCy;
                    OutProUge = par.Output_SCyy;
                    output = output + " / " + OutProUge;
                }
                result.StartCurr = output;
                output = par.Output_WC;
                result.WorkCurr = output;
                // Winding-ratio code 1 shows "50/50", code 2 shows "60/40", and any other code
                // shows "--".
                switch (par.Output_WR)
                {
                    case 1: result.WindRel = "50/50"; break;
                    case 2: result.WindRel = "60/40"; break;
                    default: result.WindRel = "--"; break;
                }
                // An empty string from the calculation is shown as "--" instead of a blank; RLA14
                // and RLA15 below follow the same rule.
                if (par.Output_MCC != "")
                {
                    result.MaxContCurr = par.Output_MCC;
                }
                else result.MaxContCurr = "--";

                if (par.Output_RLA14 != "")
                {
                    result.RLA14 = par.Output_RLA14;
                }
                else result.RLA14 = "--";
                if (par.Output_RLA15 != "")
                {
                    result.RLA15 = par.Output_RLA15;
                }
                else result.RLA15 = "--";
            }
            else
            {
                result.WorkCurr = "--";
                result.StartCurr = "--";
                result.VoltRange = "--";
                result.WindRel = "--";
                result.MaxContCurr = "--";
                result.RLA14 = "--";
                result.RLA15 = "--";
            }
            return result;
        }

        public virtual List<string> GetNormen()
        {
            return new List<string>();
        }

        /// <summary>
        /// With an external frequency inverter and a motor frequency below mains, the voltage is
        /// scaled linearly and truncated to an integer. For example, 400 V at 35 Hz on 50 Hz mains
        /// gives 400 * 35 / 50 = 280. Otherwise the motor voltage is used when positive, else "400"
        /// for motor id 100 and "460" for any other id.
        /// </summary>
        protected virtual string GetResultMatrixCurrentVoltage()
        {
            string volt = null;
            if (Input.PowerCtrlType == enPowCtrlType.FIExternal)
            {
                var hz = Converter.PowerFreqHz(Input.PowerFrequence);
                if (Input.FCMotorFrequence < hz)
                {
                    volt = ((int)((Input.MotorVoltage * (double)Input.FCMotorFrequence) / hz)).ToString();
                }
            }
            if (string.IsNullOrEmpty(volt))
            {
                if (Input.MotorVoltage > 0)
                {
                    volt = Input.MotorVoltage.ToString();
                }
                else
                {
                    if (Input.MotorID == 100)
                        volt = "400";
                    else
                        volt = "460";
                }
            }
            return volt;
        }
        /// <summary>
        /// The parallel layout serves all four special modes; every other case uses the standard
        /// two-row layout.
        /// </summary>
        public virtual void GetResultMatrix_Head()
        {
            if (Input.ModePAR || Input.ModeEER || Input.ModeTORNEVAN || Input.ModeCO2)
                GetResultMatrix_Head_Parallel();
            else
                GetResultMatrix_Head_Standard();
        }
        /// <summary>
        /// Writes two header rows. Row one holds a link to the next larger type, a legend, one type
        /// cell per result column and a trailing download cell. Row two holds a link to the next
        /// smaller type, a legend and one step cell per result column. resmxrowcnt is reset to 0
        /// first.
        /// </summary>
        public virtual void GetResultMatrix_Head_Standard()
        {
            resmxrowcnt = 0;
            var rmrow = new List<ResultMatrixCell>();
            var cell = new ResultMatrixCell();

            // For ComprList [A, B, C] and current type B, the link goes to C. The last type gets
            // no link, and a type that is not found (index -1) links to the first entry.
            if (!Input.Flags_PreselCapa && Input.ComprList.Count > 0)
            {
                var i = Input.ComprList.FindIndex((typ) => { return typ == Input.ComprType; });
                if (i < (Input.ComprList.Count - 1))
                {
                    cell = new ResultMatrixCell();
                    cell.Special = "TYPVORG_GR";
                    cell.Link = Input.ComprList[i + 1];
                }
            }
            // This first cell is added even when empty, so the columns of the two rows stay
            // aligned.
            rmrow.Add(cell);

            cell = new ResultMatrixCell();
            if ((int)Input.ModulID == 5100 || (int)Input.ModulID == 5300)
            {
                cell.Text1 = DataBase.Token("FLH_Typ", Options.Lang, null);
            }
            else if ((int)Input.ModulID == 6100)
            {
                cell.Text1 = DataBase.Token("FWV_Typ", Options.Lang, null);
            }
            else
            {
                cell.Text1 = DataBase.Token("PAR_outCompr", Options.Lang, null);
            }
            cell.Style = "HDLN1_leg";
            rmrow.Add(cell);

            foreach (var op in Output.CalcResList)
            {
                cell = new ResultMatrixCell();
                cell.Style = "HDLN1";
                // With preselected capacity, each column links to its internal type. Module 6100
                // appends pass count and volume flow, for example "|2|12.5"; note that the "#"
                // format prints nothing for 0. The listed module and control-type combinations
                // also append the inverter frequency.
                if (Input.Flags_PreselCapa)
                {
                    cell.Text1 = op.ComprTypeMC;
                    cell.Special = "TYPVORG";
                    cell.Link = op.ComprTypeInt;
                    if ((int)Input.ModulID == 6100)
                    {
                        cell.Link += "|" + op.PassCnt.ToString("#") + "|" + op.VolFlow.ToString("#.###");
                    }
                    if (
                        ((int)Input.ModulID == 1100 &&
                        ((Input.PowerCtrlType == enPowCtrlType.FIExternal) || (Input.PowerCtrlType == enPowCtrlType.Stern_Dreieck)))                    ||
                        ((int)Input.ModulID == 1300 && (Input.PowerCtrlType == enPowCtrlType.FIExternal))                    ||
                        ((int)Input.ModulID == 1600 && (Input.PowerCtrlType == enPowCtrlType.FIExternal))                    ||
                        ((int)Input.ModulID == 1900 && (Input.PowerCtrlType == enPowCtrlType.FIExternal))                    ||
                        ((((int)Input.ModulID == 5100  && Input.Series == enSeries.LHX) || ((int)Input.ModulID == 1800 && (Input.Series == enSeries.FHX40 || Input.Series == enSeries.xFD))))
                      )
                    {
                        cell.Link += "|" + op.FCFrequence.ToString("#");
                    }
                }
                else if (op.CRStepNo == 1)
                {
                    cell.Text1 = op.ComprTypeMC;
                }
                rmrow.Add(cell);
            }
            // Only the first row gets this trailing download cell, so it is one cell longer than
            // the second row.
            cell = new ResultMatrixCell();
            cell.Style = "";
            cell.Special = "DOWNLD";
            rmrow.Add(cell);
            Output.ResMatrix.Mx.Add(rmrow);

            //2. Leistungsstufen Nummern
            rmrow = new List<ResultMatrixCell>();

            cell = new ResultMatrixCell();
            if (!Input.Flags_PreselCapa && Input.ComprList.Count > 0)
            {
                var i = Input.ComprList.FindIndex((typ) => { return typ == Input.ComprType; });
                // The link goes to the previous type; the first type, or one that is not found,
                // gets no link.
                if (i > 0)
                {
                    cell.Special = "TYPVORG_KL";
                    cell.Link = Input.ComprList[i - 1];
                }
            }
            rmrow.Add(cell);

            // The legend shows pass count for module 6100, compressor frequency when an inverter
            // type is set, and otherwise capacity steps, with a separate token for module 1700.
            if ((int)Input.ModulID == 6100)
            {
                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token("FWV_Pass", Options.Lang, null);
                cell.Style = "HDLN2_leg";
                rmrow.Add(cell);
            }
            else if (Input.FCType != enFCType.FC0)
            {
                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token("FLH_ComprFreq", Options.Lang, null);
                cell.Style = "HDLN2_leg";
                rmrow.Add(cell);
            }
            else
            {
                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token((int)Input.ModulID == 1700 ? "PAR_CapStepsOS" : "PAR_CapSteps", Options.Lang, null);
                cell.Style = "HDLN2_leg";
                rmrow.Add(cell);
            }
            foreach (var op in Output.CalcResList)
            {
                cell = new ResultMatrixCell();
                if ((int)Input.ModulID == 6100)
                {
                    cell.Text1 = op.PassCnt.ToString("#");
                }
                else
                {
                    cell.Text1 = op.CRStep;
                }
                cell.Style = "HDLN2";
                rmrow.Add(cell);
            }
            Output.ResMatrix.Mx.Add(rmrow);
        }
        /// <summary>
        /// Writes a row of operating-point labels, then (outside ModeCO2) rows for evaporating and
        /// condensing or ambient temperature. In ModeTORNEVAN it stops there. Otherwise it adds a
        /// type row with a download cell and, outside ModeCO2, a step row. Only columns with
        /// CircleNo 0 carry operating-point data.
        /// </summary>
        public virtual void GetResultMatrix_Head_Parallel()
        {
            resmxrowcnt = 0;
            var rmrow = new List<ResultMatrixCell>();
            var cell = new ResultMatrixCell();
            rmrow.Add(cell);

            cell = new ResultMatrixCell();
            rmrow.Add(cell);

            int i = 0;
            foreach (var op in Output.CalcResList)
            {
                cell = new ResultMatrixCell();
                // In ModeEER the label is a load percentage, so operating points 1, 2 and 3 show
                // "100%", "75%" and "50%". Other modes, except ModeCO2, label points with letters
                // from index OppointNo - 1.
                if (op.CircleNo == 0)
                {
                    if (Input.ModeEER)
                        cell.Text1 = (1.0 - (op.OppointNo - 1) * 0.25).ToString("0%");
                    else if (Input.ModeCO2)
                        cell.Text1 = "";
                    else
                        cell.Text1 = Converter.IndexToLetterString(op.OppointNo - 1);
                    // OPNCLS0 is used for an operating point with an error, or for any point in
                    // ModeTORNEVAN; otherwise OPNCLS is used. The link is the column's index in
                    // CalcResList.
                    if (op.ErrorNr < 0 || Input.ModeTORNEVAN)
                        cell.Special = "OPNCLS0";
                    else
                        cell.Special = "OPNCLS";
                    cell.Link = i.ToString();
                    cell.Style = "OPPOINT";
                }
                rmrow.Add(cell);
                i += 1;
            }
            Output.ResMatrix.Mx.Add(rmrow);

            if (!Input.ModeCO2)
            {
                rmrow = new List<ResultMatrixCell>();
                cell = new ResultMatrixCell();
                rmrow.Add(cell);

                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token("GLOB_TTo", Options.Lang, null);
                cell.Style = "STD_leg";
                rmrow.Add(cell);

                foreach (var op in Output.CalcResList)
                {
                    cell = new ResultMatrixCell();
                    if (op.CircleNo == 0)
                    {
                        if (Input.ModeCO2)
                        {
                            cell.Text1 = ResDbl(Input.Temp0, enUnits.undefined, false);
                        }
                        else
                        {
                            // OppointNo is 1-based, so it must lie between 1 and the number of
                            // selected operating points.
                            cell.Text1 = ResDbl(Input.SelPerOpPoints[op.OppointNo - 1].Temp0, enUnits.undefined, false);
                        }
                        cell.Text2 = Converter.Units(enUnits.Temp_Catalog, this.Options.UnitSystem == enUnitSystem.IP);
                    }
                    rmrow.Add(cell);
                }
                Output.ResMatrix.Mx.Add(rmrow);
            }

            if (!Input.ModeCO2)
            {
                rmrow = new List<ResultMatrixCell>();
                cell = new ResultMatrixCell();
                rmrow.Add(cell);

                cell = new ResultMatrixCell();
                // In ModeEER the second temperature row is labelled as water inlet for usage type
                // SWP and as ambient temperature otherwise.
                if (Input.ModeEER)
                {
                    if (Input.UsageType == enUsageType.SWP)
                        cell.Text1 = DataBase.Token("FWV_TWE", Options.Lang, null);
                    else
                        cell.Text1 = DataBase.Token("FLH_Tamb", Options.Lang, null);
                }
                else
                {
                    cell.Text1 = DataBase.Token("GLOB_TTc", Options.Lang, null);
                }
                cell.Style = "STD_leg";
                rmrow.Add(cell);

                foreach (var op in Output.CalcResList)
                {
                    cell = new ResultMatrixCell();
                    if (op.CircleNo == 0)
                    {
                        if (Input.ModeCO2)
                        {
                            cell.Text1 = ResDbl(Input.TempCond);
                        }
                        else
                        {
                            cell.Text1 = ResDbl(Input.SelPerOpPoints[op.OppointNo - 1].TempCA);
                        }
                        cell.Text2 = Converter.Units(enUnits.Temp_Catalog, this.Options.UnitSystem == enUnitSystem.IP);
                    }
                    rmrow.Add(cell);
                }
                Output.ResMatrix.Mx.Add(rmrow);
            }

            // In ModeTORNEVAN the header ends after the operating-point and temperature rows.
            if (Input.ModeTORNEVAN)
                return;

            rmrow = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            if (Input.ModeTORNEVAN && !Input.Flags_PreselCapa && Input.ComprList.Count > 0)
            {
                var ix = Input.ComprList.FindIndex((typ) => { return typ == Input.ComprType; });
                if (ix < (Input.ComprList.Count - 1))
                {
                    cell = new ResultMatrixCell();
                    cell.Special = "TYPVORG_GR";
                    cell.Link = Input.ComprList[ix + 1];
                }
            }
            rmrow.Add(cell);

            cell = new ResultMatrixCell();
            if ((int)Input.ModulID == 5100 || (int)Input.ModulID == 5300)
            {
                cell.Text1 = DataBase.Token("FLH_Typ", Options.Lang, null);
            }
            else if ((int)Input.ModulID == 7000)
            {
                cell.Text1 = DataBase.Token("TORNEVAN_Typ", Options.Lang, null);
            }
            else
            {
                cell.Text1 = DataBase.Token("PAR_outCompr", Options.Lang, null);
            }
            cell.Style = "HDLN1_leg";
            rmrow.Add(cell);

            foreach (var op in Output.CalcResList)
            {
                cell = new ResultMatrixCell();
                cell.Style = "HDLN1";
                // A system column shows the total, or an error label with its own style when
                // ErrorNr is negative. A circuit column shows its circuit number, for example
                // "Circle 2".
                if (op.CircleNo == 0 && !Input.ModeTORNEVAN)
                {
                    cell.Text1 = DataBase.Token("PAR_Total", Options.Lang, null);
                    if (op.ErrorNr < 0)
                    {
                        cell.Text1 = DataBase.Token("PAR_error", Options.Lang, null);
                        cell.Style = "HDLN1_err";
                    }
                }
                else
                {
                    if (op.ComprNo == 0)
                    {
                        cell.Text1 = DataBase.Token("PAR_Circle", Options.Lang, null) + " " + op.CircleNo.ToString();
                        cell.Style = "HDLN1_circ";
                    }
                    else
                    {
                        // A compressor column shows its type only on its first step, which means
                        // CapStepNo in ModeEER and CRStepNo otherwise. In ModeCO2 the text is
                        // replaced by the compressor number, for example "#3".
                        if ((!Input.ModeEER && op.CRStepNo == 1) || (Input.ModeEER && op.CapStepNo == 1))
                        {
                            cell.Text1 = op.ComprType;
                        }
                        if (Input.ModeTORNEVAN)
                        {
                            cell.Special = "TYPVORG";
                            cell.Link = op.ComprTypeInt;
                        }
                        if (Input.ModeCO2)
                            cell.Text1 = "#" + op.ComprNo.ToString("0");
                    }
                }
                rmrow.Add(cell);
            }
            cell = new ResultMatrixCell();
            cell.Style = "";
            cell.Special = "DOWNLD";
            rmrow.Add(cell);
            Output.ResMatrix.Mx.Add(rmrow);

            if (!Input.ModeCO2)
            {
                rmrow = new List<ResultMatrixCell>();
                cell = new ResultMatrixCell();
                if (Input.ModeTORNEVAN && !Input.Flags_PreselCapa && Input.ComprList.Count > 0)
                {
                    var ix = Input.ComprList.FindIndex((typ) => { return typ == Input.ComprType; });
                    if (ix > 0)
                    {
                        cell.Special = "TYPVORG_KL";
                        cell.Link = Input.ComprList[ix - 1];
                    }
                }
                rmrow.Add(cell);

                // The first matching condition in this chain picks the legend text.
                cell = new ResultMatrixCell();
                if (Input.FCType != enFCType.FC0)
                {
                    cell.Text1 = DataBase.Token("FLH_ComprFreq", Options.Lang, null);
                }
                else if (Input.ModeEER)
                {
                    cell.Text1 = DataBase.Token("PAR_perfsteps", Options.Lang, null);
                }
                else if (Input.ModeTORNEVAN && Input.Flags_PreselCapa)
                {
                    cell.Text1 = DataBase.Token("TORNEVAN_ratio", Options.Lang, null);
                }
                else if (Input.ModeTORNEVAN && !Input.Flags_PreselCapa)
                {
                    cell.Text1 = DataBase.Token((int)Input.ModulID == 1700 ? "GLOB_LeistReglOS" : "GLOB_LeistRegl", Options.Lang, null);
                }
                else if (Input.ModeCO2)
                {
                    cell.Text1 = "NK-Stufe";
                }
                else
                {
                    cell.Text1 = DataBase.Token((int)Input.ModulID == 1700 ? "PAR_CapStepsOS" : "PAR_CapSteps", Options.Lang, null);
                }
                cell.Style = "HDLN2_leg";
                rmrow.Add(cell);

                i = 0;
                // Each column shows its capacity step in ModeEER and its control step otherwise.
                // Its style marks system, circuit or compressor columns.
                foreach (var op in Output.CalcResList)
                {
                    cell = new ResultMatrixCell();
                    if (Input.ModeTORNEVAN)
                    {
                        double val = Input.Flags_PreselCapa ? op.Capacity / Input.Capacity : 1.0;
                        cell.Text1 = val.ToString("##0.0 %");
                    }
                    else if (Input.ModeCO2)
                    {
                        cell.Text1 = i == 0 ? "10°C" : "";
                    }
                    else
                        cell.Text1 = Input.ModeEER ? op.CapStep : op.CRStep;
                    cell.Style = "HDLN2";
                    if (op.CircleNo == 0)
                    {
                        cell.Style = "HDLN2_sys";
                    }
                    else if (op.ComprNo == 0)
                    {
                        cell.Style = "HDLN2_circ";
                    }
                    else if ((!Input.ModeEER && op.CRStepNo == 1) || (Input.ModeEER && op.CapStepNo == 1))
                    {
                        cell.Special = "OPNCLS";
                        if (!Input.ModeEER && !Input.GetSelPerCompr(op.ComprNo - 1, op.CircleNo).InclCR)
                        {
                            cell.Special = "OPNCLS0";
                        }
                        if (Input.ModeEER && op.OppointNo == 1)
                        {
                            cell.Special = "OPNCLS0";
                        }
                        cell.Link = i.ToString();
                    }
                    rmrow.Add(cell);
                    i += 1;
                }
                Output.ResMatrix.Mx.Add(rmrow);
            }
        }

    }
}

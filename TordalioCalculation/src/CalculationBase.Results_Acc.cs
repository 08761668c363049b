/*
 * Builds the accessory result matrix, a list of ResultMatrixCell rows appended to
 * Output.ResMatrix.Mx. The rows come from the per-compressor entries in Output.AccRes.ResList or,
 * for the options kind, from part descriptions queried from the main SQL database.
 * GetResultMatrixAcc is the entry point: it clears the matrix, writes the header rows through
 * GetResultMatrixAcc_Head, then calls GetResultMatrixAcc_Row once per token in an order chosen by
 * Input.Acc_Kind. Header and data rows share one layout: an empty first cell, a legend cell, then
 * one cell per result entry in list order. The field resmxrowcnt is reset by the header method and
 * advanced by every data row to drive the striped row styles, so the header has to run before the
 * rows.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Writes the header block. The rows added, in order, are compressor titles and
        /// recommendations, then a selection row for econ_stage3 only, then the HDLN1 heading row.
        /// After that come a compressor frequency row for EFI only and the recommended and selected
        /// operating points. Legend texts come from DataBase.Token in Options.Lang, most with ": "
        /// appended.
        /// </summary>
        public virtual void GetResultMatrixAcc_Head()
        {
            // Resets the stripe counter used by GetResultMatrixAcc_Row. It is set to 2 whatever
            // number of header rows follows, so the first data row sees 3 and gets the STD3 style.
            resmxrowcnt = 2;
            // Column 0 of every header row is an empty cell. The legend sits in column 1 and
            // result i sits in column i+2, matching the data rows below.
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);
            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("PAR_outCompr", Options.Lang)+": ";
            row.Add(cell);
            // One cell per result, in ResList order; every later row walks the same list, so
            // columns stay aligned only while the list is not changed in between.
            foreach (AccResultList r in Output.AccRes.ResList)
            {
                cell = new ResultMatrixCell();
                cell.Text1 = r.ComprTitle;
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);

            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            row.Add(cell);
            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("GLOB_Empfehlung", Options.Lang) + ": ";
            row.Add(cell);
            foreach (AccResultList r in Output.AccRes.ResList)
            {
                cell = new ResultMatrixCell();
                cell.Text1 = r.RecommText;
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);

            // Only econ_stage3 gets a separate selection row, because its heading row below shows
            // motor size instead of the selection label and type.
            if (Input.Acc_Kind == enAccKind.econ_stage3)
            {
                row = new List<ResultMatrixCell>();
                cell = new ResultMatrixCell();
                row.Add(cell);
                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token("GLOB_Auswahl", Options.Lang) + ": ";
                row.Add(cell);
                foreach (AccResultList r in Output.AccRes.ResList)
                {
                    cell = new ResultMatrixCell();
                    cell.Text1 = r.SelectText;
                    row.Add(cell);
                }
                Output.ResMatrix.Mx.Add(row);
            }

            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            row.Add(cell);
            cell = new ResultMatrixCell();
            // The heading legend and the heading cells switch together: type under the selection
            // label for most kinds, motor size under the motor size label for econ_stage3.
            if (Input.Acc_Kind != enAccKind.econ_stage3)
            {
                cell.Text1 = DataBase.Token("GLOB_Auswahl", Options.Lang);
            }
            else
            {
                cell.Text1 = DataBase.Token("Acc_CPMotorsize", Options.Lang);
            }
            cell.Style = "HDLN1_leg";
            row.Add(cell);
            foreach (AccResultList r in Output.AccRes.ResList)
            {
                cell = new ResultMatrixCell();
                cell.Style = "HDLN1";
                if (Input.Acc_Kind != enAccKind.econ_stage3) cell.Text1 = r.Type; else cell.Text1 = r.MotorSize;
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);
            // EFI results add a compressor frequency row styled HDLN2 and HDLN2_leg rather than
            // the HDLN1 heading styles.
            if (Input.Acc_Kind == enAccKind.EFI)
            {
                row = new List<ResultMatrixCell>();
                cell = new ResultMatrixCell();
                row.Add(cell);
                cell = new ResultMatrixCell();
                cell.Text1 = DataBase.Token("FLH_ComprFreq", Options.Lang) + ": ";
                cell.Style = "HDLN2_leg";
                row.Add(cell);
                foreach (AccResultList r in Output.AccRes.ResList)
                {
                    cell = new ResultMatrixCell();
                    cell.Style = "HDLN2";
                    cell.Text1 = r.EFI_CompFreq;
                    row.Add(cell);
                }
                Output.ResMatrix.Mx.Add(row);
            }
            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            row.Add(cell);
            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("ACC_RecomOpPoint", Options.Lang)+": ";
            row.Add(cell);
            foreach (AccResultList r in Output.AccRes.ResList)
            {
                cell = new ResultMatrixCell();
                // Operating point numbers are 1-based, so 1 is subtracted before conversion, and
                // the CR suffix appears only for step numbers above 1. Example: RecommOpPoint 3
                // with RecommCRStepNo 2 gives IndexToLetterString(2) followed by " (CR2)", while
                // step 1 or 0 adds no suffix.
                cell.Text1 = Converter.IndexToLetterString(r.RecommOpPoint-1) + (r.RecommCRStepNo > 1 ? " (CR" + r.RecommCRStepNo.ToString() + ")" : "");
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);
            row = new List<ResultMatrixCell>();
            cell = new ResultMatrixCell();
            row.Add(cell);
            cell = new ResultMatrixCell();
            cell.Text1 = DataBase.Token("ACC_SelOpPoint", Options.Lang) + ": ";
            row.Add(cell);
            foreach (AccResultList r in Output.AccRes.ResList)
            {
                cell = new ResultMatrixCell();
                // A selected operating point of 0 or less falls back to the recommended point. The
                // CR suffix still comes from CRStepNo, not from the recommended step.
                string z = (r.OppointNo > 0 ? Converter.IndexToLetterString(r.OppointNo-1) : Converter.IndexToLetterString(r.RecommOpPoint-1));
                cell.Text1 = z + (r.CRStepNo > 1 ? " (CR" + r.CRStepNo.ToString() + ")" : "");
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// Convenience overload that renders the token over the main result list.
        /// </summary>
        public virtual void GetResultMatrixAcc_Row(string tok)
        {
            GetResultMatrixAcc_Row(tok, Output.AccRes.ResList);
        }

        /// <summary>
        /// Adds one data row for a single token: a legend text from the token, then one cell per
        /// entry in ResList, with its content picked by the switch below. Passing another list
        /// keeps the same column layout but still advances the shared stripe counter.
        /// </summary>
        public virtual void GetResultMatrixAcc_Row(string tok, List<AccResultList> ResList)
        {
            List<ResultMatrixCell> row = new List<ResultMatrixCell>();
            // Incremented before styling, so after the header's reset to 2 the rows get counts 3,
            // 4, 5, 6 and so on. Counts divisible by 3 (the 1st, 4th and 7th data row) use the
            // STD3 styles and the others use STD.
            resmxrowcnt++;
            ResultMatrixCell cell = new ResultMatrixCell();
            row.Add(cell);
            string tl = DataBase.Token(tok, Options.Lang);
            string tl2 = "";
            // The current legend gets a voltage appended. A positive Input.MotorVoltage is used as
            // given; otherwise MotorID 100 yields "400" and any other ID yields "460". Example:
            // MotorVoltage 0 with MotorID 100 produces the legend followed by " (400", the U unit
            // text and ")".
            if (tok == "GLOB_Strom")
            {
                if (Input.MotorVoltage > 0) tl2 = Input.MotorVoltage.ToString();
                else if (Input.MotorID == 100) tl2 = "400";
                else tl2 = "460";
                tl2 = " (" + tl2 + Units(enUnits.U) + ")";
            }
            cell = new ResultMatrixCell();
            cell.Text1 = tl + tl2;
            if (resmxrowcnt%3==0) cell.Style = "STD3_leg"; else cell.Style = "STD_leg";
            // Acc_OilSep2 starts the secondary separator block, so its legend and cells use
            // heading styles in place of the stripe styles.
            if (tok == "Acc_OilSep2") cell.Style = "HDLN1_leg";
            row.Add(cell);
            foreach (AccResultList r in ResList)
            {
                cell = new ResultMatrixCell();
                if (resmxrowcnt % 3 == 0) cell.Style = "STD3"; else cell.Style = "STD";
                // A token missing from this switch still adds a cell per result, carrying only the
                // stripe style.
                switch (tok)
                {
                    case "Acc_Volume":
                        // Numeric cases pass the value with its unit. The final argument is true
                        // when the value is zero or below.
                        cell.SetTexts("",r.Volume,enUnits.mm3,Options, r.Volume <= 0);
                        break;
                    case "Acc_Charge":
                        cell.SetTexts("", r.Charge, enUnits.kg, Options, r.Charge <= 0);
                        break;
                    case "Acc_Util":
                        cell.SetTexts("",r.Util,enUnits.bar,Options, r.Util <= 0);
                        break;
                    case "Acc_State":
                        string s = " -- ";
                        // Only economizer_high shows a state, as the token formed by appending the
                        // Delivery value to "Acc_LRSet"; the other kinds show " -- ".
                        if (Input.Acc_Kind == enAccKind.economizer_high) s = DataBase.Token("Acc_LRSet" + r.Delivery.ToString(), Options.Lang);
                        cell.SetTexts(s, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_Rlower":
                        // The string cases from here on hand a formatted text to SetTexts with a
                        // zero value, the default unit and a false flag.
                        cell.SetTexts(r.RailLower, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_Rupper":
                        cell.SetTexts(r.RailUpper, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_Pupper":
                        cell.SetTexts(r.PlateUpper, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_CPMotorpower":
                        cell.SetTexts(r.MotorPerf, 0, default(enUnits), Options, false);
                        break;
                    case "td_coupling":
                        cell.SetTexts(r.Coupling, 0, default(enUnits), Options, false);
                        break;
                    case "td_couphous":
                        cell.SetTexts(r.CpHouse, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_CPShaftdiam":
                        cell.SetTexts(r.ShaftDiameter, 0, default(enUnits), Options, false);
                        break;
                    case "td_Flansch":
                        cell.SetTexts(r.FlangeDiameter, 0, default(enUnits), Options, false);
                        break;
                    case "td_enclclass":
                        cell.SetTexts(r.ProtectClass, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_EfficClass":
                        cell.SetTexts(r.EfficClass, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_ShaftLength":
                        cell.SetTexts(r.ShaftLength, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_HubLength":
                        cell.SetTexts(r.HubLength, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_Count":
                        // Counts are formatted with no decimals.
                        cell.SetTexts(r.AccCount.ToString("0"), 0, default(enUnits), Options, false);
                        break;
                    case "Acc_CountSec":
                        cell.SetTexts(r.AccCountSec.ToString("0"), 0, default(enUnits), Options, false);
                        break;
                    case "Acc_HDMassMax":
                        cell.SetTexts(r.PrimaryMassFlow, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_HDMassPrct":
                        cell.SetTexts(r.PrimaryMassUsage, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_OVolMax":
                        cell.SetTexts(r.OilVolume, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_OVolPrct":
                        cell.SetTexts(r.OilVolUsage, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_OilSep2":
                        // An empty TypeSecund shows "--". The HDLN1 style overrides the stripe
                        // style set above, matching the heading legend.
                        cell.Text1 = (r.TypeSecund != "" ? r.TypeSecund : "--");
                        cell.Style = "HDLN1";
                        break;
                    case "Acc_HDMassMax2":
                        cell.SetTexts(r.SecundMassFlow, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_HDMassPrct2":
                        // Here the final flag depends on whether a secondary type exists rather
                        // than on the value itself.
                        cell.SetTexts(r.SecundMassUsage, 0, default(enUnits), Options, r.TypeSecund=="");
                        break;
                    case "Acc_OCCap":
                        cell.SetTexts(r.OCCapa, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_OCCapPrct":
                        cell.SetTexts(r.OCUsage, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_NPass":
                        cell.SetTexts(r.OCPass, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_TWA":
                        cell.SetTexts(r.OCTWO, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_Vol":
                        cell.SetTexts(r.OCVI, 0, default(enUnits), Options, false);
                        break;
                    // Acc_DP and FWV_DP_Oil show the same OCDP value; only the legend token
                    // differs.
                    case "Acc_DP":
                        cell.SetTexts(r.OCDP, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_DP_Oil":
                        cell.SetTexts(r.OCDP, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_QC":
                        cell.SetTexts(r.WV_QC, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_Qwmax":
                        cell.SetTexts(r.WV_Qwmax, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_Volmin":
                        cell.SetTexts(r.WV_Volmin, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_Volmax":
                        cell.SetTexts(r.WV_Volmax, 0, default(enUnits), Options, false);
                        break;
                    case "FWV_WI":
                        cell.SetTexts(r.WV_WI, 0, default(enUnits), Options, false);
                        break;
                    case "GLOB_LAufn":
                        cell.SetTexts(r.EFI_P, 0, default(enUnits), Options, false);
                        break;
                    case "GLOB_Strom":
                        cell.SetTexts(r.EFI_I, 0, default(enUnits), Options, false);
                        break;
                    case "Acc_EFI_IMax":
                        cell.SetTexts(r.EFI_IMax, 0, default(enUnits), Options, false);
                        break;
                    // Both token pairs render alike, as the value followed by its FCF value in
                    // parentheses; GetResultMatrixAcc picks the pair by Input.Method.
                    case "Acc_EFI_HMin":
                    case "FLH_LAufnMin":
                        cell.SetTexts(r.EFI_QMin + " (" + r.EFI_FCFMin + ")", 0, default(enUnits), Options, false);
                        break;
                    case "Acc_EFI_HMax":
                    case "FLH_LAufnMax":
                        cell.SetTexts(r.EFI_QMax + " (" + r.EFI_FCFMax + ")", 0, default(enUnits), Options, false);
                        break;
                    case "Acc_EFI_FCFMinMax":
                        // Shows the range as min..max, so an FCFMin of "30" and an FCFMax of "60"
                        // give "30..60".
                        cell.SetTexts(r.EFI_FCFMin + ".." + r.EFI_FCFMax, 0, default(enUnits), Options, false);
                        break;
                }
                row.Add(cell);
            }
            Output.ResMatrix.Mx.Add(row);
        }

        /// <summary>
        /// Renders the chosen option parts as a four-column table (quantity, selection, extended
        /// delivery, features), without the empty leading column used by the accessory rows.
        /// Quantities come from GetAccOptionsList for Input.ComprType, and descriptions come from
        /// iq_partdescr sorted by its sort column.
        /// </summary>
        public virtual void GetResultMatrixAcc_Options()
        {
            // Maps part number to quantity. A part number seen again keeps the first quantity
            // found.
            Dictionary<int, int> optlist = new Dictionary<int, int>();
            AccOptionsResultList optlst = GetAccOptionsList( Input.ComprType);
            // An empty option list leaves optlist empty, so the query below is skipped.
            if (optlst.Data.Count > 0)
            {
                foreach (AccOptionsResultList.datarow d in optlst.Data)
                {
                    int amount = 0;
                    // Checkbox rows (type "cb") count only when their value is 1 or 2, and then
                    // take the stored amount. Dropdown rows (type "dd") use the value itself as
                    // quantity. Rows with a part number of 0 or less never count. Example: a cb
                    // row with value 2 and amount 3 gives 3, and a dd row with value 4 gives 4.
                    if (d.partno > 0 && d.type == "cb" && d.amount > 0) if (d.value == 1 || d.value == 2) amount = d.amount;
                    if (d.partno > 0 && d.type == "dd" && d.value > 0) amount = d.value;
                    if (amount > 0 && !optlist.ContainsKey(d.partno)) optlist.Add(d.partno, amount);
                }
            }
            // With no qualifying parts, no query is made and nothing is added to the matrix.
            if (optlist.Count > 0)
            {
                String pnums = "";
                foreach (KeyValuePair<int, int> pair in optlist)
                {
                    // Builds a comma-separated part list; keys 12 and 40 give "12,40".
                    pnums = (pnums != "" ? pnums + "," : "") + pair.Key.ToString();
                }
                String sql = " SELECT * FROM iq_partdescr WHERE partno IN (" + pnums + ") ORDER BY sort ";
                SqlDBResult datresult = new SqlDataBase().SqlQuery(enSqlDB.Main, sql);
                // If the query fails, nothing is added, not even the header row.
                if (datresult.Success)
                {
                    List<ResultMatrixCell> row = new List<ResultMatrixCell>();

                    ResultMatrixCell cell = new ResultMatrixCell();
                    cell.Text1 = DataBase.Token("iq_tbl_pcs", Options.Lang);
                    cell.Style = "HDLN1_leg";
                    row.Add(cell);
                    cell = new ResultMatrixCell();
                    cell.Text1 = DataBase.Token("iq_tbl_sel", Options.Lang);
                    cell.Style = "HDLN1_leg";
                    row.Add(cell);
                    cell = new ResultMatrixCell();
                    cell.Text1 = DataBase.Token("iq_tbl_del", Options.Lang);
                    cell.Style = "HDLN1_leg";
                    row.Add(cell);
                    cell = new ResultMatrixCell();
                    cell.Text1 = DataBase.Token("iq_tbl_feat", Options.Lang);
                    cell.Style = "HDLN1_leg";
                    row.Add(cell);
                    Output.ResMatrix.Mx.Add(row);

                    // A part can have several description rows. The quantity is printed only on
                    // the first of consecutive rows with the same part number, so lpartno holds
                    // the previous row's part number. Every returned partno is a key of optlist
                    // because the query filters on those keys.
                    int lpartno = 0;
                    foreach (Dictionary<string, SqlDBResult.value> dat in datresult.Data)
                    {
                        int partno = dat["partno"].i;
                        // Each text column holds a token that is translated to Options.Lang; a
                        // null or empty column gives an empty cell.
                        string sel = (!string.IsNullOrEmpty(dat["selection"].s) ? DataBase.Token(dat["selection"].s, Options.Lang) : "");
                        string del = (!string.IsNullOrEmpty(dat["extenddelivery"].s) ? DataBase.Token(dat["extenddelivery"].s, Options.Lang) : "");
                        string feat = (!string.IsNullOrEmpty(dat["features"].s) ? DataBase.Token(dat["features"].s, Options.Lang) : "");

                        row = new List<ResultMatrixCell>();

                        cell = new ResultMatrixCell();
                        // Rows of one part that are not adjacent in the sort order each show the
                        // quantity again.
                        cell.Text1 = (partno != lpartno ? optlist[partno].ToString() : "");
                        cell.Style = "STD3";
                        row.Add(cell);
                        cell = new ResultMatrixCell();
                        cell.Text1 = sel;
                        cell.Style = "STD3";
                        row.Add(cell);
                        cell = new ResultMatrixCell();
                        cell.Text1 = del;
                        cell.Style = "STD3";
                        row.Add(cell);
                        cell = new ResultMatrixCell();
                        cell.Text1 = feat;
                        cell.Style = "STD3";
                        row.Add(cell);

                        Output.ResMatrix.Mx.Add(row);

                        lpartno = partno;
                    }
                }
            }
        }

        /// <summary>
        /// Entry point: rebuilds Output.ResMatrix.Mx from scratch. The accessory table is built
        /// only when there is no error and at least one result. The options table depends only on
        /// the error code and the options kind.
        /// </summary>
        public virtual void GetResultMatrixAcc()
        {
            // Clearing first means that an error leaves an empty matrix rather than the rows of an
            // earlier call.
            Output.ResMatrix.Mx.Clear();
            if (Output.AccRes.Error == 0 && Output.AccRes.ResList.Count > 0)
            {
                GetResultMatrixAcc_Head();
                // Each kind appends its own fixed token sequence after the header. The kinds are
                // compared one by one, so only the block matching Input.Acc_Kind adds rows.
                if (Input.Acc_Kind == enAccKind.economizer_high || Input.Acc_Kind == enAccKind.economizer_medium)
                {
                    GetResultMatrixAcc_Row("Acc_Volume");
                    GetResultMatrixAcc_Row("Acc_Charge");
                    GetResultMatrixAcc_Row("Acc_Util");
                    GetResultMatrixAcc_Row("Acc_State");
                    GetResultMatrixAcc_Row("Acc_Rlower");
                    GetResultMatrixAcc_Row("Acc_Rupper");
                    GetResultMatrixAcc_Row("Acc_Pupper");
                }
                if (Input.Acc_Kind == enAccKind.econ_stage3)
                {
                    GetResultMatrixAcc_Row("Acc_CPMotorpower");
                    GetResultMatrixAcc_Row("td_enclclass");
                    GetResultMatrixAcc_Row("Acc_EfficClass");
                    GetResultMatrixAcc_Row("td_Flansch");
                    GetResultMatrixAcc_Row("Acc_ShaftLength");
                    GetResultMatrixAcc_Row("Acc_CPShaftdiam");
                    GetResultMatrixAcc_Row("td_coupling");
                    GetResultMatrixAcc_Row("Acc_HubLength");
                    GetResultMatrixAcc_Row("td_couphous");
                }
                if (Input.Acc_Kind == enAccKind.oil_seperator)
                {
                    GetResultMatrixAcc_Row("Acc_Count");
                    GetResultMatrixAcc_Row("Acc_HDMassMax");
                    GetResultMatrixAcc_Row("Acc_HDMassPrct");
                    GetResultMatrixAcc_Row("Acc_OVolMax");
                    GetResultMatrixAcc_Row("Acc_OVolPrct");

                    // For R744, the secondary separator block appears only when at least one
                    // result has a non-blank TypeSecund. All results then get those rows, and
                    // those without one show "--".
                    if (Input.Refrigerant == enRef.R744)
                    {
                        bool secund = false;
                        foreach (AccResultList s in Output.AccRes.ResList)
                        {
                            if (!string.IsNullOrEmpty(s.TypeSecund.Trim())) secund = true;
                        }
                        if (secund)
                        {
                            GetResultMatrixAcc_Row("Acc_OilSep2");
                            GetResultMatrixAcc_Row("Acc_CountSec");
                            GetResultMatrixAcc_Row("Acc_HDMassMax2");
                            GetResultMatrixAcc_Row("Acc_HDMassPrct2");
                        }
                    }
                }
                if (Input.Acc_Kind == enAccKind.oil_cooler)
                {
                    GetResultMatrixAcc_Row("Acc_Count");
                    GetResultMatrixAcc_Row("Acc_OCCap");
                    GetResultMatrixAcc_Row("Acc_OCCapPrct");
                    GetResultMatrixAcc_Row("Acc_OVolMax");
                    GetResultMatrixAcc_Row("Acc_OVolPrct");
                }
                if (Input.Acc_Kind == enAccKind.water_cooled)
                {
                    GetResultMatrixAcc_Row("Acc_Count");
                    GetResultMatrixAcc_Row("Acc_NPass");
                    GetResultMatrixAcc_Row("Acc_OCCap");
                    GetResultMatrixAcc_Row("Acc_OCCapPrct");
                    GetResultMatrixAcc_Row("Acc_OVolMax");
                    GetResultMatrixAcc_Row("Acc_OVolPrct");
                    GetResultMatrixAcc_Row("FWV_TWA");
                    GetResultMatrixAcc_Row("FWV_Vol");
                    GetResultMatrixAcc_Row("FWV_DP_Oil");
                }
                if (Input.Acc_Kind == enAccKind.water_cooled_hcs)
                {
                    GetResultMatrixAcc_Row("Acc_NPass");
                    GetResultMatrixAcc_Row("FWV_QC");
                    GetResultMatrixAcc_Row("FWV_Qwmax");
                    GetResultMatrixAcc_Row("FWV_TWA");
                    GetResultMatrixAcc_Row("FWV_Vol");
                    GetResultMatrixAcc_Row("FWV_Volmin");
                    GetResultMatrixAcc_Row("FWV_Volmax");
                    GetResultMatrixAcc_Row("FWV_WI");
                    GetResultMatrixAcc_Row("Acc_DP");
                }
                if (Input.Acc_Kind == enAccKind.EFI)
                {
                    GetResultMatrixAcc_Row("GLOB_LAufn");
                    GetResultMatrixAcc_Row("GLOB_Strom");
                    GetResultMatrixAcc_Row("Acc_EFI_IMax");
                    // The cond_temp method uses the Acc_EFI_H tokens, and any other method uses
                    // the FLH_LAufn tokens, which render the same data under different legends.
                    if (Input.Method == enMethod.cond_temp)
                    {
                        GetResultMatrixAcc_Row("Acc_EFI_HMin");
                        GetResultMatrixAcc_Row("Acc_EFI_HMax");
                    }
                    else
                    {
                        GetResultMatrixAcc_Row("FLH_LAufnMin");
                        GetResultMatrixAcc_Row("FLH_LAufnMax");
                    }
                    GetResultMatrixAcc_Row("Acc_EFI_FCFMinMax");
                    GetResultMatrixAcc_Row("td_enclclass");
                }
            }
            // This check does not depend on ResList, so the options table can be built even when
            // there are no accessory results.
            if (Output.AccRes.Error == 0 && Input.Acc_Kind == enAccKind.options)
            {
                GetResultMatrixAcc_Options();
            }
        }
    }
}

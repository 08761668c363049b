/*
 * Sizes an oil separator for the whole compressor set from the per-operating-point results of the
 * calculation. Calculate saves the accessory type in the shared input, clears state via the base
 * class, runs CalculateOpPoints when enabled and output exists, combines results and restores the
 * type. CalculateOpPoints uses GetCalcResPoints to choose groups of result rows and
 * CalculateOA_DLL to size on them, storing one combined result on the first compressor entry.
 * Selection state, meaning the enabled flag, operating point, design and chosen types, lives in
 * Calculation.Input rather than in this object.
 */
using System;
using System.Collections.Generic;

namespace Tordalio.Accessories
{
    public class OilSeparator : AccessoryBase
    {
        /// <summary>
        /// Acts only on an actual change: the input is written, the result recalculated and
        /// OnEnabled raised, so assigning the current value does nothing.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return Calculation.Input.OilSeparatorEnabled;
            }
            set
            {
                if (Calculation.Input.OilSeparatorEnabled != value)
                {
                    Calculation.Input.OilSeparatorEnabled = value;
                    Calculate();
                    FireOnEnabledEvent();
                }
            }
        }

        public override enAccOpPoints SelectedOpPoint
        {
            get
            {
                return Calculation.Input.OilSeparatorSelectedOpPoint;
            }
            set
            {
                Calculation.Input.OilSeparatorSelectedOpPoint = value;
            }
        }

        public override string GetSelectedAccessoryType(int index)
        {
            return Calculation.Input.GetOilSeparatorSelectedType(index);
        }

        public override void SetSelectedAccessoryType(int index, string type)
        {
            Calculation.Input.SetOilSeparatorSelectedType(index, type);
        }

        public override enAccKind Type
        {
            get { return enAccKind.Oilseparator; }
        }

        /// <summary>
        /// Stored in the shared input; GetAccessoryTypeList reads it to decide which product series
        /// to offer.
        /// </summary>
        public enAccOSDesign Design
        {
            get
            {
                return Calculation.Input.OilSeparatorDesign;
            }
            set
            {
                Calculation.Input.OilSeparatorDesign = value;
            }
        }

        /// <summary>
        /// R744 offers three designs and any other refrigerant only OAV; each option is marked
        /// selected when it equals the current Design.
        /// </summary>
        public virtual List<AccessoryOption<enAccOSDesign>> GetDesigns()
        {
            List<AccessoryOption<enAccOSDesign>> l = new List<AccessoryOption<enAccOSDesign>>();
            if (Calculation.Input.Refrigerant == enRef.R744)
            {
                l.Add(new AccessoryOption<enAccOSDesign>(Calculation.User.GetToken("Acc_OAA"), enAccOSDesign.OAA, this.Design == enAccOSDesign.OAA));
                l.Add(new AccessoryOption<enAccOSDesign>(Calculation.User.GetToken("Acc_OAH"), enAccOSDesign.OAH, this.Design == enAccOSDesign.OAH));
                l.Add(new AccessoryOption<enAccOSDesign>(Calculation.User.GetToken("Acc_OAV"), enAccOSDesign.OAV, this.Design == enAccOSDesign.OAV));
            }
            else
            {
                l.Add(new AccessoryOption<enAccOSDesign>(Calculation.User.GetToken("Acc_OAV"), enAccOSDesign.OAV, this.Design == enAccOSDesign.OAV));
            }

            return l;
        }

        /// <summary>
        /// base.Init already calls the overridden Reset, so operating point and design are set
        /// there as well. The repeated assignments here follow Enabled = true, which recalculates
        /// and raises OnEnabled when the flag was false.
        /// </summary>
        public override void Init(CalculationBase calc)
        {
            base.Init(calc);
            this.Enabled = true;
            this.SelectedOpPoint = enAccOpPoints.Auto;
            if (Calculation.Input.Refrigerant == enRef.R744)
            {
                this.Design = enAccOSDesign.OAA;
            }
            else
            {
                this.Design = enAccOSDesign.OAV;
            }
        }

        /// <summary>
        /// Restores operating point Auto and the refrigerant's default design, OAA for R744 and OAV
        /// otherwise, but leaves the enabled flag as it is.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.SelectedOpPoint = enAccOpPoints.Auto;
            if (Calculation.Input.Refrigerant == enRef.R744)
            {
                this.Design = enAccOSDesign.OAA;
            }
            else
            {
                this.Design = enAccOSDesign.OAV;
            }

        }

        public override string AccessoryType
        {
            get { return Calculation.User.GetToken("Acc_OS"); }
        }

        public override void Calculate()
        {
            // Acc_Type is saved because CalculateOA_DLL overwrites it with the chosen type; the
            // finally block restores it even when an exception escapes.
            string sl = Calculation.Input.Acc_Type;
            try
            {
                base.Calculate();
                if (Enabled == true)
                {
                    try
                    {
                        // Without calculation output nothing is sized and no error is set, but
                        // CombineResult still runs on the cleared state.
                        if (Calculation.Output != null)
                        {
                            CalculateOpPoints();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the operating-point work become an error on every
                        // compressor, with the exception message as detail.
                        SetErrorAndHints(-9990, ex.Message, 0, 0);
                    }
                }
                else
                {
                    SetErrorAndHints(-9001, "", 0, 0);
                }
                CombineResult();
            }
            finally
            {
                Calculation.Input.Acc_Type = sl;
            }
        }

        /// <summary>
        /// Runs in stages. It finds the rows with the largest total mass flow, then those with the
        /// largest total oil volume flow, and picks the more demanding operating point. It sizes
        /// there as the recommendation, then resizes for a user-chosen operating point or type if
        /// there is one. A failure in either of the first two sizings stops the method after
        /// setting the error.
        /// </summary>
        private void CalculateOpPoints()
        {
            List<int> points = new List<int>();
            int oppointmax = 0;
            int oppoint_sel = 0;
            bool oppoint_selected = false;
            AccResultList result;
            int opno;
            double valmax;

            // calculate standard
            GetCalcResPoints(-1, out points, out opno, out valmax);
            // A negative error from the mass-flow sizing ends the calculation here.
            CalculateOA_DLL(points, null, out result);
            if (result.Error < 0)
            {
                SetErrorAndHints(result.Error, result.ErrTxt, 0, 0);
                return;
            }
            int opno2;
            double valmax2;
            AccResultList result_max;
            GetCalcResPoints(-2, out points, out opno2, out valmax2);
            // When both maxima fall on the same operating point, the second sizing is skipped.
            if (opno != opno2)
            {
                Compressors[0].ClearResult();
                CalculateOA_DLL(points, null, out result_max);
                if (result_max.Error < 0)
                {
                    SetErrorAndHints(result_max.Error, result_max.ErrTxt, 0, 0);
                    return;
                }
                // With the same type for both, the oil-maximum point wins only if its OVU exceeds
                // the PMFU of the mass-flow sizing.
                if (result_max.Type == result.Type)
                {
                    if (result_max.OVU > result.PMFU)
                    {
                        oppointmax = result_max.OppointNo;
                    }
                    else
                    {
                        oppointmax = result.OppointNo;
                    }
                }
                else
                {
                    // Different types are compared by the number formed from all digits in each
                    // type name. For example, "X14" gives 14 and "X25" gives 25, so the
                    // oil-maximum point wins. A name without digits parses as 0, and ties keep the
                    // mass-flow point.
                    int resmax = 0;
                    string OAMstr = "";
                    foreach (char s in result_max.Type.ToCharArray())
                    {
                        if (Char.IsNumber(s))
                        {
                            OAMstr += s.ToString();
                        }
                    }
                    int.TryParse(OAMstr, out resmax);
                    int res = 0;
                    OAMstr = "";
                    foreach (char s in result.Type.ToCharArray())
                    {
                        if (Char.IsNumber(s))
                        {
                            OAMstr += s.ToString();
                        }
                    }
                    int.TryParse(OAMstr, out res);
                    if (resmax > res)
                    {
                        oppointmax = result_max.OppointNo;
                    }
                    else
                    {
                        oppointmax = result.OppointNo;
                    }

                }
            }
            else
            {
                oppointmax = opno;
            }

            // This sizing runs on a cleared result list, so it becomes the recommended result, and
            // its type seeds sel_type.
            Compressors[0].ClearResult();
            GetCalcResPoints(oppointmax, out points, out opno, out valmax);
            CalculateOA_DLL(points, null, out result);
            string sel_type = "";
            if (Compressors[0].Result.Count > 0)
            {
                sel_type = Compressors[0].Result[0].Type;
            }
            // A user-chosen operating point reruns the sizing on its rows. Because the recommended
            // result already exists, that object is reused, so its recommendation fields still
            // describe the automatic choice.
            if (this.SelectedOpPoint != enAccOpPoints.Auto)
            {
                oppoint_selected = true;
                oppoint_sel = (int)SelectedOpPoint;
                GetCalcResPoints(oppoint_sel, out points, out opno, out valmax);
                CalculateOA_DLL(points, null, out result);
                sel_type = "";
                if (Compressors[0].Result.Count > 0)
                {
                    sel_type = Compressors[0].Result[0].Type;
                }
            }
            else
            {
                oppoint_sel = oppointmax;
            }

            // SelectedAccessory indexes AccessoryTypes, where 0 is the Auto entry; a nonzero
            // in-range index forces that product name and records its label as the select text.
            if (Compressors[0].SelectedAccessory != 0 && Compressors[0].SelectedAccessory < Compressors[0].AccessoryTypes.Count)
            {
                oppoint_selected = true;
                sel_type = Compressors[0].AccessoryTypes[Compressors[0].SelectedAccessory].Key;
                if (Compressors[0].Result.Count > 0)
                {
                    Compressors[0].Result[0].SelectText = Compressors[0].AccessoryTypes[Compressors[0].SelectedAccessory].Value;
                }
            }
            // A final sizing with the forced type runs only when the user chose something and a
            // type name is known; otherwise the automatic result stands.
            bool stored = !string.IsNullOrEmpty(sel_type);
            if (oppoint_selected && stored)
            {
                GetCalcResPoints(oppoint_sel, out points, out opno, out valmax);
                CalculateOA_DLL(points, sel_type, out result);
            }
        }

        /// <summary>
        /// With selop -1 or -2, result rows are grouped by consecutive OppointNo, and the group
        /// with the largest summed mass flow (-1) or oil volume flow (-2) is returned with its
        /// number and sum. Rows of one operating point must be contiguous for their sum to be
        /// complete. Any other selop returns the rows of that operating point, with opno and valmax
        /// left at 0. Only rows with nonzero circle and compressor number and CR step 1 count.
        /// </summary>
        public void GetCalcResPoints(int selop, out List<int> points, out int opno, out double valmax)
        {
            points = new List<int>();
            opno = 0;
            valmax = 0;
            int opno_old = 1;
            double valsum = 0;
            List<int> points_sum = new List<int>();
            if (selop < 0)
            {
                int res_index = -1;
                foreach (var res in Calculation.Output.CalcResList)
                {
                    res_index++;
                    if (res.CircleNo != 0 && res.ComprNo != 0 && res.CRStepNo == 1)
                    {
                        // Take rows of point 1 with mass flows 100 and 200 and one row of point 2
                        // with 400. Point 1 totals 300 and is kept when the number changes, then
                        // the closing check replaces it with point 2 at 400.
                        if (res.OppointNo != opno_old)
                        {
                            if (valsum > valmax)
                            {
                                valmax = valsum;
                                opno = opno_old;
                                points = points_sum;
                            }
                            points_sum = new List<int>();
                            valsum = 0;
                        }
                        if (selop == -1)
                        {
                            valsum += res.MassFlow;
                        }
                        if (selop == -2)
                        {
                            valsum += res.OilVolFlow;
                        }
                        points_sum.Add(res_index);
                        opno_old = res.OppointNo;
                    }
                }
                // The last group has no following change of OppointNo, so it is compared here.
                // Strict > keeps the earlier group on ties, and all-zero sums leave opno 0 and
                // points empty.
                if (valsum > valmax)
                {
                    valmax = valsum;
                    opno = opno_old;
                    points = points_sum;
                }
            }
            else
            {
                int res_index = -1;
                foreach (var res in Calculation.Output.CalcResList)
                {
                    res_index++;
                    if (res.OppointNo == selop && res.CircleNo != 0 && res.ComprNo != 0 && res.CRStepNo == 1)
                    {
                        points.Add(res_index);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Acc_Type to seltype, where null or empty lets the component choose. Nothing is
        /// computed unless there is exactly one result row per compressor entry; otherwise reslist
        /// stays a fresh object.
        /// </summary>
        public void CalculateOA_DLL(List<int> points, string seltype, out AccResultList reslist)
        {
            reslist = new AccResultList();
            this.Calculation.Input.Acc_Type = seltype;
            if (points.Count == Compressors.Count)
            {
                int err = -997000;
                int oppointindex = 0;
                if (points.Count > 0)
                {
                    // The component takes a zero-based operating point index, derived from the
                    // first row's OppointNo.
                    oppointindex = this.Calculation.Output.CalcResList[points[0]].OppointNo - 1;
                }
                SACC_OSDesign dll = new SACC_OSDesign(Calculation.Input, Calculation.Options, oppointindex);
                try
                {
                    int comprindex = -1;
                    foreach (var point in points)
                    {
                        comprindex++;
                        // Compressors beyond the component's input array are skipped without
                        // error.
                        if (comprindex < dll.Input.i_TTyp.Length)
                        {
                            dll.Input.i_TTyp[comprindex].i_Typ = Compressors[comprindex].CompressorType;
                            dll.Input.i_TTyp[comprindex].i_NTyp = 1;
                            dll.Input.i_TTyp[comprindex].i_MF = this.Calculation.Output.CalcResList[point].MassFlow;
                            dll.Input.i_TTyp[comprindex].i_OV = this.Calculation.Output.CalcResList[point].OilVolFlow;
                            // The cooled hot gas temperature from the row is preferred. Failing
                            // that, the value from GetCooledHotGasTemp is used, and if that is not
                            // positive, the uncooled hot gas temperature.
                            if (Calculation.Output.CalcResList[point].HGTempCooled > 0)
                            {
                                dll.Input.i_TTyp[comprindex].i_TH = this.Calculation.Output.CalcResList[point].HGTempCooled;
                            }
                            else
                            {
                                double temp = Calculation.GetCooledHotGasTemp(Calculation.Output.CalcResList[point]);
                                dll.Input.i_TTyp[comprindex].i_TH = temp > 0 ? temp : Calculation.Output.CalcResList[point].TempHotGas;
                            }
                        }
                    }
                    string stype2 = "";
                    // For R744 with a forced type, the secondary type of the existing result is
                    // passed along.
                    if (!string.IsNullOrEmpty(seltype) && Calculation.Input.Refrigerant == enRef.R744 && Compressors[0].Result.Count > 0)
                    {
                        stype2 = Compressors[0].Result[0].TypeSecund;
                    }
                    dll.SetAccType(seltype, stype2);
                    err = dll.Invoke(false);
                }
                catch (Exception)
                {
                    // Any exception while filling the input or invoking becomes this fixed error
                    // code, still reported through SetErrorAndHints below.
                    err = -996997;
                }
                // Codes and texts go to the first compressor only; a nonnegative code continues
                // with filling results.
                if (SetErrorAndHints(err, dll.ErrorText, dll.Hint1, dll.Hint2, this.Compressors[0]))
                {
                    bool recomm = true;
                    // An existing result is reused as the same object and re-added after being
                    // filled, so its recommendation fields from the first sizing survive. Only a
                    // run on an empty list marks the new result as recommended.
                    if (Compressors[0].Result.Count > 0)
                    {
                        reslist = Compressors[0].Result[0];
                        reslist.IsRecomm = false;
                        Compressors[0].Result.Clear();
                        recomm = false;
                    }
                    reslist.AccCount = dll.Output.o_NTyp;
                    reslist.Type = dll.Output.o_PTyp;
                    reslist.TypeSecund = dll.Output.o_STyp;
                    reslist.AccCountSec = dll.Output.o_NSTyp;
                    reslist.PMF = dll.Output.o_MF;
                    // Mass flows are shown rounded to whole numbers, and usages and oil volume
                    // with two decimals, each followed by the unit from Converter.Units for the
                    // unit system in the options.
                    reslist.PrimaryMassFlow = string.Format("{0:0} {1}", dll.Output.o_MF, Converter.Units(enUnits.kgph, Calculation.Options.IpUnits));
                    reslist.PMFU = dll.Output.o_MFD;
                    reslist.PrimaryMassUsage = string.Format("{0:0.00} {1}", dll.Output.o_MFD, Converter.Units(enUnits.Percent, Calculation.Options.IpUnits));
                    reslist.OV = dll.Output.o_OV;
                    reslist.OilVolume = string.Format("{0:0.00} {1}", dll.Output.o_OV, Converter.Units(enUnits.dm3, Calculation.Options.IpUnits));
                    reslist.OVU = dll.Output.o_OVD;
                    reslist.OilVolUsage = string.Format("{0:0.00} {1}", dll.Output.o_OVD, Converter.Units(enUnits.Percent, Calculation.Options.IpUnits));
                    reslist.SMF = dll.Output.o_SMF;
                    reslist.SecundMassFlow = string.Format("{0:0} {1}", dll.Output.o_SMF, Converter.Units(enUnits.kgph, Calculation.Options.IpUnits));
                    reslist.SMF = dll.Output.o_SMFD;
                    reslist.SecundMassUsage = string.Format("{0:0.00} {1}", dll.Output.o_SMFD, Converter.Units(enUnits.Percent, Calculation.Options.IpUnits));
                    reslist.Error = err;
                    // One combined result covers all compressors, so the compressor number is
                    // fixed at 1, and the operating point and CR step come from the first row.
                    reslist.OppointNo = Calculation.Output.CalcResList[points[0]].OppointNo;
                    reslist.ComprNo = 1;
                    reslist.ComprTitle = "(" + Calculation.User.GetToken("PAR_all") + ")";
                    reslist.CRStepNo = Calculation.Output.CalcResList[points[0]].CRStepNo;
                    if (recomm)
                    {
                        reslist.IsRecomm = true;
                        Compressors[0].RecommText = reslist.Type;
                        reslist.RecommText = reslist.Type;
                        reslist.RecommOpPoint = reslist.OppointNo;
                        reslist.RecommComprNo = reslist.ComprNo;
                        reslist.RecommCRStepNo = reslist.CRStepNo;
                    }
                    Compressors[0].Result.Add(reslist);
                }
                else
                {
                    // On failure the result carries the code and the component's text so
                    // CalculateOpPoints can report it and stop.
                    reslist.Error = err;
                    reslist.ErrTxt = dll.ErrorText;
                }
            }
        }

        /// <summary>
        /// Extends the base Auto entry with product names from the product database, with the
        /// series depending on refrigerant and design. R744 with design OAA builds no query and
        /// returns only the base list.
        /// </summary>
        public override List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
        {
            List<KeyValuePair<string, string>> ret = base.GetAccessoryTypeList(compr);

            string qry = "";
            if (Calculation.Input.Refrigerant == enRef.R744)
            {
                if (Design == enAccOSDesign.OAH)
                {
                    qry = " SELECT  * FROM product "
                        + " WHERE     modul LIKE 'ACC' "
                        + " AND       series LIKE 'OAHC-A'  "
                        + " AND       software LIKE '1' "
                        + " ORDER BY  comprid ";
                }
                if (Design == enAccOSDesign.OAV)
                {
                    qry = " SELECT  * FROM product "
                        + " WHERE     modul LIKE 'ACC' "
                        + " AND       series LIKE 'OA-A'  "
                        + " AND       software LIKE '1' "
                        + " ORDER BY  comprid ";
                }
            }
            else
            {
                qry = " SELECT  * FROM product "
                    + " WHERE     modul LIKE 'ACC' "
                    + " AND       series LIKE 'OA'  "
                    + " AND       software LIKE '1' "
                    + " ORDER BY  comprid ";
            }

            if (!string.IsNullOrEmpty(qry))
            {
                SqlDataBase _db = new SqlDataBase();
                SqlDBResult res = _db.SqlQuery(enSqlDB.Product, qry);
                // A failed query leaves the list with only the base entries.
                if (res.Success == true)
                {
                    foreach (var row in res.Data)
                    {
                        // Column name0 serves as both key and label, so the key later passed to
                        // the component as the forced type is the product name itself.
                        string val = row["name0"].s;
                        ret.Add(new KeyValuePair<string, string>(val, val));
                    }
                }
            }

            return ret;
        }
    }
}

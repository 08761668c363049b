/*
 * Manages user projects, country, units and language settings, and builds output file names for a
 * calculation, with overridable Tornevan hooks that return empty defaults. The project list and
 * delete methods query the PROJECTS database with the user's MyTordalioAzID, doubling single
 * quotes before inserting it into the SQL text. SetInputDataObject makes sure the UI logic exists,
 * stores the input, refreshes the UI logic and then registers input events. CreatePdfFilename
 * fills placeholders in a template from Input, the operating point matrix and Output, and then
 * strips characters that are not allowed in file names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tordalio
{
    public partial class CalculationBase
    {
        /// <summary>
        /// Event data for lot sheet handling, carrying the sheet data, a path, a multi-sheet flag
        /// and a Cancel flag.
        /// </summary>
        public class LotEventArgs : EventArgs
        {
            public string Path { get; set; }
            public LotSheetData Data { get; set; }
            public bool MultiSheet { get; set; }
            public bool Cancel { get; set; }
            public LotEventArgs(LotSheetData data, string path, bool multi)
            {
                this.Path = path;
                this.Data = data;
                this.MultiSheet = multi;
                // Cancel starts as false, so an event is only cancelled if something sets it
                // afterwards.
                this.Cancel = false;
            }
        }

        private Dictionary<string, string> MiniToolTable { get; } = new Dictionary<string, string>();


        /// <summary>
        /// Data stays empty if the user has no MyTordalioAzID or the query fails, and ErrorCode is
        /// still 0 in both cases, so an empty list cannot be told apart from a failed lookup.
        /// </summary>
        public virtual GetListOfMyProjectsResult GetListOfMyProjects_WEB()
        {
            GetListOfMyProjectsResult res = new GetListOfMyProjectsResult();
            res.ErrorCode = 0;
            res.ErrorText = "";
            res.WarningAutoChange = false;

            if (!string.IsNullOrEmpty(this.User.MyTordalioAzID))
            {
                String qry =
               " SELECT   [ProjectID],[MyTordalioAzID],[Title],[IsDeleted],[ChangeDate] " +
               " FROM     [UserProjects] " +
               " WHERE    [MyTordalioAzID] LIKE '" + this.User.MyTordalioAzID.Replace("'", "''") + "' " +
               " AND      [IsDeleted] = 0 " +
               " ORDER BY [ProjectID] ";
                SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.PROJECTS, qry);
                if (r.Success)
                {
                    // Rows arrive sorted by ProjectID, so the list keeps that order, with
                    // soft-deleted projects (IsDeleted not 0) left out.
                    foreach (var subdata in r.Data)
                    {
                        GetListOfMyProjectsResult.datastruct data = new GetListOfMyProjectsResult.datastruct();
                        data.text = subdata["Title"].s;
                        data.chgdate = subdata["ChangeDate"].dt;
                        data.value = subdata["ProjectID"].i;
                        res.Data.Add(data);
                    }
                }
            }

            // NewItemIndex is always 0 here, whatever the number of rows.
            res.NewItemIndex = 0;
            
            return res;
        }

        public string DoProjectDelete_WEB(int projid)
        {            
            // With no user id or a project id of 0 or less, nothing is queried and the method
            // returns an empty string, the same as on success.
            if (!string.IsNullOrEmpty(this.User.MyTordalioAzID) && projid > 0)
            {
                // One FROM/WHERE fragment is shared by the ownership SELECT and the DELETE, so
                // both statements match exactly the same rows.
                string usersProject =
                " FROM     [UserProjects] " +
                " WHERE    [MyTordalioAzID] LIKE '" + this.User.MyTordalioAzID.Replace("'", "''") + "' " +
                " AND      [ProjectID] = '" + projid.ToString() + "' ";

                // Ownership is checked before the DELETE because the matching rows are gone
                // afterwards.
                SqlDBResult chk = new SqlDataBase().SqlQuery(enSqlDB.PROJECTS, " SELECT   [ProjectID] " + usersProject);
                bool owned = chk.Success && chk.Data.Count > 0;

                if (new SqlDataBase().SqlQuery(enSqlDB.PROJECTS, " DELETE             " + usersProject).Success)
                {
                    if (owned)
                    {
                        // The file name is the project id padded to nine digits, so project 42
                        // maps to 000000042.tordalio in ProjFileDirectory, and the file is only
                        // deleted when a matching row existed for this user.
                        System.IO.File.Delete(GlobalOptions.ProjFileDirectory + projid.ToString("000000000") + ".tordalio");
                    }
                }
                else
                {
                    // An error text is returned only when the DELETE statement itself fails.
                    return "Error with deleting project #" + projid.ToString();
                }
            }

            return "";
        }

        public void SetInputDataObject(CalculationInput input)
        {
            //========= ASSUMPTION: This is the first call after the object is created ====
            if (uiLogic == null)
            {
                // The UI logic is created only once, on the first call, and later calls reuse it.
                uiLogic = GetUILogic(); /* uiLogic must have been created in GetUILogic() */
            }

            // this.Input
            this.input = input;
            // The refresh happens after the new input is stored and before the input events are
            // registered.
            this.uiLogic.UpdateAll(false);

            // set all the events
            RegisterInputEvents();
        }

        /// <summary>
        /// Returns true only when the normalized country code differs from the current one, and
        /// only then are the code and the unit system updated.
        /// </summary>
        public bool SetCountryAndUnits(string cntr)
        {
            bool changed = false;

            if (!string.IsNullOrEmpty(cntr) && cntr.Length == 2)
            {
                // A two-letter code is upper-cased, and any other value, including null or empty,
                // falls back to DE.
                cntr = cntr.ToUpper();
            }
            else
            {
                cntr = "DE";
            }

            // changed?
            if (cntr.Length == 2 && this.Options.CountryCode != cntr)
            {
                this.Options.CountryCode = cntr;
                changed = true;

                // SI is the default, so a failed query or an unknown country leaves the unit
                // system at SI.
                bool isSI = true;
                String qry = " SELECT [DEF_UNIT],[CCODE] " +
                    " FROM   [bitzerdata].[dbo].[countries] " +
                    " WHERE  [CCODE] LIKE '" + cntr.Replace("'", "''") + "' ";
                SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.BITZERDATA, qry);
                if (r.Success)
                {
                    foreach (var subdata in r.Data)
                    {
                        // Only the first returned row is used: a DEF_UNIT of IP switches to IP
                        // units, and its CCODE replaces the code, so the stored spelling wins over
                        // the requested one (for example us becomes US, and a row with DEF_UNIT IP
                        // gives IP units).
                        if (!string.IsNullOrEmpty(subdata["DEF_UNIT"].s) && subdata["DEF_UNIT"].s == "IP")
                        {
                            isSI = false;
                        }

                        this.Options.CountryCode = subdata["CCODE"].s;
                        break;
                    }
                }

                this.Options.UnitSystem = isSI ? enUnitSystem.SI : enUnitSystem.IP;
            }

            return changed;
        }

        /// <summary>
        /// Set language
        /// </summary>
        /// <param name="lang">language string: EN,DE, and so on</param>
        public bool SetLanguage(string lang)
        {
            bool changed = false;

            if (!string.IsNullOrEmpty(lang) && lang.Length == 2)
            {
                // A two-letter code is converted to the language value and back to a string, so
                // the later compare uses the form Converter produces, and anything else falls back
                // to EN.
                lang = Converter.LangStr(Converter.Lang(lang.ToUpper()), false);
            }
            else
            {
                lang = "EN";
            }

            // changed?
            if (lang.Length == 2 && this.Options.Lang != Converter.Lang(lang))
            {
                this.Options.Lang = Converter.Lang(lang);
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// The base class reports the IQ module and icon as hidden.
        /// </summary>
        public virtual bool ShowIQModul()
        {
            return false;
        }

        public virtual bool ShowIQIcon()
        {
            return false;
        }

        /// <summary>
        /// Builds a file name from the lot sheet template or the PDF template, falling back to
        /// TordalioSelectionSoftware when the template is empty.
        /// </summary>
        public string CreatePdfFilename(bool lotSheets = false)
        {
            string template = lotSheets ? this.GetLotSheetFileNameTemplate() : this.GetPdfFilenameTemplate();
            if (String.IsNullOrEmpty(template))
            {
                template = "TordalioSelectionSoftware";
            }
            else
            {
                // When capacity preselection is on, the whole template is replaced by the fixed
                // name, and the placeholders after this one are then not found in it.
                if (template.Contains("[VERDICHTERNAME]"))
                {
                    if (this.Input.Flags_PreselCapa == false)
                    {
                        template = template.Replace("[VERDICHTERNAME]", this.Input.ComprType);
                    }
                    else
                    {
                        template = "TordalioSelectionSoftware";
                    }
                }

                if (template.Contains("[KÄLTEMITTEL]"))
                {
                    string ref_str = this.Input.Refrigerant.ToString();
                    template = template.Replace("[KÄLTEMITTEL]", ref_str);
                }

                if (template.Contains("[T0]"))
                {
                    double t0 = this.Input.Temp0;
                    // The #.# format drops a trailing zero and prints nothing for 0, so -10.0
                    // becomes -10, 12.34 becomes 12.3, and 0 gives an empty string, using the
                    // current culture's decimal separator.
                    string t0_str = t0.ToString("#.#");
                    template = template.Replace("[T0]", t0_str);
                }

                if (template.Contains("[T0P1]"))
                {
                    string t0p1_str = "";
                    // The first row of the operating point matrix gives value2 for [T0P1] and
                    // value3 for [TCP1], and the placeholder becomes empty when the matrix returns
                    // a non-zero ErrorCode.
                    GetOpPointsMatrixResult opr = this.GetOpPointsMatrix(false);
                    if (opr.ErrorCode == 0)
                    {
                        GetOpPointsMatrixResult.oplistdata row1 = opr.Data[0];
                        t0p1_str = row1.value2.ToString("#.#");
                    }
                    template = template.Replace("[T0P1]", t0p1_str);
                }

                if (template.Contains("[TC]"))
                {
                    double tc = this.Input.TempCond;
                    string tc_str = tc.ToString("#.#");
                    template = template.Replace("[TC]", tc_str);
                }

                if (template.Contains("[TCP1]"))
                {
                    string tc_str = "";
                    GetOpPointsMatrixResult opr = this.GetOpPointsMatrix(false);
                    if (opr.ErrorCode == 0)
                    {
                        GetOpPointsMatrixResult.oplistdata row1 = opr.Data[0];
                        tc_str = row1.value3.ToString("#.#");
                    }
                    template = template.Replace("[TCP1]", tc_str);
                }

                if (template.Contains("[HOCHDRUCK]"))
                {
                    // The condensing pressure edit text is used as is, and it is empty when the
                    // edit reports an error.
                    EditResult high_back = this.GetCondPressEdit(false);
                    string hochdruck_str = "";
                    if (high_back.ErrorCode == 0)
                    {
                        hochdruck_str = high_back.Text;
                    }
                    template = template.Replace("[HOCHDRUCK]", hochdruck_str);
                }

                // [TQ0] and [Q0] both give the Capacity of the first result with ComprNo 0, and
                // stay empty when Output or its result list is null.
                if (template.Contains("[TQ0]"))
                {
                    string q_str = "";
                    if (this.Output != null && this.Output.CalcResList != null)
                    {
                        foreach (OpPointResult oppres in this.Output.CalcResList)
                        {
                            if (oppres.ComprNo == 0)
                            {
                                q_str = oppres.Capacity.ToString("#.#");
                                break;
                            }
                        }
                    }

                    template = template.Replace("[TQ0]", q_str);
                }

                if (template.Contains("[Q0]"))
                {
                    string q_str = "";
                    if (this.Output != null && this.Output.CalcResList != null)
                    {
                        foreach (OpPointResult res in this.Output.CalcResList)
                        {
                            if (res.ComprNo == 0)
                            {
                                q_str = res.Capacity.ToString("#.#");
                                break;
                            }
                        }
                    }

                    template = template.Replace("[Q0]", q_str);
                }

                // [Q0MT] and [Q0LT] take the evaporator capacity (CapacityEvap, not Capacity) of
                // the first ComprNo 0 result in the matching CO2 step.
                if (template.Contains("[Q0MT]"))
                {
                    string q_str = "";
                    if (this.Output != null && this.Output.CalcResList != null)
                    {
                        foreach (OpPointResult res in this.Output.CalcResList)
                        {
                            if (res.Co2Step == enCO2Step.MT && res.ComprNo == 0)
                            {
                                q_str = res.CapacityEvap.ToString("#.#");
                                break;
                            }
                        }
                    }

                    template = template.Replace("[Q0MT]", q_str);
                }

                if (template.Contains("[Q0LT]"))
                {
                    string q_str = "";
                    if (this.Output != null && this.Output.CalcResList != null)
                    {
                        foreach (OpPointResult res in this.Output.CalcResList)
                        {
                            if (res.Co2Step == enCO2Step.LT && res.ComprNo == 0)
                            {
                                q_str = res.CapacityEvap.ToString("#.#");
                                break;
                            }
                        }
                    }

                    template = template.Replace("[Q0LT]", q_str);
                }

                if (template.Contains("[T0LT]"))
                {
                    // Index 0 of Temp0Array is used for the LT temperature and index 1 for the MT
                    // temperature.
                    string t0_str = this.Input.Temp0Array[0].ToString("#.#");
                    template = template.Replace("[T0LT]", t0_str);
                }

                if (template.Contains("[T0MT]"))
                {
                    string t0_str = this.Input.Temp0Array[1].ToString("#.#");
                    template = template.Replace("[T0MT]", t0_str);
                }

                if (template.Contains("[T_GC_OUT]"))
                {
                    double t = this.Input.TempGasCooler;
                    string t_str = t.ToString("#.#");
                    template = template.Replace("[T_GC_OUT]", t_str);
                }

                // TORNEVAN
                if (template.Contains("[VERFLNAME]"))
                {
                    // Same rule as [VERDICHTERNAME]: with preselection on, the whole name becomes
                    // the fixed default.
                    if (this.Input.Flags_PreselCapa == false)
                    {
                        template = template.Replace("[VERFLNAME]", this.Input.ComprType);
                    }
                    else
                    {
                        template = "TordalioSelectionSoftware";
                    }
                }
                if (template.Contains("[UMGEBUNGSTEMP]"))
                {
                    double t = this.Input.TempAmbient;
                    string t_str = t.ToString("#.#");
                    template = template.Replace("[UMGEBUNGSTEMP]", t_str);
                }
                if (template.Contains("[T_WATER_IN]"))
                {
                    double t = this.Input.WaterInTemp;
                    string t_str = t.ToString("#.#");
                    template = template.Replace("[T_WATER_IN]", t_str);
                }
            }

            // forbidden chars: / \ : > < ? * " |
            return template.Replace('/', '-').Replace('\\', '-').Replace(':', ' ').Replace('>', ' ').Replace('<', ' ').Replace('?', ' ').Replace('*', ' ').Replace('"', ' ').Replace('|', ' ');
        }

        /// <summary>
        /// The base templates are empty, so CreatePdfFilename uses its fixed default name unless a
        /// subclass supplies a template.
        /// </summary>
        protected virtual string GetPdfFilenameTemplate()
        {
            return "";
        }

        protected virtual string GetLotSheetFileNameTemplate()
        {
            return "";
        }

        /// <summary>
        /// The reset argument is ignored here, and the flag is read from and written to
        /// Input.Flags_PreselCapa directly.
        /// </summary>
        internal virtual bool GetTornevanPreselCapa(bool reset)
        {
            return this.Input.Flags_PreselCapa;
        }

        internal virtual void SetTornevanPreselCapa(bool preselCapa)
        {
            this.Input.Flags_PreselCapa = preselCapa;
        }

        /// <summary>
        /// The base Tornevan getters return new empty results, ignore their arguments and are
        /// virtual, so a subclass can supply real lists and edit values.
        /// </summary>
        internal virtual GetGenericListResult<enTornevanApplication> GetTornevanApplications(bool reset)
        {
            return new GetGenericListResult<enTornevanApplication>();
        }

        internal virtual GetGenericListResult<int> GetTornevanCompressorCount(bool reset)
        {
            return new GetGenericListResult<int>();
        }

        internal virtual GetComprListResult GetTornevanCompressorList(bool reset)
        {
            return new GetComprListResult();
        }
        internal virtual GetGenericListResult<enTornevanVsdMode> GetTornevanVsdModeList(bool reset)
        {
            return new GetGenericListResult<enTornevanVsdMode>();
        }

        internal virtual GetGenericListResult<enTornevanMotorSetting> GetTornevanMotorSettings(bool reset, int compr)
        {
            return new GetGenericListResult<enTornevanMotorSetting>();
        }

        internal virtual GetGenericListResult<double> GetTornevanMotorList(bool reset, int compr)
        {
            return new GetGenericListResult<double>();
        }

        internal virtual EditResult GetTornevanCompressorFrequency(bool reset, int compr)
        {
            return new EditResult();
        }

        internal virtual GetGenericListResult<int> GetTornevanOpPointCount(bool reset, bool tc)
        {
            return new GetGenericListResult<int>();
        }

        internal virtual EditResult GetTornevanOpPoint(bool reset, int opPointIndex, bool tc)
        {
            return new EditResult();
        }

        internal virtual GetGenericListResult<string> GetTornevanOilSeparator(bool reset)
        {
            return new GetGenericListResult<string>();
        }

        internal virtual GetGenericListResult<string> GetTornevanOilCooler(bool reset)
        {
            return new GetGenericListResult<string>();
        }

        internal virtual GetGenericListResult<enCoolant> GetTornevanOilCoolerCoolant(bool reset)
        {
            return new GetGenericListResult<enCoolant>();
        }
        internal virtual GetGenericListResult<enSubcMethod> GetTornevanSubcoolingMethod(bool reset)
        {
            return new GetGenericListResult<enSubcMethod>();
        }

        internal virtual GetGenericListResult<enLiqTempMode> TornevanGetLiqTempSubcModeList(bool reset)
        {
            return new GetGenericListResult<enLiqTempMode>();
        }

        internal virtual EditResult GetTornevanCoolantInletTemp(bool reset)
        {
            return new EditResult();
        }

        internal virtual GetGenericListResult<enTornevanOilCoolerFlag> TornevanGetOilCoolerCoolantFlag(bool reset)
        {
            return new GetGenericListResult<enTornevanOilCoolerFlag>();
        }

        internal virtual EditResult TornevanGetOilCoolerCoolantFlagValue(bool reset)
        {
            return new EditResult();
        }

        /// <summary>
        /// The base Tornevan type is an empty string.
        /// </summary>
        public virtual string GetTornevanType()
        {
            return "";
        }
    }
}

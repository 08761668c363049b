/*
 * Builds the state of the calculation's edit fields, checkboxes and sliders, the module info and
 * help texts, product images and drawings, and loads per-compressor data from the compressor
 * database. Most Get...Edit and Get...Check methods read the current Input, fill a result object
 * with range, value, text and enabled state, and several write the chosen value straight back into
 * Input so later steps see it. GetComprData is the hub: it caches one ComprDataResult per internal
 * type name in ComprData.Set, stamped with the settings it was built under, and the slider, image
 * and drawing methods read through it. In accessory mode, the module and product-list methods
 * first copy LastViewedAccResult into Input.Acc_Kind.
 */
using Tordalio.Accessories;
using System;
using System.Collections.Generic;
using System.IO;

namespace Tordalio
{
    public partial class CalculationBase
    {
        #region "Check/Edit"

        /// <summary>
        /// Range is fixed at 0..300. With a cooling method other than DefaultCooling the field is
        /// editable and shows either a unit-system default (reset) or the stored
        /// Input.TempMaxDischrg. With DefaultCooling it is locked and shows Auto. Both branches
        /// write the final value back into Input.TempMaxDischrg.
        /// </summary>
        public virtual EditResult GetMaxDischargeGasTempEdit(bool reset = true)
        {
            EditResult e = new EditResult();
            e.Min = 0;
            e.Max = 300;

            if (this.Input.CoolingMethod != enAdditionalCooling.DefaultCooling)
            {
                // acti_tm, whether active or not, show calculated results
                e.Enabled = true;

                // reset is passed by ref, so this call can change which of the two branches below
                // runs, based on the stored temperature and the range set above.
                GetEdit_CheckMinMax(e, ref reset, Input.TempMaxDischrg);

                if (reset)
                    GetEdit_Fill(e, GetMaxDischargeGasTempEdit_DefSI(), GetMaxDischargeGasTempEdit_DefIP());
                else
                    e.Value = Input.TempMaxDischrg;

                e.Text = Dbl2Str(e.Value, -1);
                e.Unit = Units(enUnits.SH);
            }
            else
            {
                // Locked case: the text reads Auto with no unit, but Value still gets the SI or IP
                // default so that the write-back below stores that default.
                e.Text = "Auto";
                e.Enabled = false;
                e.Unit = "";
                if (this.Options.UnitSystem == enUnitSystem.SI)
                    e.Value = GetMaxDischargeGasTempEdit_DefSI();
                else
                    e.Value = GetMaxDischargeGasTempEdit_DefIP();
            }

            // Runs on both branches, so building this edit also overwrites the stored temperature
            // with the shown value, or with the default when reset or DefaultCooling applies.
            Input.TempMaxDischrg = e.Value;
            return e;
        }

        /// <summary>
        /// Always visible and enabled; checked exactly when Input.OpMode is VI. Nothing is written
        /// back to Input.
        /// </summary>
        public virtual CheckResult GetEconomizerCheck(bool reset = true)
        {
            CheckResult ch = new CheckResult();


            ch.Visible = true;
            ch.Enabled = true;
            ch.Value = (this.Input.OpMode == enOpMode.VI);

            return ch;
        }

        /// <summary>
        /// finned only,no impact
        /// </summary>
        /// <param name="reset"></param>
        /// <returns></returns>
        public virtual CheckResult GetExpandedLimitsCheck(bool reset = true)
        {
            // Returns a hidden, disabled, unchecked box whatever the input.
            CheckResult ch = new CheckResult();


            ch.Visible = false;
            ch.Enabled = false;
            ch.Value = false;
            return ch;
        }

        /// <summary>
        /// Visible only when ModePAR is false, enabled only when visible and Flags_PreselCapa is
        /// false, and shows the stored InclOldTypes only when both hold; in every other case the
        /// value is false.
        /// </summary>
        public virtual CheckResult GetInclOldCheck(bool reset = true)
        {
            CheckResult ch = new CheckResult();

            ch.Visible = false;
            ch.Enabled = false;
            ch.Value = false;

            ch.Visible = (this.Input.ModePAR == false);

            if (ch.Visible == true)
            {
                ch.Enabled = (this.Input.Flags_PreselCapa == false);
            }

            if ((ch.Visible == true) && (ch.Enabled == true))
            {
                ch.Value = Input.InclOldTypes;
            }

            // Because the value is stored back, a hidden or disabled box clears
            // Input.InclOldTypes, and it stays false when the box later becomes active again.
            Input.InclOldTypes = ch.Value;   // immediately update

            return ch;
        }

        // only for SCREW
        // default preselect state is true
        public virtual CheckResult GetLiquidSubCoolerCheck(bool reset = true)
        {
            // reset forces the box to checked; otherwise the stored Flags_Subcooler is shown.
            // Either way the value is written back to Input.Flags_Subcooler.
            CheckResult ch = new CheckResult();

            ch.Visible = true;
            ch.Enabled = true;
            if (reset)
                ch.Value = true;
            else
                ch.Value = Input.Flags_Subcooler;

            Input.Flags_Subcooler = ch.Value;
            return ch;
        }

        /// <summary>
        /// Returns an enabled edit; every other field keeps the defaults of a new EditResult.
        /// </summary>
        public virtual EditResult GetPowerControlVaripack()
        {
            EditResult e = new EditResult();
            e.Enabled = true;
            return e;
        }

        /// <summary>
        /// The unit is percent for the VM3 and V3 series and Hz for the rest. With capacity
        /// preselection or the PERFECT_SUPERHEAT method the slider is locked at fixed values and
        /// shows Auto. Otherwise the range comes from the compressor's fcmin and fcmax columns and
        /// the stored FCMotorFrequence is clamped into it.
        /// </summary>
        public virtual EditResult GetFreqSlider()
        {
            EditResult e = new EditResult();

            e.Unit = (Input.Series == enSeries.VM3 || Input.Series == enSeries.V3) ? "%" : " Hz";

            // In this locked branch the unit set above is cleared again, so Auto shows without Hz
            // or %.
            if (Input.Flags_PreselCapa || Input.CalcMethod == enCalcMethod.PERFECT_SUPERHEAT)
            {
                e.Enabled = false;
                e.Min = 25;
                // InheritedModule, not Input.ModulID, selects the fixed values: Screw_Modular and
                // Screw_ECOJET get max 87 and value 70; all others get 100 and 100 for VM3 or V3,
                // and 87 and 80 otherwise. Min is 25 in both cases.
                switch (InheritedModule)
                {
                    case enModulID.Screw_Modular:
                    case enModulID.Screw_ECOJET:

                        e.Max = 87;
                        e.Value = 70;  // fixed at PR2LONE
                        break;
                    default:
                        e.Max = (Input.Series == enSeries.VM3 || Input.Series == enSeries.V3) ? 100 : 87;
                        e.Value = (Input.Series == enSeries.VM3 || Input.Series == enSeries.V3) ? 100 : 80;
                        break;
                }
                e.Text = "Auto";
                e.Unit = "";
            }
            else
            {
                // With no compressor type selected, a fixed fallback type name is looked up so
                // that the range can still be filled from compressor data.
                string cpr = (!string.IsNullOrEmpty(Input.ComprType)) ? Input.ComprType : "4FC-5.F1";
                ComprDataResult compr = GetComprData(cpr);
                e.Enabled = true;
                e.Min = compr.FCMin;
                e.Max = compr.FCMax;

                // A stored frequency of 0 is treated as not set and replaced by a default: 70 for
                // VI_open with CRStepless control, 100 for VM3 or V3, 80 for everything else.
                if (Input.FCMotorFrequence == 0)
                {
                    if (Input.ModulID == enModulID.VI_open && Input.PowerCtrlType == enPowCtrlType.CRStepless)
                    {
                        e.Value = 70;
                    }
                    else if (Input.Series == enSeries.VM3 || Input.Series == enSeries.V3)
                        e.Value = 100;
                    else
                        e.Value = 80;
                }
                else
                {
                    // A set frequency is clamped into FCMin..FCMax; e.g. with FCMin 30 and FCMax
                    // 70, a stored 80 becomes 70 and a stored 20 becomes 30.
                    if (Input.FCMotorFrequence < e.Min) e.Value = e.Min;
                    else if (Input.FCMotorFrequence > e.Max) e.Value = e.Max;
                    else e.Value = Input.FCMotorFrequence;
                }

                // 2023-05-30 e.Value vs compr.data
                if (e.Value < e.Min)
                {
                    // This second clamp covers the defaults from the unset branch, which are not
                    // checked against the compressor range there; e.g. a default of 80 with FCMax
                    // 70 ends as 70.
                    e.Value = e.Min;
                }
                else if (e.Value > e.Max)
                {
                    e.Value = e.Max;
                }

                // The custom format "#" prints the value rounded to a whole number and prints
                // nothing for zero, so 72.6 shows as 73 and 0 shows as an empty string.
                e.Text = e.Value.ToString("#");

            }
            return e;
        }

        /// <summary>
        /// Enabled only when power control is CRStepless, capacity preselection is off, a
        /// compressor type is set, and that compressor has more than one capacity step or a
        /// stepless minimum below 100. When enabled, the range is CRSteplessMin..100 and the value
        /// is the magnitude of CapReg clamped into that range. Otherwise the slider gets a fixed
        /// 10..100 range at 100 and shows Auto.
        /// </summary>
        public virtual EditResult GetCRSteplessSlider()
        {
            EditResult e = new EditResult();
            ComprDataResult cpr = null;

            if (Input.PowerCtrlType != enPowCtrlType.CRStepless || Input.Flags_PreselCapa)
            {
                e.Enabled = false;
            }
            else
            {
                // Starts disabled and only the compressor data can enable it; an empty ComprType
                // leaves cpr null, so the Auto branch below runs.
                e.Enabled = false;
                if (!string.IsNullOrEmpty(Input.ComprType))
                {
                    cpr = GetComprData(Input.ComprType);
                    if (cpr.CRCount > 1 || cpr.CRSteplessMin < 100)
                        e.Enabled = true;
                }
            }

            // Enabled is set true only after cpr has been loaded, so the else branch always has
            // compressor data to read.
            if (!e.Enabled || cpr == null)
            {
                e.Min = 10;
                e.Max = 100;
                e.Value = 100;
                e.Text = "Auto";
                e.Unit = "";
            }
            else
            {
                // CRStepless only affects the calculation, not the manual CR selection, so the max is not taken from cpr
                e.Min = cpr.CRSteplessMin;
                e.Max = 100;
                // Math.Abs drops the sign of CapReg; e.g. with CRSteplessMin 25, CapReg -10 gives
                // 25, CapReg 60 gives 60 and CapReg 120 gives 100.
                if (Math.Abs(Input.CapReg) < cpr.CRSteplessMin)
                {
                    // #416 (comment)
                    // preselect CR in case of using stepless limit if manual preselected CR is less than min allowed
                    // stepless min CR intended to use as limit for calculation
                    e.Value = cpr.CRSteplessMin;
                }
                else if (Math.Abs(Input.CapReg) > 100)
                {
                    e.Value = 100;
                }
                else
                {
                    e.Value = Math.Abs(Input.CapReg);
                }
                e.Text = e.Value.ToString("#");
                e.Unit = "%";
            }

            return e;
        }

        #endregion "Check/Edit"

        #region "Output Controls"

        /// <summary>
        /// Decides which module's info to show. In accessory mode the accessory kind maps to an
        /// accessory module ID; otherwise Input.ModulID is used. The title and info text are
        /// reloaded only when the module or language differ from what ModulData already holds.
        /// </summary>
        public virtual void GetModulData()
        {
            // VI_open remains when accessory mode is on and Acc_Kind matches none of the mappings
            // below.
            enModulID moduleid = enModulID.VI_open;

            //  parallel hhk
            if (Input.ModeACC == true)
            {
                // The last viewed accessory result takes precedence over Input.Acc_Kind, so the
                // chosen module follows what was last viewed.
                if (LastViewedAccResult != enAccKind.UNSET && LastViewedAccResult != Input.Acc_Kind)
                {
                    // not this Input change, it's Tab_Router_Acc_Value 20230525
                    Input.Acc_Kind = LastViewedAccResult;
                }

                // These are independent ifs rather than an else-if chain; each accessory kind
                // appears in exactly one of them, so their order does not change the result.
                if (Input.Acc_Kind == enAccKind.AC_LIQ_REC || Input.Acc_Kind == enAccKind.AC_CF) moduleid = enModulID.ACC_FS;
                if (Input.Acc_Kind == enAccKind.AC_CPL) moduleid = enModulID.ACC_CP;
                if (Input.Acc_Kind == enAccKind.AC_SUC_LINE) moduleid = enModulID.ACC_FS;
                if (Input.Acc_Kind == enAccKind.AC_OIL_COOLER_H2O || Input.Acc_Kind == enAccKind.AC_OIL_COOLER_AIR) moduleid = enModulID.ACC_OC;
                if (Input.Acc_Kind == enAccKind.AC_OIL_SEPARATOR) moduleid = enModulID.ACC_OA;
                if (Input.Acc_Kind == enAccKind.AC_EXTRFI) moduleid = enModulID.ACC_FI;
                if (Input.Acc_Kind == enAccKind.AC_GEN_OPTIONS) moduleid = enModulID.ACC_IQ;
            }
            else
                moduleid = Input.ModulID;

            // Title and info text are rebuilt only on a change of module or language; ModulData is
            // stamped with both before the reload.
            if (moduleid != ModulData.ModulID || Options.Lang != ModulData.Lang)
            {
                ModulData.ModulID = moduleid;
                ModulData.Lang = Options.Lang;

                ModulData.ModulInfoTitle = DataBase.Token("modtitle_" + moduleid.ToString(), Options.Lang, null);
                // Fills ModulData.ModulInfoText and TrainingInfoText for the module chosen above.
                GetModulInfoText(moduleid);
            }
        }

        /// <summary>
        /// Looks for a local training HTML file in the training folder under the images directory.
        /// The names are tried in order: module with country and language, module with country and
        /// EN, module with language, module with EN, then module with DE. The first file that
        /// exists becomes a file URL stored in ModulData.TrainingInfoURL. When none exists, or an
        /// exception occurs, n/a is stored and an empty string is returned.
        /// </summary>
        public virtual string GetModulTrainingHTMLPath()
        {
            string trainingUrl = "";
            try
            {
                string countryCode = Options.CountryCode.ToString();
                string lang = Options.Lang.ToString();
                string moduleid = Input.ModulID.ToString();           
                string htmlFile = $"training_{moduleid}_{countryCode}_{lang}.html";
                string fullHtmlPath = $@"{GlobalOptions.PathToImagesDirectory}training\";

                if (!File.Exists(fullHtmlPath + htmlFile))
                {
                    // E.g. with module M, country C and language L, the names tried are
                    // training_M_C_L.html, training_M_C_EN.html, training_M_L.html,
                    // training_M_EN.html and training_M_DE.html.
                    htmlFile = $"training_{moduleid}_{countryCode}_EN.html";
                    if (!File.Exists(fullHtmlPath + htmlFile))
                    {
                        htmlFile = $"training_{moduleid}_{lang}.html";
                        if (!File.Exists(fullHtmlPath + htmlFile))
                        {
                            htmlFile = $"training_{moduleid}_EN.html";
                            if (!File.Exists(fullHtmlPath + htmlFile))
                            {
                                htmlFile = $"training_{moduleid}_DE.html";
                                if (!File.Exists(fullHtmlPath + htmlFile))
                                {
                                    htmlFile = "";
                                }
                            }
                        }
                    }
                }
                if (htmlFile != "")
                {
                    // 2023-05-12
                    fullHtmlPath = fullHtmlPath.Replace('\\', '/');
                    trainingUrl = "file://" + fullHtmlPath + htmlFile;
                }
            }
            catch { }


            // n/a is the stored marker for "no training file"; callers of this method receive an
            // empty string instead.
            ModulData.TrainingInfoURL = (trainingUrl == "")? "n/a":trainingUrl;

            return (ModulData.TrainingInfoURL == "n/a") ? "" : ModulData.TrainingInfoURL;
        }

        /// <summary>
        /// Returns product names, each used as both key and value, for the current view. In
        /// accessory mode, unless ignoreAcc is set, it takes them from the coupling result, the
        /// general-options accessory, or the preselected accessory types plus a suction-line
        /// secondary product. Otherwise it returns the compressor types for the given CO2 step,
        /// from Input first and Output second.
        /// </summary>
        public virtual SortedDictionary<string, string> GetListOfUsedProducts(bool ignoreAcc = false, enCO2Step co2 = enCO2Step.AUTO, bool forTechData = false)
        {
            SortedDictionary<string, string> l = new SortedDictionary<string, string>();

            if (Input.ModeACC == true && ignoreAcc == false)
            {
                if (LastViewedAccResult != enAccKind.UNSET && LastViewedAccResult != Input.Acc_Kind)
                {
                    // not this Input change, it's Tab_Router_Acc_Value 20230525
                    Input.Acc_Kind = LastViewedAccResult;
                    // UpdateAccResult rebuilds Output.AccRes for the new kind, so the ResList rows
                    // read below belong to Acc_Kind.
                    UpdateAccResult();
                }

                if (Input.Acc_Kind == enAccKind.AC_CPL)
                {
                    l = new SortedDictionary<string, string>();
                    // Only the first result row is used, and its coupling and housing names are
                    // added only when both are non-empty.
                    if (Output != null && Output.AccRes.ResList.Count > 0)
                    {
                        string motor = Output.AccRes.ResList[0].Coupling;
                        string house = Output.AccRes.ResList[0].CpHouse;
                        if (!string.IsNullOrEmpty(motor) && !string.IsNullOrEmpty(house))
                        {
                            l.Add(motor, motor);
                            l.Add(house, house);
                        }
                    }
                }
                else if (Input.Acc_Kind == enAccKind.AC_GEN_OPTIONS)
                {
                    l = new SortedDictionary<string, string>();
                    GeneralOptions gen = this.GetAccessoryType<GeneralOptions>();
                    if (gen != null && gen.Enabled)
                    {
                        // This fixed product name is listed whenever the general-options accessory
                        // exists and is enabled.
                        l.Add("CM-RC-01", "CM-RC-01");
                    }
                }
                else
                {
                    // preselection result
                    l = Input.DiffAccTypes;
                    // Input's preselected accessory types are used first; Output's list is used
                    // only when Input's list is empty.
                    if (l.Count == 0 && Output != null)
                        l = Output.DiffAccTypes;

                    // For suction-line results, the trimmed secondary type of the first result row
                    // is added as well when it is not empty.
                    if (Input.Acc_Kind == enAccKind.AC_SUC_LINE && Output != null && Output.AccRes.ResList.Count > 0)
                    {
                        string secprod = Output.AccRes.ResList[0].TypeSecund.Trim();
                        if (!string.IsNullOrEmpty(secprod))
                        {
                            l.Add(secprod, secprod);
                        }
                    }
                }
            }
            else
            {
                // 170201 moved up
                Input.DiffComprTypes_CO2Step = co2;
                // The CO2 step is set on Input just before its DiffComprTypes is read, so the list
                // that is read belongs to the requested step.
                l = Input.DiffComprTypes;

                // Fallback: Output first receives the current module ID and CO2 step, and then its
                // DiffComprTypes is read.
                if (l.Count == 0 && Output != null)
                {
                    Output.DiffComprTypes_ModulID = Input.ModulID;
                    Output.DiffComprTypes_CO2Step = co2;
                    l = Output.DiffComprTypes;
                }
            }

            return l;
        }

        /// <summary>
        /// Only the FI4 filter changes anything. It keeps the entries whose key matches a
        /// compressor type of the external frequency-inverter accessory, and returns an empty list
        /// when that accessory is missing. Any other filter returns the given dictionary object
        /// itself.
        /// </summary>
        public virtual SortedDictionary<string, string> FilterListOfUsedProducts(SortedDictionary<string, string> diffprods, enProductFilter filter)
        {
            SortedDictionary<string, string> l = diffprods;
            if (filter == enProductFilter.FI4)
            {
                ExtFrequInverter extfi = this.GetAccessoryType<ExtFrequInverter>();
                l = new SortedDictionary<string, string>();
                if (extfi != null)
                {
                    foreach (KeyValuePair<string, string> kvp in diffprods)
                    {
                        // The inner loop stops at the first matching compressor, so each product
                        // is added at most once.
                        foreach (AccessoryCompressor comp in extfi.Compressors)
                        {
                            if (comp.CompressorType == kvp.Key)
                            {
                                l.Add(kvp.Key, kvp.Value);
                                break;
                            }
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Chooses one of two fixed certification-list addresses: the condensing-unit list for the
        /// Screw_Compact and ParallelRack modules, and the compressor list for every other module.
        /// </summary>
        public string GetAsercomLink()
        {
            if(Input.ModulID == enModulID.Screw_Compact ||  Input.ModulID == enModulID.ParallelRack)
            {
                return "https://www.asercom.org/list-of-certified-condensing-units/?wdt_column_filter[MANUFACTURER]=TORDALIO";
            }

            return "https://www.asercom.org/list-of-certified-compressors/?wdt_column_filter[manufacturer]=TORDALIO";
        }


        #region "Renew acc result readonly list, using saved output and app session"

        /// <summary>
        /// Rebuilds Output.AccRes from the accessory object that matches LastViewedAccResult. It
        /// copies that accessory's CombiResult rows, sets Error to -1 and joins the CombiError
        /// lines when there are errors, copies the hints, and then refreshes the preset list and
        /// the result matrix. With no Output it does nothing; with UNSET or an unmapped kind, the
        /// result list is left empty.
        /// </summary>
        public void UpdateAccResult()
        {
            if (Output == null)
                return;
            // The list is cleared before the kind check, so an UNSET kind also ends with an empty
            // result list.
            Output.AccRes.ResList.Clear();
            if (LastViewedAccResult != enAccKind.UNSET)
            {
                AccessoryBase acc = null;
                // Several kinds share one accessory class: liquid receiver and CF use
                // LiquidReceiver, both oil cooler kinds use OilCooler, and suction line and oil
                // separator both use OilSeparator.
                switch (LastViewedAccResult)
                {
                    case enAccKind.AC_LIQ_REC:
                    case enAccKind.AC_CF:
                        acc = GetAccessoryType<LiquidReceiver>();
                        break;
                    case enAccKind.AC_CPL:
                        acc = GetAccessoryType<MotorCoupling>();
                        break;
                    case enAccKind.AC_OIL_COOLER_AIR:
                    case enAccKind.AC_OIL_COOLER_H2O:
                        acc = GetAccessoryType<OilCooler>();
                        break;
                    case enAccKind.AC_SUC_LINE:
                    case enAccKind.AC_OIL_SEPARATOR:
                        acc = GetAccessoryType<OilSeparator>();
                        break;
                    case enAccKind.AC_EXTRFI:
                        acc = GetAccessoryType<ExtFrequInverter>();
                        break;
                    case enAccKind.WaterCooledCondenser:
                        acc = GetAccessoryType<WaterCooledCondenser>();
                        break;
                    case enAccKind.GeneralOptions:
                        acc = GetAccessoryType<GeneralOptions>();
                        break;
                }
                if (acc != null)
                {
                    Output.AccRes.ResList.AddRange(acc.CombiResult);
                    // Error and ErrorText are reset first so that nothing from an earlier kind
                    // remains; e.g. two errors A and B give Error -1 and the text A and B, each
                    // followed by a CRLF.
                    Output.AccRes.Error = 0;
                    Output.AccRes.ErrorText = "";
                    if (acc.CombiError.Count > 0 )
                    {
                        Output.AccRes.Error = -1;
                        foreach (string s in acc.CombiError)
                        {
                            Output.AccRes.ErrorText += s + "\r\n";
                        }
                    }
                    // Hints are cleared and refilled the same way, so they always match the
                    // current accessory.
                    Output.AccRes.HintText.Clear();
                    if (acc.CombiHint.Count > 0)
                    {
                        foreach (string s in acc.CombiHint)
                        {
                            Output.AccRes.HintText.Add(s);
                        }
                    }
                    // The preset list and result matrix are refreshed only after AccRes holds the
                    // new rows, errors and hints.
                    GetPresetList();
                    GetResultMatrixAcc();
                }
            }
        }

        #endregion "Renew acc result readonly list, using saved output and app session"

        #endregion "Output Controls"

        #region "Compr List, Compr Data (old version) content from here"

        /// <summary>
        /// Returns HG whatever text the series column holds.
        /// </summary>
        protected virtual enSeries GetComprData_Series(string sr)
        {
            enSeries i = enSeries.HG;

            return i;
        }

        /// <summary>
        /// Maps the comprkind column with exact, case-sensitive matches: TANDEM, CO2SUB and CO2TRK
        /// map to their kinds, and any other text, including an empty one, maps to Single.
        /// </summary>
        protected virtual enComprKind GetComprData_ComprKind(string ck)
        {
            enComprKind i = enComprKind.Single;

            if (ck == "TANDEM") { i = enComprKind.Tandem; }

            if (ck == "CO2SUB") { i = enComprKind.HHK_CO2Sub; }  // keep ,only Copeland CO2SUB moved for redundant storage

            if (ck == "CO2TRK") { i = enComprKind.HHK_CO2Trans; }

            return i;
        }

        #endregion

        /// <summary>
        /// Looks up a link for a compressor type in MiniToolTable. On first use the table is filled
        /// from every product row with a non-empty minitool column, keyed by name0 and also by
        /// name8 and name9 when those are not blank. A null or empty type, or an unknown type,
        /// returns an empty string.
        /// </summary>
        public string GetMiniToolLink(string comprType)
        {
            string retlink = "";
            if (!string.IsNullOrEmpty(comprType))
            {
                if (this.MiniToolTable.Count == 0)
                {
                    string sql = "";
                    sql = " SELECT * FROM product "+
                        " WHERE minitool not like '' ";

                    SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.CompressorData, sql);
                    if (r.Success)
                    {
                        foreach (Dictionary<string, SqlDBResult.value> rec in r.Data)
                        {
                            string name = rec["name0"].s;
                            string link = rec["minitool"].s;
                            // Uses indexer assignment, not Add, so a name that appears on several
                            // rows keeps the link of the last row instead of throwing.
                            this.MiniToolTable[name] = link;
                            // also add name8 and name9 for easy retrieve hidden link!
                            name = rec["name8"].s;
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                this.MiniToolTable[name] = link;
                            }
                            name = rec["name9"].s;
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                this.MiniToolTable[name] = link;
                            }
                        }
                    }

                    // A single empty entry is added when the query yields nothing, so Count stays
                    // above zero and the query is not repeated on later calls.
                    if (this.MiniToolTable.Count == 0)
                    {
                        this.MiniToolTable.Add("", "");
                    }
                }

                if (this.MiniToolTable.ContainsKey(comprType))
                {
                    retlink = MiniToolTable[comprType];
                }
            }
            return retlink;
        }

        /// <summary>
        /// Converts the type to its internal name and serves it from the ComprData.Set cache if the
        /// cached entry was built with the current motor ID, design, voltage, language, unit
        /// system, country group and series. A stale entry is dropped and rebuilt, except in
        /// accessory mode, where it is kept as it is. On a miss, a product query fills a new
        /// result, which is cached under its type. The tech data list is reloaded whenever it is
        /// empty.
        /// </summary>
        public virtual ComprDataResult GetComprData(string type)
        {
            ComprDataResult cr = new ComprDataResult();

            // The cache and the query both use the converted name, so different input names that
            // map to the same internal name share one entry.
            type = Converter.InternalComprName(type, Input.ModulID.ToString());
            cr.Type = type;

            if (ComprData.Set.ContainsKey(cr.Type) == true)
            {
                cr = ComprData.Set[cr.Type];
                if (Input.MotorID != cr.DataOfNumber ||
                    Input.MotorDesign != cr.DataOfDesign ||
                    Input.MotorVoltage != cr.DataOfOpVolt ||
                    Options.Lang != cr.DataOfLang ||
                    Options.UnitSystem != cr.DataOfUnits ||
                    Options.CountryGroup != cr.DataOfCntryGrp ||
                    Input.Series != cr.DataOfSeries)
                {
                    // In accessory mode a stale entry is not removed, and the second check below
                    // returns it unchanged.
                    if (Input.ModeACC == false)
                    {
                        ComprData.Set.Remove(cr.Type);
                        cr = new ComprDataResult();
                        cr.Type = type;
                    }
                }
            }

            if (ComprData.Set.ContainsKey(cr.Type) == true)
            {
                cr = ComprData.Set[cr.Type];
                switch (InheritedModule)
                {
                    case enModulID.TechDataBuilder:
                        // For TechDataBuilder the tech data is reloaded on every cache hit, not
                        // only when it is empty.
                        cr.TechDataList = GetTechDataList(cr.Type, ref cr);  // last time not saved
                        break;
                }
            }
            else
            {
                // Records the settings this entry is built under; the staleness check above
                // compares against these values on later calls.
                cr.DataOfNumber = Input.MotorID;
                cr.DataOfDesign = Input.MotorDesign;
                cr.DataOfOpVolt = Input.MotorVoltage;
                cr.DataOfLang = Options.Lang;
                cr.DataOfUnits = Options.UnitSystem;
                cr.DataOfCntryGrp = Options.CountryGroup;
                cr.DataOfSeries = Input.Series;

                // The edition number from the country and user group drives the edition and
                // notedition filters in the query.
                int edit = Converter.EditionDLL(Options.CountryGroup, Options.UserGroup);
                string addrestrict = "";
                // For Screw_Compact only, series CH restricts rows to LH and series CHZ restricts
                // them to LHZ; other series add no restriction.
                if (Input.ModulID == enModulID.Screw_Compact)
                {
                    if (Input.Series == enSeries.CH)
                    {
                        addrestrict = " AND  (series like 'LH')  ";
                    }
                    if (Input.Series == enSeries.CHZ)
                    {
                        addrestrict = " AND  (series like 'LHZ')  ";
                    }
                }

                // Single quotes are doubled so that a type name containing an apostrophe stays
                // inside the SQL string literal; a null type becomes an empty string.
                string sqltype = (type ?? "").Replace("'", "''");
                string sql = "";

                // Matches the type against name0, name8 or name9. It keeps rows with no edition or
                // the current edition, drops rows whose notedition matches the current edition
                // (LIKE without wildcards), and requires the software column to be 1. Rows come
                // back ordered by comprid.
                sql = " SELECT * FROM product " +
                    " WHERE (" +
                    "     name0 = '" + sqltype + "' " +
                    "          OR name8 = '" + sqltype + "' " +
                    "          OR name9 = '" + sqltype + "' )" +
                    "  AND   (" +
                    "     (edition is null) " +
                    "          OR (edition = '" + edit.ToString() + "') )" +
                    "  AND   (" +
                    "     (notedition is null) " +
                    "          OR (notedition not like '" + edit.ToString() + "') )" +
                    " " + addrestrict +
                    " AND      software LIKE '1'" +
                    "" +
                    " ORDER BY comprid ";

                SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.CompressorData, sql);
                if (r.Success)
                {
                    // Each row overwrites the scalar fields, so the last row by comprid decides
                    // them, while refrigerants and operating modes are appended across all rows
                    // and drawings are collected without repeats.
                    foreach (Dictionary<string, SqlDBResult.value> rec in r.Data)
                    {
                        cr.Series = GetComprData_Series(rec["series"].s);  // reserve

                        cr.ComprKind = GetComprData_ComprKind(rec["comprkind"].s);
                        cr.OldType = !string.IsNullOrEmpty(rec["old"].s);
                        cr.LimitClass = rec["limitclass"].s;

                        // Any occurrence of DD anywhere in the extra column sets the motor flag;
                        // otherwise it is cleared.
                        if (rec["extra"].s.Contains("DD"))
                        {
                            cr.DoppelDreieckMotor = true;
                        }
                        else
                        {
                            cr.DoppelDreieckMotor = false;
                        }

                        cr.MotorSeries = enMotorSeries.NA;
                        // The mot column codes 1, 2 and 3 map to SK, SH and SE; any other value
                        // leaves NA.
                        switch (rec["mot"].i)
                        {
                            case 1: cr.MotorSeries = enMotorSeries.SK; break;
                            case 2: cr.MotorSeries = enMotorSeries.SH; break;
                            case 3: cr.MotorSeries = enMotorSeries.SE; break;
                        }

                        // Each refrigerant column with any non-empty content adds that refrigerant
                        // to the list.
                        if (rec["R12"].s != "") { cr.Refr.Add(enRef.R12); }
                        if (rec["R448A"].s != "") { cr.Refr.Add(enRef.R448A); }
                        if (rec["R449A"].s != "") { cr.Refr.Add(enRef.R449A); }
                        if (rec["R450A"].s != "") { cr.Refr.Add(enRef.R450A); }
                        if (rec["R513A"].s != "") { cr.Refr.Add(enRef.R513A); }
                        if (rec["R22"].s != "") { cr.Refr.Add(enRef.R22); }
                        if (rec["R134a"].s != "") { cr.Refr.Add(enRef.R134a); }
                        if (rec["R502"].s != "") { cr.Refr.Add(enRef.R502); }
                        if (rec["R404A"].s != "") { cr.Refr.Add(enRef.R404A); }
                        if (rec["R507A"].s != "") { cr.Refr.Add(enRef.R507A); }
                        if (rec["R717"].s != "") { cr.Refr.Add(enRef.R717); }
                        if (rec["R407C"].s != "") { cr.Refr.Add(enRef.R407C); }
                        if (rec["R410A"].s != "") { cr.Refr.Add(enRef.R410A); }
                        if (rec["R744"].s != "") { cr.Refr.Add(enRef.R744); }
                        if (rec["R290"].s != "") { cr.Refr.Add(enRef.R290); }
                        if (rec["R1270"].s != "") { cr.Refr.Add(enRef.R1270); }
                        if (rec["R407A"].s != "") { cr.Refr.Add(enRef.R407A); }
                        if (rec["R407F"].s != "") { cr.Refr.Add(enRef.R407F); }
                        if (rec["R1234yf"].s != "") { cr.Refr.Add(enRef.R1234yf); }
                        if (rec["R1234ze"].s != "") { cr.Refr.Add(enRef.R1234ze); }
                        if (rec["R32"].s != "") { cr.Refr.Add(enRef.R32); }
                        if (rec["R454B"].s != "") { cr.Refr.Add(enRef.R454B); }
                        if (rec["R452B"].s != "") { cr.Refr.Add(enRef.R452B); }
                        if (rec["R454C"].s != "") { cr.Refr.Add(enRef.R454C); }
                        if (rec["R455A"].s != "") { cr.Refr.Add(enRef.R455A); }

                        string s = rec["opmode"].s;
                        // These are substring checks, so one opmode text can add several modes;
                        // e.g. the text B22,VC adds both B22 and VC.
                        if (s.IndexOf("B404") >= 0) { cr.OpModes.Add(enOpMode.B404A); }  // B404 is HFO-R448A
                        if (s.IndexOf("B22") >= 0) { cr.OpModes.Add(enOpMode.B22); }
                        if (s.IndexOf("VC") >= 0) { cr.OpModes.Add(enOpMode.VC); }
                        if (s.IndexOf("CIC") >= 0) { cr.OpModes.Add(enOpMode.CI); }
                        if (s.IndexOf("RI") >= 0) { cr.OpModes.Add(enOpMode.HHK_RI); }

                        cr.CRCount = rec["CR"].i;
                        cr.CRSteplessMin = rec["CRsteplessMin"].i;

                        cr.FCMin = rec["fcmin"].i;
                        cr.FCMax = rec["fcmax"].i;
                        // E.g. a stored 250 becomes 0.25.
                        cr.PowerConsumFan50Hz = rec["PFan50Hz"].i / 1000.0; // from W to kW
                        cr.PowerConsumFan60Hz = rec["PFan60Hz"].i / 1000.0;

                        // product photo name
                        cr.ProductPhoto = rec["foto"].s;

                        string allDrawings = rec["draw"].s;
                        if (allDrawings != "")
                        {
                            // Empty pieces are dropped; the first remaining piece becomes the main
                            // drawing, and every piece is added to DimensionalDrawings once. E.g.
                            // the text A,B,,A gives main drawing A and the list A, B.
                            string[] draws = allDrawings.Split(
                                new[] { ',' }, 
                                StringSplitOptions.RemoveEmptyEntries);
                            string maindraw = draws[0];
                            cr.DimensionalDrawing = maindraw;
                            foreach (string d in draws)
                            {
                                if (!cr.DimensionalDrawings.Contains(d))
                                {
                                    cr.DimensionalDrawings.Add(d);
                                }
                            }
                        }
                        else
                        {
                            cr.DimensionalDrawing = "";
                        }

                        cr.CAD2DFiles = rec["cad2d-id"].s;
                        cr.CAD3DFiles = rec["cad3d-id"].s;

                        cr.AccOptionsGroups = rec["iqmodulset"].s;

                        #region Asercom, minitool link
                        // The minitool column is read only if the row contains it.
                        if (rec.ContainsKey("minitool"))
                        {
                            cr.MiniTool = rec["minitool"].s;
                        }
                        #endregion
                    }
                }

                // Tech data is loaded and the entry is cached even when the query returned no
                // rows, so an unknown type is cached with the default fields of a new result.
                cr.TechDataList = GetTechDataList(type,ref cr);
                ComprData.Set.Add(cr.Type, cr);
            }

            // Applies to cache hits and new entries alike: an empty tech data list triggers
            // another load.
            if(cr.TechDataList.Data.Count == 0)
            {
                // last time not saved
                cr.TechDataList = GetTechDataList(type, ref cr);
            }

            return cr;
        }

        /// <summary>
        /// Queries the info table for the module's note, its training entry and the shared style
        /// sheet, taking the current-language column with English as fallback. The note and the
        /// training text are each wrapped in a minimal HTML page that uses that style. If the
        /// module string is empty, both stored texts are empty.
        /// </summary>
        public virtual void GetModulInfoText(enModulID mod)
        {
            string s = "";
            string t = "";
            string streference = "";
            string m = Converter.ModulStr(mod);
            string l = Converter.LangStr(Options.Lang);

            if (m != "")
            {
                string sql = "";
                // The language column is aliased as LNG, so the loop below reads one column name
                // whatever the language is.
                sql = " SELECT infoID, EN, " + l + " as LNG " +
                    " FROM   info " +
                    " WHERE  infoID = 'note_" + m + "' " +  // note = open info field content
                    " OR     infoID = 'training_" + m + "' " + // training = Tordalio Skills link
                    " OR     infoID = 'note_styles' "; // note

                SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.CompressorData, sql);
                if (r.Success)
                {
                    foreach (Dictionary<string, SqlDBResult.value> rec in r.Data)
                    {
                        // Rows are told apart by infoID: the style row, the row starting with
                        // training_, and any other row, which is taken as the note.
                        if (rec["infoID"].s == "note_styles")
                        {
                            streference = rec["EN"].s;
                        }
                        else if (rec["infoID"].s.StartsWith("training_"))
                        {
                            t = !string.IsNullOrEmpty(rec["LNG"].s) ? rec["LNG"].s : rec["EN"].s;
                        }
                        else
                        {
                            s = !string.IsNullOrEmpty(rec["LNG"].s) ? rec["LNG"].s : rec["EN"].s;
                        }
                    }
                }

                s = "<html dir='ltr'>" +
                    "<head>" +
                    "<title></title>" +
                    "<style type='text/css'>" + streference + "</style>" +
                    "</head>" +
                    "<body>" +
                    "<div id=\"htmlinfo\">" +
                    s +
                    "</div>" +
                    "</body>" +
                    "</html>";

                t = "<html dir='ltr'>" +
                    "<head>" +
                    "<title></title>" +
                    "<style type='text/css'>" + streference + "</style>" +
                    "</head>" +
                    "<body>" +
                    "<div id=\"htmlinfo\">" +
                    t +
                    "</div>" +
                    "</body>" +
                    "</html>";
            }

            // Always overwrites both texts, including with empty strings when no module string
            // exists.
            ModulData.ModulInfoText = s;
            ModulData.TrainingInfoText = t;
        }

        /// <summary>
        /// Reads the info row for the token in the current language with English as fallback, and
        /// wraps it in a fixed XHTML page. An empty token or no matching row still returns the
        /// page, with an empty body.
        /// </summary>
        public virtual string GetHelpInfoText(string token)
        {
            string s = "";

            if (token != "")
            {
                string l = Converter.LangStr(Options.Lang);
                string sql = " select infoID, EN, " + l + " as LNG " +
                    " from   info " +
                    " where  infoID = '" + (token ?? "").Replace("'", "''") + "' ";

                SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.CompressorData, sql);
                if (r.Success)
                {
                    foreach (Dictionary<string, SqlDBResult.value> rec in r.Data)
                    {
                        s = rec["LNG"].s;
                        // An empty language column falls back to English; if several rows match,
                        // the last one wins.
                        if (s == "") { s = rec["EN"].s; }
                    }
                }
            }

            s = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">" +
                "<html>" +
                "<head>" +
                "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />" +
                "<title>Info</title>" +
                "<style type=\"text/css\">" +
                "<!-- body, p { font-family: Arial; font-size: 13px; }" +
                "-->" +
                "</style>" +
                "</head>" +
                "<body>" + s + "</body>" +
                "</html>";

            return s;
        }

        /// <summary>
        /// Returns the compressor's product photo if that file exists in the products folder,
        /// otherwise a generic image for the module if that exists, otherwise an empty string. url
        /// selects a web-relative path instead of the file system path. With capacity preselection
        /// only the generic image is tried.
        /// </summary>
        public virtual string GetProductImg(bool url)
        {
            string s = "";
            string compr = "";

            if (Input.Flags_PreselCapa == false)
            {
                if (Input.ModePAR)
                {
                    // In parallel mode a photo is looked up only when exactly one distinct
                    // compressor type is listed; with none or several, compr stays empty.
                    if (Input.DiffComprTypes.Count == 1)
                    {
                        foreach (KeyValuePair<string, string> kvp in Input.DiffComprTypes)
                        {
                            compr = kvp.Key;
                        }
                    }
                }
                else
                {
                    compr = Input.ComprType;
                }

                ComprDataResult cd = GetComprData(compr);
                if (cd.ProductPhoto != null)
                {
                    s = cd.ProductPhoto;
                }
            }
            if (s != "")
            {

                // A photo name from the data whose file is missing falls through to the generic
                // module image.
                if (File.Exists(GlobalOptions.PathToImagesDirectory + @"products\" + s))
                {
                    if (url) return "/websoftware/img/products/" + s;
                    else return GlobalOptions.PathToImagesDirectory + @"products\" + s;
                }
                else
                {
                    s = "";
                }
            }

            // Generic image per module; modules not listed here get no image.
            switch (Input.ModulID)
            {
                case enModulID.VI_open: s = "_hhk.jpg"; break;
                case enModulID.VI_hermetic: s = "_hhk.jpg"; break;
                case enModulID.VI_semihermetic: s = "_hhk.jpg"; break;
                case enModulID.VI: s = "_hhk.jpg"; break;
                case enModulID.HGX4P: s = "_hhk.jpg"; break;
                case enModulID.Screw_Eco: s = "_screw.jpg"; break;
                case enModulID.Screw_Modular: s = "_screw.jpg"; break;
                case enModulID.Screw_Standard: s = "_screw.jpg"; break;
                case enModulID.Screw_CompactPlus: s = "_screw.jpg"; break;
                case enModulID.Screw_ECOJET: s = "_scroll.jpg"; break;  // _scroll.png
                case enModulID.Screw_Compact: s = "_hhk.jpg"; break;  // _hhk.png
                case enModulID.ParallelRack: s = "_hhk.jpg"; break;
                case enModulID.EconomizerRack: s = "_press.jpg"; break;  // temporally
                default: s = ""; break;
            }

            if (s != "")
            {
                if (File.Exists(GlobalOptions.PathToImagesDirectory + @"products\" + s))
                {
                    if (url) return "/websoftware/img/products/" + s;
                    else return GlobalOptions.PathToImagesDirectory + @"products\" + s;
                }
                else
                {
                    s = "";
                }
            }

            // Reached only when neither image file exists, so an empty string is returned.
            return s;
        }

        /// <summary>
        /// Returns the main dimensional drawing as a .jpg file path or web URL if the file exists,
        /// otherwise an empty string.
        /// </summary>
        public virtual string GetDimDrawing(string compr, bool url)
        {
            string s = "";

            if (!string.IsNullOrEmpty(compr))
            {
                var cd = GetComprData(compr);
                if (cd.DimensionalDrawing != null)
                {
                    s = cd.DimensionalDrawing;
                }
            }

            if (s != "")
            {
                if (File.Exists(GlobalOptions.PathToImagesDirectory + @"drawings\" + s + ".jpg"))
                {
                    if (url) return "/websoftware/img/drawings/" + s + ".jpg";
                    else return GlobalOptions.PathToImagesDirectory + @"drawings\" + s + ".jpg";
                }
                else
                {
                    s = "";
                }
            }

            return s;
        }

        /// <summary>
        /// Maps each existing drawing file, as a path or URL, to a display label: a single drawing
        /// gets the generic default token, and several drawings each get their own DRAW_ token.
        /// Drawings whose files are missing are skipped.
        /// </summary>
        public virtual Dictionary<string, string> GetDimDrawings(string compr, bool url)
        {
            List<string> drawfiles = new List<string>();
            Dictionary<string, string> round = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(compr))
            {
                var cd = GetComprData(compr);
                drawfiles = cd.DimensionalDrawings;
            }

            foreach (string df in drawfiles)
            {
                if (File.Exists(GlobalOptions.PathToImagesDirectory + @"drawings\" + df + ".jpg"))
                {
                    string existfile = "";
                    if (url)
                        existfile = "/websoftware/img/drawings/" + df + ".jpg";
                    else
                        existfile = GlobalOptions.PathToImagesDirectory + @"drawings\" + df + ".jpg";

                    // The label choice counts all listed drawings, including missing ones; e.g.
                    // two drawings with one file missing still label the remaining one with its
                    // DRAW_ token.
                    string disp = DataBase.Token((drawfiles.Count > 1) ? "DRAW_" + df : "GLOB_Default", Options.Lang);
                    round.Add(existfile, disp);
                }
            }

            return round;
        }


        /// <summary>
        /// Strips any directory part and the .jpg suffix, then returns the legend list from
        /// drawlegpool for that name, or an empty list. E.g. CAR/TANDEMOPEN.jpg is looked up as
        /// TANDEMOPEN.
        /// </summary>
        public virtual List<string> GetDimDrawingLegend(string drawfile)
        {
            List<string> l = new List<string>();

            //  "CAR/TANDEMOPEN.jpg" sometimes provided with path
            string[] dl = drawfile.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (dl.Length > 0)
            {
                drawfile = dl[dl.Length - 1];
                drawfile = drawfile.Replace(".jpg", "");
            }

            if (drawlegpool.ContainsKey(drawfile))
            {
                l = drawlegpool[drawfile];
            }

            return l;
        }

        /// <summary>
        /// Runs the dew-temperature routine on the current Input and returns O_T0D, or -999 when
        /// the routine reports an error or throws. With user subcooling based on the condensing
        /// temperature, the liquid temperature I_TL is set first, according to the subcooling and
        /// liquid-temperature modes.
        /// </summary>
        public virtual double GetT0Dewpoint()
        {
            int error = 0;
            // CalcCore_Base
            WBCFG_DewTemp cfg = new WBCFG_DewTemp(Input);

            try
            {
                if (Input.SubcMethod == enSubcMethod.USER)
                {
                    if (Input.BaseTemp == enBaseTemp.CONDENSING)
                    {
                        // first try io user change value override
                        if (Input.LiqTempSubcMode == enLiqTempSubcMode.LiquidTempSC)
                        {
                            // The liquid temperature is taken directly from TempLiquidSubc and bit
                            // 4 of I_Flags is cleared; e.g. flags 0x1F become 0x0F.
                            cfg.I_TL = Input.TempLiquidSubc;
                            cfg.I_Flags &= (~(1 << 4));
                        }
                        else
                        {
                            if (Input.LiqTempMode == enLiqTempMode.RELATIVE)
                            {
                                // Relative mode adds the subcooling value to TempLiquid; e.g. 40
                                // and 5 give 45.
                                cfg.I_TL = Input.TempLiquid + Input.TempLiquidSubc;
                            }
                            else
                            {
                                #region abs Input.TempLiquidSubc above TCb
                                // Absolute mode first computes the bubble temperature at cfg.I_TC
                                // and adds the subcooling value to it; if that step throws, I_TL
                                // keeps the value the dew config already held.
                                WBCFG_BubbleTemp cfg_bubble = new WBCFG_BubbleTemp(Input, cfg.I_TC);
                                try
                                {
                                    cfg_bubble.Invoke(false);
                                    // Input.TempLiquidSubc relative value above TCb at PCond
                                    cfg.I_TL = Input.TempLiquidSubc + cfg_bubble.O_TCB;
                                }
                                catch (Exception ex)
                                {
                                }
                                #endregion
                            }
                        }
                    }
                }

                error = cfg.Invoke();
            }
            catch (Exception ex)
            {
                // Any exception is turned into the base-failure code, so the method returns -999
                // instead of throwing.
                error = (int)enWBErrors.ERR_BASE_FAIL;
            }
            if (error == (int)enWBErrors.WB_OK)
            {
                return cfg.O_T0D;
            }
            // -999 is the failure value; GetSchemaDrawing_T1 treats any result at or below -200 as
            // unavailable.
            return -999;
        }

        /// <summary>
        /// Bubble temperature for the condensing temperature tc; returns -999 on an error code or
        /// an exception.
        /// </summary>
        public virtual double GetTCBubble(double tc)
        {
            int error = 0;
            // CalcCore_Base
            WBCFG_BubbleTemp cfg = new WBCFG_BubbleTemp(Input, tc);

            try
            {
                error = cfg.Invoke();
            }
            catch (Exception ex)
            {
                error = (int)enWBErrors.ERR_CND_TEBUB_FAIL; // -999993;
            }
            if (error == (int)enWBErrors.WB_OK)
            {
                return cfg.O_TCB;
            }
            return -999;
        }

        /// <summary>
        /// Suction temperature for schema point 1. In SAT mode TempSuction is added to the dew
        /// temperature; otherwise it is taken as it is. Results at or below -200 give n/a; e.g. a
        /// failed dew calculation returns -999, and -999 plus 10 is -989, which gives n/a.
        /// </summary>
        public virtual string GetSchemaDrawing_T1()
        {
            double tx = -200;
            if (this.Input.SucTempMode == enSucTempMode.SAT)
            {
                tx = GetT0Dewpoint() + Input.TempSuction;
            }
            else
            {
                tx = Input.TempSuction;
            }
            if (tx > -200)
            {
                return GetSchemaDrawing_Temp(1, tx);
            }
            return "n/a";
        }
    }
}

/*
 * Runs the TORNEVAN design calculation and turns its output into the data the user interface
 * shows. CalculateSingle builds an SACP_Design from the shared Input and Options and converts each
 * returned operating point into an OpPointResult in Output.CalcResList. It then calls
 * GetResultMatrix, GetPresetList and GetListOfUsedProducts, which all read that list, so it must
 * be filled first. The many Get... list and edit methods build selection lists and also write the
 * chosen or fallback value back into Input, so calling them changes state. Handlers registered on
 * Input keep dependent inputs in step, and the refchanged flag carries refrigerant-change state
 * into the suction reset decision.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORDALIO.TORNEVAN.TechnicalDataBuilder;
using BelraNex;

namespace Tordalio
{
    public class CalculationTORNEVAN : CalculationBase
    {
        /// <summary>
        /// Set to true when the refrigerant changes and to false when the suction temperature mode
        /// changes. GetTempSuctionEdit_Reset reads it to decide whether a requested reset of the
        /// suction value goes through.
        /// </summary>
        private bool refchanged;

        #region Input Data

        /// <summary>
        /// Overrides the base defaults for this module. The base call runs first, so every
        /// assignment below wins over it. Power frequency follows the unit system: 60 Hz when
        /// Options.IpUnits is set and 50 Hz otherwise. The capacity of 1500 matches the SI value
        /// that GetCapacityEdit_CapaSI returns for a reset.
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();

            Input.ModulID = enModulID.TORNEVAN;
            Input.Flags_PreselCapa = true;
            Input.Capacity = 1500;
            Input.CalcMethod = enCalcMethod.RefName;
            Input.TempUsefSuperh = 1.0;
            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            Input.TempLiquid = 2;
            Input.TornevanSubcoolingMethod = enSubcMethod.closedEco;
            Input.PowerFrequence = (Options.IpUnits ? enPowerFrequence.Freq60Hz : enPowerFrequence.Freq50Hz);
            Input.Refrigerant = enRef.R290;
        }

    

        #endregion

        #region Register Events

        /// <summary>
        /// Hooks handlers to Input and UILogic events after the base registrations. Each one is
        /// attached with +=, so running this method a second time on the same objects would attach
        /// each handler twice and run it twice per event. Several handlers have empty bodies, so
        /// those events cause nothing here.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();

            Input.Flags_PreselCapaChanged += new EventHandler(Input_Flags_PreselCapaChanged);
            Input.RefrigerantChanged += new EventHandler(Input_RefrigerantChanged);
            Input.Flags_UsefulSuperheatChanged += new EventHandler(Input_Flags_UsefulSuperheatChanged);
            Input.LiqTempModeChanged +=new EventHandler(input_LiqTempModeChanged);
            Input.OpModeChanged +=new EventHandler(Input_OpModeChanged);
            Input.Temp0Changed += new EventHandler(Input_TempChanged);
            Input.TempCondChanged += new EventHandler(Input_TempChanged);
            Input.SucTempModeChanged +=new EventHandler(Input_SucTempModeChanged);
            Input.CapRegChanged += new EventHandler(Input_CapRegChanged);
            Input.CalcMethodChanged += new EventHandler(Input_CalcMethodChanged);
            Input.Flags_IPUnitsChanged += new EventHandler(Input_Flags_IPUnitsChanged);
            Input.SubcMethodChanged += new EventHandler(Input_SubcMethodChanged);
            Input.ModeACCChanged += new EventHandler(Input_ModeACCChanged);
            UILogic.LogicChangeBeginEvent += new EventHandler(UILogic_LogicChangeBeginEvent);
            UILogic.LogicChangeEvent+=new EventHandler<LogicChangeData>(UILogic_LogicChangeEvent);
            Input.UsageTypeChanged += Input_UsageTypeChanged;
        }

        /// <summary>
        /// Sets default evaporating and condensing temperatures when the usage type changes,
        /// choosing values by Options.UnitSystem. For example, ChillerWC in SI gives Temp0 -10 and
        /// TempCond 35, while any other usage type in IP units gives Temp0 20 and TempCond 95. Both
        /// values are overwritten on every change, so temperatures entered earlier are replaced
        /// whenever the usage type switches.
        /// </summary>
        void Input_UsageTypeChanged(object sender, EventArgs e)
        {
            if (Input.UsageType == enUsageType.ChillerWC)
            {
                Input.Temp0 = ((Options.UnitSystem == enUnitSystem.SI) ? -10.0 : -10.0);
                Input.TempCond = ((Options.UnitSystem == enUnitSystem.SI) ? 35.0 : 95.0);
            }
            else
            {
                Input.Temp0 = ((Options.UnitSystem == enUnitSystem.SI) ? -35.0 : 20.0);
                Input.TempCond = ((Options.UnitSystem == enUnitSystem.SI) ? 35.0 : 95.0);
            }

        }

        void UILogic_LogicChangeEvent(object sender, LogicChangeData e)
        {
            LogicChangeType type = e.Type;

        }

        void UILogic_LogicChangeBeginEvent(object sender, EventArgs e)
        {
        }

        void Input_TempChanged(object sender, EventArgs e)
        {
        }

        void Input_ModeACCChanged(object sender, EventArgs e)
        {
        }

        void Input_SubcMethodChanged(object sender, EventArgs e)
        {
        }

        void Input_Flags_IPUnitsChanged(object sender, EventArgs e)
        {
            Input_CalcMethodChanged(sender, e);
        }

        void Input_CalcMethodChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the capacity regulation into LimitTrigger_CapReg on every change, so anything
        /// that reads the limit trigger sees the same step as CapReg.
        /// </summary>
        void Input_CapRegChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }

        /// <summary>
        /// In combined cooling and heating mode, the liquid subcooling reference is forced to
        /// Condenser_Outlet. Other modes leave LiqTempSubcMode as it was.
        /// </summary>
        void Input_OpModeChanged(object sender, EventArgs e)
        {
            if (Input.OpMode == enOpMode.OP_Cooling_Heating)
            {
                Input.LiqTempSubcMode = enLiqTempSubcMode.Condenser_Outlet;
            }
        }

        void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The flag is set before the two rebuilds because GetTempSuctionEdit_Reset reads it. Both
        /// rebuilds pass reset true. GetSucTempModeList then falls back to ExFactory only when the
        /// refrigerant moved into or out of R290.
        /// </summary>
        void Input_RefrigerantChanged(object sender, EventArgs e)
        {
            refchanged = true;
            GetSucTempModeList(true);
            GetTempSuctionEdit(true);
        }

        void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Choosing LiquidSubcooling clears TempLiquid to 0. Choosing Manuell keeps the previous
        /// liquid temperature.
        /// </summary>
        void input_LiqTempModeChanged(object sender, EventArgs e)
        {
            if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
            {
                Input.TempLiquid = 0;
            }
        }

        /// <summary>
        /// Clearing refchanged before the rebuild makes GetTempSuctionEdit_Reset return true for
        /// this reset request, because its second test holds whenever refchanged is false.
        /// </summary>
        void Input_SucTempModeChanged(object sender, EventArgs e)
        {
            refchanged = false;

            GetTempSuctionEdit(true);
        }
        #endregion

        #region Accessories

        /// <summary>
        /// create available accessories
        /// </summary>
        protected override void CreateAccessories()
        {
            // Adds nothing beyond the accessories the base creates.
            base.CreateAccessories();
        }

        #endregion


        #region Constructor/Destructor

        /// <summary>
        /// The base constructor runs first with the optional user. Afterwards the module id and the
        /// TORNEVAN mode flag are set on Input.
        /// </summary>
        public CalculationTORNEVAN(UserData user = null) : base(user)
        {
            Input.ModulID = enModulID.TORNEVAN;
            Input.ModeTORNEVAN = true;
        }

        #endregion

        #region CLASS Interface

        /// <summary>
        /// Always reports TORNEVAN, whatever Input holds.
        /// </summary>
        public override enModulID InheritedModule
        {
            get
            {
                return enModulID.TORNEVAN;
            }
        }

        /// <summary>
        /// Runs one design calculation and fills Output. It clears Output and copies the user-group
        /// and subcooler flags into Input. It then calls SACP_Design.Invoke and builds an error
        /// text when the call returns a negative code. On success it converts every result into an
        /// OpPointResult and builds the result matrix; on failure it stores the fatal error and
        /// offers the neighbouring compressor types. Both paths end by building the preset list and
        /// picking TechData_SelectedType.
        /// </summary>
        public override void CalculateSingle()
        {
            // Cleared first so that no results, errors or matrix rows from an earlier run stay
            // mixed with this one.
            Output.Clear();

            // These flags are recomputed from Options on every run, so a change of user group
            // takes effect at the next calculation.
            Input.Flags_BIM = (this.Options.UserGroup == enUserGroup.UGrp_TORDALIO_Intern);
            Input.Flags_OEM = (this.Options.UserGroup == enUserGroup.UGrp_External_OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // The third argument is false here, while CalculateCapTab_myres passes true.
            SACP_Design CalcTORNEVAN = new SACP_Design(Input, Options, false);

            int ireturn = 0;
            string CalcErrorTxt = "";
            try
            {
                ireturn = CalcTORNEVAN.Invoke();
                // A negative return is an error code, and its absolute value selects the message
                // token. For a return of -12 the text is the translation of Err_12, then ': ' and
                // ErrorText when that is not empty, and finally ' [12]'.
                if (ireturn < 0)
                {
                    CalcErrorTxt = DataBase.Token("Err_" + (ireturn * -1).ToString(), Options.Lang);

                    if (CalcTORNEVAN.ErrorText != "")
                    {
                        CalcErrorTxt = CalcErrorTxt + ": " + CalcTORNEVAN.ErrorText;
                    }
                    CalcErrorTxt = CalcErrorTxt + " [" + (ireturn * -1).ToString() + "]";
                }
            }
        #region Catch

        catch (Exception e)
        {
            // Any exception becomes this fixed negative code so that the failure branch below
            // runs. The exception message goes into the text in brackets.
            ireturn = -999960;
            CalcErrorTxt = "Internal Error [" + e.Message + "]";
        }
        #endregion Catch

            // History is written for both success and failure, before the results are examined.
            WriteUserHistory(enLoggingEvents.ShowResult);

            if (ireturn >= 0)
            {

                // Operating point names share the index i with the results. They are used only as
                // the prefix of per-point error texts.
                string[] opPointStr = Input.GetTornevanOpPointNames();

                // Every returned result becomes one OpPointResult and one matrix column, including
                // results that carry their own error. This keeps column positions equal to the
                // result index.
                for (int i = 0; i < CalcTORNEVAN.Output.O_NResults; i++)
                {
                    OpPointResult res = new OpPointResult();
                    res.TORNEVANData = CalcTORNEVAN.Output.o_TData[i];
                    res.OppointNo = i + 1;
                    res.CircleNo = 0;
                    res.ComprNo = 0;

                    // A negative o_Error marks only this operating point as failed. Its text
                    // follows the same pattern of token, detail and bracketed number as the
                    // overall error, prefixed by the point name. It is stored at index i of the
                    // per-point error arrays. CapStepNo is 0 here and 1 on success.
                    if (res.TORNEVANData.o_Error < 0)
                    {
                        string CalcErrorTxtOpPoint = DataBase.Token("Err_" + (res.TORNEVANData.o_Error * -1).ToString(), Options.Lang);
                        if (res.TORNEVANData.o_Err != "")
                        {
                            CalcErrorTxtOpPoint = CalcErrorTxtOpPoint + ": " + res.TORNEVANData.o_Err;
                        }
                        CalcErrorTxtOpPoint = opPointStr[i] + ": " + CalcErrorTxtOpPoint + " [" + (res.TORNEVANData.o_Error * -1).ToString() + "]";
                        Output.FatalErrorNrOpPoint[i] = res.TORNEVANData.o_Error;
                        Output.FatalErrorTxtOpPoint[i] = CalcErrorTxtOpPoint;
                        res.CapStepNo = 0;
                    }
                    else
                    {
                        // Successful points copy the performance values from o_PerformanceData
                        // into the named result fields.
                        res.CRStepNo = 1;

                        res.ComprType = res.TORNEVANData.o_PerformanceData.o_Typ;

                        res.Capacity = res.TORNEVANData.o_PerformanceData.o_Q0;
                        res.CapacityEvap = res.TORNEVANData.o_PerformanceData.o_QU;
                        res.CapacityCond = res.TORNEVANData.o_PerformanceData.o_QC;           
                        res.CapacityCondH = res.TORNEVANData.o_PerformanceData.o_QH;        
                        res.PowerConsum = res.TORNEVANData.o_PerformanceData.o_PwR;
                        res.COP = res.TORNEVANData.o_PerformanceData.o_COPw;
                        res.MassFlow = res.TORNEVANData.o_PerformanceData.o_MHD;
                        res.MassFlowLow = res.TORNEVANData.o_PerformanceData.o_MND;
                        res.MassFlowECO = res.TORNEVANData.o_PerformanceData.o_ME;
                        res.CapacitySubc = res.TORNEVANData.o_PerformanceData.o_QS;
                        res.PressECO = res.TORNEVANData.o_PerformanceData.o_PE;
                        // The liquid temperature source depends on Input.SubcMethod: ECO takes
                        // o_TL, and every other method takes o_TCout.
                        res.TempLiquid = (Input.SubcMethod == enSubcMethod.ECO) ? res.TORNEVANData.o_PerformanceData.o_TL : res.TORNEVANData.o_PerformanceData.o_TCout;
                        res.TempHotGas = res.TORNEVANData.o_PerformanceData.o_THcool;
                        res.CapacityAddc = res.TORNEVANData.o_PerformanceData.o_QA;
                        res.OilVolFlow = res.TORNEVANData.o_PerformanceData.o_VOL;
                        res.OilCoolOutlTemp = res.TORNEVANData.o_PerformanceData.o_TOL;
                        res.NormTxt = GetNormen();
                        // The flag is true only when bit 16 (value 65536) of o_Hint1 is set. Other
                        // bits do not affect it.
                        res.ShowAsercomCert = (res.TORNEVANData.o_Hint1 & 65536) != 0;

                        Input.LastOpMode = res.OpMode;
                        res.CapStepNo = 1;
                    }

                    // The error number, error text and three hint words are copied for failed and
                    // successful points alike. GetHintTxt then builds the hint texts in the
                    // current language.
                    res.ErrorNr = res.TORNEVANData.o_Error;
                    res.ErrorTxt = res.TORNEVANData.o_Err;
                    res.Hint1 = res.TORNEVANData.o_Hint1;
                    res.Hint2 = res.TORNEVANData.o_Hint2;
                    res.Hint3 = res.TORNEVANData.o_Hint3;

                    res.GetHintTxt(this.Options.Lang);

                    Output.CalcResList.Add(res);
                }

                // The overall hints from the design call are stored apart from the per-point
                // hints.
                Output.Hint1 = CalcTORNEVAN.Hint1;
                Output.Hint2 = CalcTORNEVAN.Hint2;
                Output.Hint3 = CalcTORNEVAN.Hint3;

                // The matrix is built only on success because it reads CalcResList, starting with
                // its first entry.
                GetResultMatrix();
            }
            else
            {
                // if error occurs instead of result
                Output.FatalErrorNr = ireturn;
                Output.FatalErrorTxt = CalcErrorTxt;

                // When the compressor type was chosen by hand, the matrix is replaced by two
                // single-cell rows that link to the next and the previous type in Input.ComprList.
                // With ComprList A, B, C and ComprType B, FindIndex gives 1, so the first row
                // links C and the second links A. If ComprType is last, the first row keeps the
                // plain empty cell. If it is not found, FindIndex gives -1, the first row links
                // the first entry and the second stays empty.
                if (!Input.Flags_PreselCapa)
                {
                    // add line for NextHigherComprType
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> mxline = new List<ResultMatrixCell>();
                    ResultMatrixCell cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int idx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);  

                        if (idx < Input.ComprList.Count - 1)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_GR";
                            cell.Link = Input.ComprList[idx + 1];
                        }

                    }

                    mxline.Add(cell);
                    Output.ResMatrix.Mx.Add(mxline);

                    // add line for PreviousHigherComprType
                    mxline = new List<ResultMatrixCell>();
                    cell = new ResultMatrixCell();
                    cell.Text1 = "";
                    cell.Style = "";
                    if (Input.ComprList.Count > 0)
                    {
                        int idx = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (idx> 0)
                        {
                            cell = new ResultMatrixCell();
                            cell.Special = "TYPVORG_KL";
                            cell.Link = Input.ComprList[idx - 1];
                        }
                    }

                    mxline.Add(cell);
                    Output.ResMatrix.Mx.Add(mxline);
                }
            }

            // The preset list is built on both paths, so the input summary appears even when the
            // calculation failed.
            GetPresetList();

            // With forTechData left false, the dictionary holds the compressor names from the
            // results, or Input.ComprType when there are none. Because it is a SortedDictionary,
            // First() returns the entry with the lowest key in the default string order, which
            // need not belong to the first result.
            SortedDictionary<string, string> conss = GetListOfUsedProducts(true);

            if (conss.Count > 0)
            {
                Input.TechData_SelectedType = conss.First().Value;
            }
        }

        /// <summary>
        /// Runs the design with the third argument true. It returns a new OpPointResult whose only
        /// set field is ErrorNr, and only when the call returned a negative code or threw. An
        /// exception becomes a fixed negative code. On success the returned result holds no values
        /// from the calculation.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult res = new OpPointResult();

            SACP_Design CalcTORNEVAN = new SACP_Design(Input, Options, true);

            int ireturn = 0;
            try
            {
                ireturn = CalcTORNEVAN.Invoke();
            }
            catch (Exception)
            {
                ireturn = -999959;
            }

            if (ireturn < 0)
            {
                res.ErrorNr = ireturn;
            }

            return res;
        }

        /// <summary>
        /// Builds the input summary as two parallel lists, a legend and a value. Every legend entry
        /// is paired with exactly one value entry, so equal indexes belong together, and blank
        /// pairs act as spacers. The values come from the same list and edit getters the UI uses,
        /// called with reset false. Several of those getters still write a fallback into Input when
        /// the stored value matches no entry, so building the summary can change Input.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new List<string>();
            Output.PresetValues = new List<string>();
            // Shown instead of a number when the compressor count is 0 or less; 0 is the value of
            // the Auto entry in GetTornevanCompressorCount.
            string autoToken = DataBase.Token("TORNEVAN_Auto_Mode", Options.Lang);

            if (Input.Flags_PreselCapa)
            {
                GetPresetList_Fill("LEIST");
            }

            GetPresetList_Fill("REF");
            // GetTornevanApplications always adds three entries and falls back to index 0, so
            // NewItemIndex is a valid index here.
            GetGenericListResult<enTornevanApplication> tornevanApp = GetTornevanApplications(false);
            Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Application", Options.Lang));
            Output.PresetValues.Add(DataBase.Token(tornevanApp.Data[tornevanApp.NewItemIndex].text, Options.Lang));

            Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Num_Compressors", Options.Lang));
            Output.PresetValues.Add(Input.TornevanCompressorCount <= 0 ? autoToken : Input.TornevanCompressorCount.ToString());

            // With capacity preselection the VSD mode is listed, otherwise the compressor type.
            // GetTornevanCompressorList runs first because, when nothing matches, it sets
            // Input.ComprType to the last listed type, which the following lines then show.
            if (Input.Flags_PreselCapa)
            {
                GetGenericListResult<enTornevanVsdMode> sel = GetTornevanVsdModeList(false);
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_VSD_Setting", Options.Lang));
                Output.PresetValues.Add(DataBase.Token(sel.Data[sel.NewItemIndex].text, Options.Lang));
            }
            else
            {
                GetTornevanCompressorList(false);

                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Compressor", Options.Lang));
                Output.PresetValues.Add(Input.ComprType);
            }

            // The frequency text is added as listed, without a token lookup.
            GetPowerFreqListResult sel1 = GetPowerFreqList(false);

            Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Power_Frequency", Options.Lang));
            Output.PresetValues.Add(sel1.Data[sel1.NewItemIndex].text);

            Output.PresetLegend.Add("");
            Output.PresetValues.Add("");

            // Adds one section per compressor. With an automatic count of 0 the loop is skipped
            // and no per-compressor lines appear. Each section starts with a numbered heading such
            // as '---- 1 ----' and ends with a blank pair.
            for (int i = 0; i < Input.TornevanCompressorCount; i++)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Compressor", Options.Lang));
                Output.PresetValues.Add(string.Format("---- {0} ----", i + 1));

                GetGenericListResult<enTornevanMotorSetting> ms = GetTornevanMotorSettings(false, i);
                // Listed only when the getter marks it visible. The entry's localize flag decides
                // whether its text goes through a token lookup or is shown as it is.
                if (ms.Visible)
                {
                    Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Motor_Setting", Options.Lang));
                    string val = ms.Data[ms.NewItemIndex].localize ? DataBase.Token(ms.Data[ms.NewItemIndex].text, Options.Lang) :
                                                                    ms.Data[ms.NewItemIndex].text;
                    Output.PresetValues.Add(val);
                }

                // The frequency is listed only when the edit is enabled. That never happens with
                // preselection, and otherwise only for compressors within the count whose setting
                // is not Direct.
                EditResult vsd = GetTornevanCompressorFrequency(false, i);
                if (vsd.Enabled)
                {
                    Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Compressor_Freq", Options.Lang));
                    Output.PresetValues.Add(vsd.Text);
                }

                GetGenericListResult<double> sm = GetTornevanMotorList(false, i);
                if (sm.Visible)
                {
                    Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Motor_Size", Options.Lang));
                    string val = sm.Data[sm.NewItemIndex].localize ? DataBase.Token(sm.Data[sm.NewItemIndex].text, Options.Lang) :
                                                                    sm.Data[sm.NewItemIndex].text;
                    Output.PresetValues.Add(val);
                }
                Output.PresetLegend.Add("");
                Output.PresetValues.Add("");
            }

            // The subcooling method, subcooling, oil cooler, coolant and coolant inlet lines each
            // depend on the Visible or Enabled flag of their getter. The ?? guards turn a null
            // entry text into an empty value.
            GetGenericListResult<enSubcMethod> subc = GetTornevanSubcoolingMethod(false);
            if (subc.Visible)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Subcooling_Method", Options.Lang));
                Output.PresetValues.Add(subc.Data[subc.NewItemIndex].text);
            }

            EditResult liq = GetTempLiquidEdit(false);
            if (liq.Enabled)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Subcooling", Options.Lang));
                Output.PresetValues.Add(liq.Text + " " + liq.Unit);
            }

            GetGenericListResult<string> coo = GetTornevanOilCooler(false);
            if (coo.Visible)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Oil_Cooler", Options.Lang));
                Output.PresetValues.Add(coo.Data[coo.NewItemIndex].text ?? "");
            }

            GetGenericListResult<enCoolant> cool = GetTornevanOilCoolerCoolant(false);
            if (cool.Visible)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Oil_Cooler_Coolant", Options.Lang));
                Output.PresetValues.Add(cool.Data[cool.NewItemIndex].text ?? "");
            }

            EditResult che = GetTornevanCoolantInletTemp(false);
            if (che.Enabled)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Oil_Cooler_Coolant_In", Options.Lang));
                Output.PresetValues.Add(che.Text + " " + che.Unit);
            }

            // The coolant flag line is always added. Its legend is the selected flag's own
            // caption, either outlet temperature or volume flow. Its value is the matching edit
            // text with the unit appended without a space.
            GetGenericListResult<enTornevanOilCoolerFlag> oilOutVol = TornevanGetOilCoolerCoolantFlag(false);
            EditResult oilOutValue = TornevanGetOilCoolerCoolantFlagValue(false);
            Output.PresetLegend.Add(oilOutVol.Data[oilOutVol.NewItemIndex].text);
            Output.PresetValues.Add(oilOutValue.Text + oilOutValue.Unit);

            GetGenericListResult<string> sep = GetTornevanOilSeparator(false);
            if (sep.Visible)
            {
                Output.PresetLegend.Add(DataBase.Token("TORNEVAN_Oil_Separator", Options.Lang));
                Output.PresetValues.Add(sep.Data[sep.NewItemIndex].text ?? "");
            }
        }

        /// <summary>
        /// Adds one matrix row built from plain strings. Every row starts with an unstyled empty
        /// cell, followed by one cell per string in the given style, with null or empty strings
        /// becoming empty text. With addDownLoad, a DOWNLD special cell closes the row. For
        /// example, style STD_leg and columns {"Q", null} give a blank cell, "Q" and an empty
        /// STD_leg cell.
        /// </summary>
        private void AddResultMatrixLine(string style, string[] columns, bool addDownLoad = false)
        {
            List<ResultMatrixCell> mxline = new List<ResultMatrixCell>();

            ResultMatrixCell cell = new ResultMatrixCell();
            cell.Style = "";
            cell.Text1 = "";
            mxline.Add(cell);

            foreach (string column in columns)
            {
                cell = new ResultMatrixCell();
                cell.Style = style;
                cell.Text1 = string.IsNullOrEmpty(column) ? "" : column;
                mxline.Add(cell);
            }
            
            if (addDownLoad)
            {
                cell = new ResultMatrixCell();
                cell.Style = "";
                cell.Special = "DOWNLD";
                mxline.Add(cell);
            }

            Output.ResMatrix.Mx.Add(mxline);
        }

        /// <summary>
        /// Adds one row from prepared cells. Null entries become new empty cells so the row keeps
        /// its width. A non-null style is written onto every cell, including cells passed in by the
        /// caller, which are changed in place.
        /// </summary>
        private void AddResultMatrixLine(ResultMatrixCell[] cells, string style = null)
        {
            List<ResultMatrixCell> mxline = new List<ResultMatrixCell>();

            ResultMatrixCell cell = new ResultMatrixCell();
            cell.Style = "";
            cell.Text1 = "";
            mxline.Add(cell);

            foreach (ResultMatrixCell it in cells)
            {
                cell = it ?? new ResultMatrixCell();
                if (style != null)
                    cell.Style = style;

                mxline.Add(cell);
            }

            Output.ResMatrix.Mx.Add(mxline);
        }

        /// <summary>
        /// Builds the title row for the preselection layout. The link in the second cell depends on
        /// Output.ResultView: RESDET shows the overview link, RESDET-PDF shows no link, and every
        /// other view shows the detail link. RESDET-PDF takes the detail branch first, but its cell
        /// is then set to null.
        /// </summary>
        private void AddResultMatrix_LV_Title(string token)
        {
            string link1 ;
            string link2;

            if (Output.ResultView != "RESDET")
            {
                link1 = "GLOB_Detail";
                link2 = "LINK_DETAIL";
            }
            else
            {
                link1 = "PARACC_Overv";
                link2 = "LINK_OVERVIEW";
            }

            // Sized to at least two cells so that index 1 exists even with no results. Cells left
            // null become empty HDLN1 cells in AddResultMatrixLine.
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Math.Max(1, Output.CalcResList.Count)];

            cells[0] = new ResultMatrixCell(DataBase.Token(token, Options.Lang), "", "HDLN1");
            if (Output.ResultView != "RESDET-PDF")
            {
                cells[1] = new ResultMatrixCell(DataBase.Token(link1, Options.Lang), "", "HDLN1");
                cells[1].Special = link2;
            }
            else
            {
                cells[1] = null;
            }

            AddResultMatrixLine(cells, "HDLN1");

        }

        /// <summary>
        /// Builds one column per result showing its type. In header mode the legend is blank and
        /// the style is TORDALIO1. Otherwise the legend is translated and each type cell becomes a
        /// TYPVORG link whose Link holds the zero-based result index as text, so the first column
        /// links "0". A null result leaves an empty cell.
        /// </summary>
        private void AddResultMatrix_LV_HdrTornevanTyp(bool hdr)
        {
            string style = hdr ? "TORDALIO1" : "STD3_leg";
            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(hdr ? "" : DataBase.Token("TORNEVAN_TORNEVAN", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_PerformanceData.o_Typ, "", style);
                    if (!hdr)
                    {
                        cells[i + 1].Special = "TYPVORG";
                        cells[i + 1].Link = i.ToString();
                    }
                }
                else
                {
                    cells[i + 1] = null;
                }
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Only the first entry of o_CompressorConfig is shown for each result.
        /// </summary>
        private void AddResultMatrix_LV_HdrCompressor()
        {
            string style = "STD_leg";
            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Compressor", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_CompressorConfig[0].i_Compressor, "", style);
                }
                else
                {
                    cells[i + 1] = null;
                }
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Shows each result's o_NumCompressor through the dimensionless unit, leaving null results
        /// as empty cells.
        /// </summary>
        private void AddResultMatrix_LV_HdrCompressorCount()
        {
            string style = "STD_leg";
            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_CompressorCount", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_NumCompressor, 0, enUnits.Dimensionless, Options, style);
                }
                else
                {
                    cells[i + 1] = null;
                }
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Builds one row for compressor index compr, labelled with the one-based number, so compr
        /// 0 is captioned with 1. A result contributes a value only when it has more compressors
        /// than compr, and the row is added only if at least one result does. With results of 2 and
        /// 3 compressors, compr 2 fills just the second column. With only 2-compressor results, no
        /// row is added.
        /// </summary>
        private void AddResultMatrix_LV_HdrMotor(int compr)
        {
            string style = "STD_leg";
            int count = Output.CalcResList.Count;

            bool ok = false;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Motor", Options.Lang) + " " + (compr + 1).ToString(), "", style);

            for (int i = 0; i < count; i++)
            {
                cells[i + 1] = null;

                OpPointResult res = Output.CalcResList[i];
                if (res != null && compr < res.TORNEVANData.o_NumCompressor)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_CompressorConfig[compr].i_MotorSize, 0, enUnits.Power, Options, style);
                    ok = true;
                }
            }

            if (ok)
            {
                AddResultMatrixLine(cells);
            }
        }

        /// <summary>
        /// Builds a string row of motor settings for compressor compr, in the same way as the motor
        /// size row. The style is STD3_leg when no result has a compressor after compr, and STD_leg
        /// otherwise. With every result at 2 compressors, compr 0 gives STD_leg because 1 &lt; 2,
        /// compr 1 gives STD3_leg because 2 &lt; 2 fails, and compr 2 adds no row.
        /// </summary>
        private void AddResultMatrix_LV_HdrMotorSetting(int compr)
        {
            int count = Output.CalcResList.Count;

            bool ok = false;
            bool first = true;
            string[] cells = new string[1 + count];
            cells[0] = DataBase.Token("TORNEVAN_Motor_Setting", Options.Lang) + " " + (compr + 1).ToString();

            for (int i = 0; i < count; i++)
            {
                cells[i + 1] = null;

                OpPointResult res = Output.CalcResList[i];
                if (res != null && compr < res.TORNEVANData.o_NumCompressor)
                {
                    // The raw i_VSD number is cast to the setting enum and turned into text for
                    // the current power frequency.
                    cells[i + 1] = Converter.TornevanMotorSetting((enTornevanMotorSetting)res.TORNEVANData.o_CompressorConfig[compr].i_VSD, Input.PowerFrequence);

                    ok = true;
                    if (compr + 1 < res.TORNEVANData.o_NumCompressor)
                    {
                        first = false;
                    }
                }
            }

            if (ok)
            {
                AddResultMatrixLine(first ?  "STD3_leg" : "STD_leg", cells);
            }
        }

        /// <summary>
        /// These configuration rows each read one field of every result's oil cooler or oil
        /// separator data and leave an empty cell for a null result. Only this oil cooler row uses
        /// STD3_leg.
        /// </summary>
        private void AddResultMatrix_LV_HdrOilCooler()
        {
            string style = "STD3_leg";

            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                cells[i + 1] = null;
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_OilCoolerData.o_Type, "", style);
                }
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrix_LV_HdrOilSeparator()
        {
            string style = "STD_leg";

            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Separator", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                cells[i + 1] = null;
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_OilSeparatorData.o_Typ, "", style);
                }
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrix_LV_HdrOilVolume()
        {
            string style ="STD_leg";

            int count = Output.CalcResList.Count;
            ResultMatrixCell[] cells = new ResultMatrixCell[1 + count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Volume", Options.Lang), "", style);

            for (int i = 0; i < count; i++)
            {
                cells[i + 1] = null;
                OpPointResult res = Output.CalcResList[i];
                if (res != null)
                {
                    // The oil volume goes through the Volume unit, so the unit system in Options
                    // decides how it is displayed.
                    cells[i + 1] = new ResultMatrixCell(res.TORNEVANData.o_OilSeparatorData.o_OilVolume, 1, enUnits.Volume, Options, style);
                }
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Builds the title row for the single-type layout. In RESDET and RESDET-PDF the row widens
        /// to the given result's compressor count when that exceeds the number of results, so it
        /// matches the compressor columns below. The second cell holds the overview or detail link,
        /// or null in RESDET-PDF.
        /// </summary>
        private void AddResultMatrixTitle(string token, OpPointResult result, bool addDownLoad)
        {
            int numCompr = Output.CalcResList.Count;
            string link1, link2;
            
            if (Output.ResultView != "RESDET" && Output.ResultView != "RESDET-PDF")
            {
                link1 = "GLOB_Detail";
                link2 = "LINK_DETAIL";
            }
            else
            {
                link1 = "PARACC_Overv";
                link2 = "LINK_OVERVIEW";
                if (numCompr < result.TORNEVANData.o_NumCompressor)
                {
                    numCompr = result.TORNEVANData.o_NumCompressor;               
                }
            }

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + numCompr];

            cells[0] = new ResultMatrixCell(DataBase.Token(token, Options.Lang), "", "HDLN1");
            if (Output.ResultView != "RESDET-PDF")
            {
                cells[1] = new ResultMatrixCell(DataBase.Token(link1, Options.Lang), "", "HDLN1");
                cells[1].Special = link2;
            }
            else
            {
                cells[1] = null;
            }

            AddResultMatrixLine(cells, "HDLN1");

        }

        /// <summary>
        /// Builds the type row for the single-type layout. Without hdr it is a configuration row
        /// sized to the compressor count, with the type in the first data column. With hdr the type
        /// becomes the legend, and each result column shows its operating point as evaporating and
        /// condensing temperature with units, joined by ' | '. A column beyond the defined points
        /// shows just ' | '.
        /// </summary>
        private void AddResultMatrixHdrTornevanTyp(OpPointResult result, bool hdr)
        {
            string[] cells;

            if (!hdr)
            {
                cells = new string[1 + result.TORNEVANData.o_NumCompressor];
                cells[0] = DataBase.Token("TORNEVAN_TORNEVAN", Options.Lang);
                cells[1] = result.TORNEVANData.o_PerformanceData.o_Typ;
            }
            else
            {
                cells = new string[1 + Output.CalcResList.Count];
                cells[0] = result.TORNEVANData.o_PerformanceData.o_Typ;
   
                // Column 0 of each row is read as the evaporating temperature and column 1 as the
                // condensing temperature, the same way the T0 and Tc data rows read them.
                double[,] op = Input.GetTornevanOpPoints();

                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    string t0 = "";
                    string tc = "";

                    if (i < op.GetLength(0))
                    {
                        t0 = Converter.DblStr(op[i, 0], Options.DecimalCharMode, false, 1) + Converter.Units(enUnits.T, Options.UnitSystem == enUnitSystem.IP);
                        tc = Converter.DblStr(op[i, 1], Options.DecimalCharMode, false, 1) + Converter.Units(enUnits.T, Options.UnitSystem == enUnitSystem.IP);
                    }
                    
                    cells[i + 1] = t0 + " | " + tc; 
                }
            }

            AddResultMatrixLine(hdr ? "TORDALIO1" : "STD3_leg", cells);
        }

        /// <summary>
        /// Columns follow the compressor positions of one configuration. Two compressor cells are
        /// always written, so the result needs at least two compressors. A third is written only
        /// when the row has room for it, that is, with three or more compressors.
        /// </summary>
        private void AddResultMatrixHdrCompressor(OpPointResult result)
        {
            string[] cells = new string[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = DataBase.Token("TORNEVAN_Compressor", Options.Lang);
            cells[1] = result.TORNEVANData.o_CompressorConfig[0].i_Compressor;
            cells[2] = result.TORNEVANData.o_CompressorConfig[1].i_Compressor;
            if (cells.Length > 3)
            {
                cells[3] = result.TORNEVANData.o_CompressorConfig[2].i_Compressor;
            }


            AddResultMatrixLine("STD_leg", cells);
        }

        private void AddResultMatrixHdrMotor(OpPointResult result)
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Motor", Options.Lang), "", style);
            cells[1] = new ResultMatrixCell(result.TORNEVANData.o_CompressorConfig[0].i_MotorSize, 0, enUnits.Power, Options, style);
            cells[2] = new ResultMatrixCell(result.TORNEVANData.o_CompressorConfig[1].i_MotorSize, 0, enUnits.Power, Options, style);
            if (cells.Length > 3)
            {
                cells[3] = new ResultMatrixCell(result.TORNEVANData.o_CompressorConfig[2].i_MotorSize, 0, enUnits.Power, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Uses the same layout as the compressor row, but the third setting is gated by
        /// Input.TornevanCompressorCount instead of the row length.
        /// </summary>
        private void AddResultMatrixHdrMotorSetting(OpPointResult result)
        {
            string[] cells = new string[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = DataBase.Token("TORNEVAN_Motor_Setting", Options.Lang);
            cells[1] = Converter.TornevanMotorSetting((enTornevanMotorSetting)result.TORNEVANData.o_CompressorConfig[0].i_VSD, Input.PowerFrequence);
            cells[2] = Converter.TornevanMotorSetting((enTornevanMotorSetting)result.TORNEVANData.o_CompressorConfig[1].i_VSD, Input.PowerFrequence);
            if (Input.TornevanCompressorCount > 2)
            {
                cells[3] = Converter.TornevanMotorSetting((enTornevanMotorSetting)result.TORNEVANData.o_CompressorConfig[2].i_VSD, Input.PowerFrequence);
            }

            AddResultMatrixLine("STD3_leg", cells);
        }

        /// <summary>
        /// Only the first data column carries the type. The others stay null and become empty cells
        /// in the row style.
        /// </summary>
        private void AddResultMatrixHdrOilCooler(OpPointResult result)
        {
            string style = "STD3_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler", Options.Lang), "", style);
            cells[1] = new ResultMatrixCell(result.TORNEVANData.o_OilCoolerData.o_Type, "", style);

            AddResultMatrixLine(cells, style);
        }

        private void AddResultMatrixHdrOilSeparator(OpPointResult result)
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Separator", Options.Lang), "", style);
            cells[1] = new ResultMatrixCell(result.TORNEVANData.o_OilSeparatorData.o_Typ, "", style);

            AddResultMatrixLine(cells, style);
        }

        private void AddResultMatrixHdrOilVolume(OpPointResult result)
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + result.TORNEVANData.o_NumCompressor];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Volume", Options.Lang), "", style);
            cells[1] = new ResultMatrixCell(result.TORNEVANData.o_OilSeparatorData.o_OilVolume, 1, enUnits.Volume, Options, style);

            AddResultMatrixLine(cells, style);
        }

        /// <summary>
        /// Headline of the data section, showing the first result's type. The remaining cells are
        /// empty HDLN1 cells.
        /// </summary>
        private void AddResultMatrixDataHdrTornevanTyp()
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = Output.CalcResList[0].TORNEVANData.o_PerformanceData.o_Typ;
            AddResultMatrixLine("HDLN1", cells, false);
        }

        /// <summary>
        /// Columns beyond the available point names show '--'.
        /// </summary>
        private void AddResultMatrixDataOpPoints()
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = DataBase.Token("TORNEVAN_Operating_Point", Options.Lang);
            string[] nam = Input.GetTornevanOpPointNames();
            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = (i < nam.Length) ? nam[i] : "--";
            }
            AddResultMatrixLine("STD3_leg", cells);
        }

        /// <summary>
        /// Shows the evaporating temperature of each operating point, taken from Input instead of
        /// the results. A column without a matching point row shows 0.0.
        /// </summary>
        private void AddResultMatrixDataT0()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Evaporation", Options.Lang), "", style);

            double[,] op = Input.GetTornevanOpPoints();

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell((i < op.GetLength(0)) ? op[i, 0] : 0.0, 1, enUnits.T, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Built like the evaporating row, but reads column 1 of the operating point array.
        /// </summary>
        private void AddResultMatrixDataTc()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Condensing", Options.Lang), "", style);

            double[,] op = Input.GetTornevanOpPoints();

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell((i < op.GetLength(0)) ? op[i, 1] : 0.0, 1, enUnits.T, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataHdr(string token, OpPointResult result)
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = DataBase.Token(token, Options.Lang);
            AddResultMatrixLine("HDLN1", cells, false);
        }

        /// <summary>
        /// Builds the capacity row in two styles. In header mode the legend uses TORDALIO2l, inner
        /// columns TORDALIO2 and the last column TORDALIO2r, so three results give l, plain, plain,
        /// r. Otherwise every cell uses STD_leg. The style variable is reassigned inside the loop,
        /// so the legend cell has to be built before the loop.
        /// </summary>
        private void AddResultMatrixDataCoolingCapacity(bool hdr)
        {
            string style = hdr ? "TORDALIO2l" : "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Cooling_Capacity", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                if (hdr)
                {
                    if (i == (Output.CalcResList.Count - 1))
                        style = "TORDALIO2r";
                    else
                        style = "TORDALIO2";
                }
                cells[i+1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_Q0, -1, enUnits.Capacity, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataShaftPower()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Shaft_Power", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i+1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_PwR, -1, enUnits.Power, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataCondenserCapacity()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Condenser_Capacity", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_QC, -1, enUnits.Capacity, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Built like the capacity row, using the b-suffixed styles in header mode and STD3_leg
        /// otherwise.
        /// </summary>
        private void AddResultMatrixDataEER(bool hdr)
        {
            string style = hdr ? "TORDALIO2lb" : "STD3_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_EER", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                if (hdr)
                {
                    if (i == (Output.CalcResList.Count - 1))
                        style = "TORDALIO2br";
                    else
                        style = "TORDALIO2b";
                }
                cells[i+1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_COPw, -1, enUnits.Dimensionless, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// The text comes from Input.TornevanSubcoolingMethod, so every column shows the same
        /// value. A method other than the three handled cases leaves the cells null, and they show
        /// as empty.
        /// </summary>
        private void AddResultMatrixDataOperatingMode()
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = DataBase.Token("TORNEVAN_Subcooling_Method", Options.Lang);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                switch (Input.TornevanSubcoolingMethod)
                {
                    case enSubcMethod.openECO:
                        cells[i+1] = DataBase.Token("TORNEVAN_Open_Eco", Options.Lang);
                        break;

                    case enSubcMethod.closedEco:
                        cells[i + 1] = DataBase.Token("TORNEVAN_Closed_Eco", Options.Lang);
                        break;

                    case enSubcMethod.naturalSC:
                        cells[i+1] = DataBase.Token("TORNEVAN_Natural_Subcooling", Options.Lang);
                        break;
                }
            }

            AddResultMatrixLine("STD_leg", cells);
        }

        /// <summary>
        /// With natural subcooling the row shows the liquid temperature o_TCout. With either
        /// economizer it shows the saturated economizer temperature o_TE under its own caption.
        /// GetResultMatrix passes true for natural subcooling, so this row then takes STD3_leg
        /// because the economizer rows after it are left out.
        /// </summary>
        private void AddResultMatrixDataLiquidTemp(bool separatorLine)
        {
            string style = separatorLine ? "STD3_leg" : "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];

            bool isNaturalSubcooling = Input.TornevanSubcoolingMethod == enSubcMethod.naturalSC;
            string token = isNaturalSubcooling ? "TORNEVAN_Liquid_Temp" : "TORNEVAN_Satuated_Eco_Temp";
            cells[0] = new ResultMatrixCell(DataBase.Token(token, Options.Lang), "", style);
            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(isNaturalSubcooling ? Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_TCout : Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_TE, -1, enUnits.T, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// GetResultMatrix adds this row and the next two economizer rows only when the method is
        /// not natural subcooling.
        /// </summary>
        private void AddResultMatrixLiqSubCoolAfterEco()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_LiqSubCool_After_Eco", Options.Lang), "", style);
            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_TL, -1, enUnits.T, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataCapacity()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Eco_Capacity", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_QS, -1, enUnits.Capacity, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataPresuureEco()
        {
            string style = "STD3_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Pressure_Eco", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_PE, -1, enUnits.Press, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataMassFlowHP()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Massflow_HP", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_MHD, -1, enUnits.MassF, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// As with the liquid temperature row, separatorLine switches to STD3_leg. GetResultMatrix
        /// sets it for natural subcooling, when the economizer mass flow row that would follow is
        /// left out.
        /// </summary>
        private void AddResultMatrixDataMassFlowLP(bool separatorLine)
        {
            string style = separatorLine ? "STD3_leg" : "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Massflow_LP", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_MND, -1, enUnits.MassF, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataMassFlowEco()
        {
            string style = "STD3_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Massflow_Eco", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_ME, -1, enUnits.MassF, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Shows o_THcool of each result, the same field that CalculateSingle stores as TempHotGas.
        /// </summary>
        private void AddResultMatrixDataDgtCooled()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_DGT_cooled", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_THcool, -1, enUnits.T, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Builds the frequency row for compressor index. The first result's compressor count
        /// decides whether the row appears. Each column is filled only when that result's
        /// o_CompressorConfig has the index. The value is i_Speed divided by 60, so a speed of 3000
        /// shows as 50 in frequency units.
        /// </summary>
        private void AddResultMatrixDataDgtCooled(int index)
        {
            if (index < Output.CalcResList[0].TORNEVANData.o_NumCompressor)
            {
                string style = "STD_leg";

                ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
                cells[0] = new ResultMatrixCell(string.Format("{0} {1}", DataBase.Token("TORNEVAN_Compressor", Options.Lang), (index + 1)), "", style);

                for (int i = 0; i < Output.CalcResList.Count; i++)
                {
                    if (index < Output.CalcResList[i].TORNEVANData.o_CompressorConfig.Length)
                    {
                        cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_CompressorConfig[index].i_Speed / 60, 0, enUnits.Freq, Options, style);
                    }
                }

                AddResultMatrixLine(cells);
            }
        }

        /// <summary>
        /// With preselection the type cell is left empty. Otherwise it shows the first result's oil
        /// cooler type in the first data column.
        /// </summary>
        private void AddResultMatrixDataHdrOilCooler()
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = DataBase.Token("TORNEVAN_Oil_Cooler", Options.Lang);
            cells[1] = Input.Flags_PreselCapa ? "" : Output.CalcResList[0].TORNEVANData.o_OilCoolerData.o_Type;
            AddResultMatrixLine("HDLN1", cells, false);
        }

        private void AddResultMatrixDataOilCoolerCapacity()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Capacity", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_Capacity, 0, enUnits.Capacity, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerLoad()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Load", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_Load, 1, enUnits.PercentAmount, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerVolumeFlowTotal()
        {
            string style ="STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Volume_Flow", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_VOL, 1, enUnits.VolumeFlow, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerVolumeFlowCooler()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Oil_Vol", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_OilVolumeFlow, 1, enUnits.VolumeFlow, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerPressureDropCoolant()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_PressureDrop_Coolant", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_CoolantPressureDrop, 3, enUnits.Press, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerOilTemp()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Temperatures_Oil", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                // Inlet and outlet temperatures share one cell as 'inlet // outlet', each with one
                // decimal. The temperature unit goes into the unit part of the cell.
                string retVal = string.Format("{0} // {1}",
                                        Converter.DblStr(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_OilInletTemp, Options.DecimalCharMode, false, 1),
                                        Converter.DblStr(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_OilOutletTemp, Options.DecimalCharMode, false, 1));
                cells[i + 1] = new ResultMatrixCell(retVal, Converter.Units(enUnits.T, Options.IpUnits), style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerCoolantVolume()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Coolant_Vol", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_CoolantVolumeFlow, 1, enUnits.VolumeFlow, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataOilCoolerCollantTemp()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Cooler_Temperatures_Coolant", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                string retVal = string.Format("{0} // {1}",
                                        Converter.DblStr(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_CoolantInletTemp, Options.DecimalCharMode, false, 1),
                                        Converter.DblStr(Output.CalcResList[i].TORNEVANData.o_OilCoolerData.o_CoolantOutletTemp, Options.DecimalCharMode, false, 1));
                cells[i + 1] = new ResultMatrixCell(retVal, Converter.Units(enUnits.T, Options.IpUnits), style);
            }

            AddResultMatrixLine(cells);
        }

        private void AddResultMatrixDataHdrOilSeparator()
        {
            string[] cells = new string[1 + Output.CalcResList.Count];
            cells[0] = DataBase.Token("TORNEVAN_Oil_Separator", Options.Lang);
            cells[1] = Input.Flags_PreselCapa ? "" : Output.CalcResList[0].TORNEVANData.o_OilSeparatorData.o_Typ;
            AddResultMatrixLine("HDLN1", cells, false);
        }

        private void AddResultMatrixDataOilSeparatorLoad()
        {
            string style = "STD_leg";

            ResultMatrixCell[] cells = new ResultMatrixCell[1 + Output.CalcResList.Count];
            cells[0] = new ResultMatrixCell(DataBase.Token("TORNEVAN_Oil_Separator_Load", Options.Lang), "", style);

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                cells[i + 1] = new ResultMatrixCell(Output.CalcResList[i].TORNEVANData.o_OilSeparatorData.o_Load, -1, enUnits.PercentAmount, Options, style);
            }

            AddResultMatrixLine(cells);
        }

        /// <summary>
        /// Rebuilds the whole result matrix from CalcResList in three parts separated by EMPTY
        /// rows: an overview with type, capacity and EER, a configuration block, and the data rows.
        /// Flags_PreselCapa picks the layout. With preselection, the _LV_ helpers give one column
        /// per result, possibly of different types. Without it, the single-type helpers lay out the
        /// compressors of the first result. Configuration details appear only in the RESDET and
        /// RESDET-PDF views. The list must hold at least one result, because its first entry is
        /// read.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();

            OpPointResult result0 = Output.CalcResList[0];

            bool noEconomizer = Input.TornevanSubcoolingMethod == enSubcMethod.naturalSC;
            // Spacer width is one plus the compressor count. A count of 3 gives four null strings,
            // so each EMPTY row has the leading blank cell plus four styled cells; an automatic
            // count of 0 gives one.
            int numEmpty = 1 + Input.TornevanCompressorCount;

            // first add "result overview"

            if (Input.Flags_PreselCapa)
            {
                AddResultMatrix_LV_HdrTornevanTyp(true);
            }
            else
            {
                AddResultMatrixHdrTornevanTyp (result0, true);
            }

            AddResultMatrixDataCoolingCapacity(true);
            AddResultMatrixDataEER(true);

            AddResultMatrixLine("EMPTY", new string[numEmpty]);

            // now add "headline configuration"

            if (!Input.Flags_PreselCapa)
            {
                // Without preselection, the title and detail rows are built from the first result,
                // whose compressors form the columns.
                AddResultMatrixTitle("TORNEVAN_Head_Config", result0, true);
                if (Output.ResultView == "RESDET" || Output.ResultView == "RESDET-PDF")
                {
                    AddResultMatrixHdrTornevanTyp (result0, false);
                    AddResultMatrixHdrCompressor (result0);
                    AddResultMatrixHdrMotor (result0);
                    AddResultMatrixHdrMotorSetting (result0);
                    AddResultMatrixHdrOilCooler (result0);
                    AddResultMatrixHdrOilSeparator (result0);
                    AddResultMatrixHdrOilVolume (result0);
                }
            }
            else
            {
                // With preselection each result stays one column, and the per-compressor rows are
                // added only for indexes that some result reaches.
                AddResultMatrix_LV_Title("TORNEVAN_Head_Config");
                AddResultMatrix_LV_HdrTornevanTyp(false);
                if (Output.ResultView == "RESDET" || Output.ResultView == "RESDET-PDF")
                {
                    AddResultMatrix_LV_HdrCompressor();
                    AddResultMatrix_LV_HdrCompressorCount();
                    // Indexes 0 to 2 cover up to three compressors. The helpers add no row for an
                    // index that no result reaches.
                    for (int i = 0; i < 3; i++)
                    {
                        AddResultMatrix_LV_HdrMotor(i);
                        AddResultMatrix_LV_HdrMotorSetting(i);
                    }
                    AddResultMatrix_LV_HdrOilCooler();
                    AddResultMatrix_LV_HdrOilSeparator();
                    AddResultMatrix_LV_HdrOilVolume();
                }
            }

            AddResultMatrixLine("EMPTY", new string[numEmpty]);

            // now add all data lines

            if (!Input.Flags_PreselCapa)
            {
                // Operating point rows, with their evaporating and condensing temperatures, are
                // shown only without preselection.
                AddResultMatrixDataHdrTornevanTyp();
                AddResultMatrixDataOpPoints();
                AddResultMatrixDataT0();
                AddResultMatrixDataTc();
            }

            AddResultMatrixDataHdr("TORNEVAN_System_Performance", result0);
            AddResultMatrixDataCoolingCapacity(false);
            AddResultMatrixDataEER (false);
            AddResultMatrixDataShaftPower();
            AddResultMatrixDataCondenserCapacity();
            AddResultMatrixDataOperatingMode();
            AddResultMatrixDataLiquidTemp(noEconomizer);

            // Economizer rows are skipped for natural subcooling. The separator flags passed to
            // the liquid temperature and low-pressure mass flow rows keep a closing style on the
            // last row either way.
            if (!noEconomizer)
            {
                AddResultMatrixLiqSubCoolAfterEco();
                AddResultMatrixDataCapacity();
                AddResultMatrixDataPresuureEco();
            }
            AddResultMatrixDataMassFlowHP();

            AddResultMatrixDataMassFlowLP(noEconomizer);

            if (!noEconomizer)
            {
                AddResultMatrixDataMassFlowEco();
            }

            AddResultMatrixDataOilCoolerVolumeFlowTotal();
            AddResultMatrixDataDgtCooled();
            // Frequency section with one row per compressor index. Each row is skipped when the
            // first result has fewer compressors.
            AddResultMatrixDataHdr("TORNEVAN_Compressor_Freq", result0);
            AddResultMatrixDataDgtCooled(0);
            AddResultMatrixDataDgtCooled(1);
            AddResultMatrixDataDgtCooled(2);
            AddResultMatrixDataHdrOilCooler();
            AddResultMatrixDataOilCoolerCapacity();
            AddResultMatrixDataOilCoolerLoad();
            AddResultMatrixDataOilCoolerVolumeFlowCooler();
            AddResultMatrixDataOilCoolerOilTemp();
            AddResultMatrixDataOilCoolerCoolantVolume();
            AddResultMatrixDataOilCoolerPressureDropCoolant();
            AddResultMatrixDataOilCoolerCollantTemp();
            AddResultMatrixDataHdrOilSeparator();
            AddResultMatrixDataOilSeparatorLoad();
        }

        /// <summary>
        /// No standards are listed for this module. CalculateSingle stores this empty list in each
        /// result's NormTxt.
        /// </summary>
        public override List<string> GetNormen()
        {
            List<string> list = new List<string>();

            return list;
        }


        #endregion



        #region UI

        /// <summary>
        /// Appends the all, with and without options to whatever the base list holds, each compared
        /// with Input.UsesFrequencyConverter.
        /// </summary>
        public override GetGenericListResult<enOptWithOrWithout> GetUsesFrequencyConverterList()
        {
            GetGenericListResult<enOptWithOrWithout> result = base.GetUsesFrequencyConverterList();

            // prefill with ALL
            result.Add("GLOB_All", enOptWithOrWithout.ALL, Input.UsesFrequencyConverter, true);
            result.Add("GLOB_With", enOptWithOrWithout.WITH, Input.UsesFrequencyConverter, true);
            result.Add("GLOB_Without", enOptWithOrWithout.WITHOUT, Input.UsesFrequencyConverter, true);

            return result;
        }

        /// <summary>
        /// With capacity preselection only ChillerWC is offered; otherwise ChillerWC and ChillerAC
        /// are. The position of ChillerWC is remembered and used when nothing was selected or when
        /// reset is true, which is the default. The chosen type is then written to Input.UsageType.
        /// </summary>
        public override GetUsageTypeListResult GetUsageTypeList(bool reset = true)
        {
            GetUsageTypeListResult result = new GetUsageTypeListResult();

            int i = -1;
            int comfortIdx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Flags_PreselCapa)
            {
                GetUsageTypeList_Fill(result, enUsageType.ChillerWC, ref i);

                comfortIdx = i;
            }
            else
            {
                GetUsageTypeList_Fill(result, enUsageType.ChillerWC, ref i);
                comfortIdx = i;
                GetUsageTypeList_Fill(result, enUsageType.ChillerAC, ref i);
            }

            if (result.NewItemIndex < 0 || reset)
            {
                result.NewItemIndex = comfortIdx;
                result.WarningAutoChange = true;
            }

            // set to model variable
            Input.UsageType = result.Data[result.NewItemIndex].type;

            return result;
        }

        /// <summary>
        /// The base list is always requested for index 0, whatever the argument. Any (value 0), 2
        /// and 3 are then appended, and only Any passes true as the last argument.
        /// </summary>
        public override  GetGenericListResult<int> GetCompressorCountSelectionList(int i = 0)
        {
            GetGenericListResult<int> result = base.GetCompressorCountSelectionList(0);

            result.Add("GLOB_Any", 0, Input.CompressorCountSelection, true);
            result.Add("2", 2, Input.CompressorCountSelection, false);
            result.Add("3", 3, Input.CompressorCountSelection, false);
            return result;
        }

        /// <summary>
        /// Only identical non-empty strings count as the same; no looser similarity is tested. Null
        /// or empty input gives false.
        /// </summary>
        public override bool IsSameOrSimilarType(string type1, string type2)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(type1) && !string.IsNullOrEmpty(type2))
            {
                if (type1 == type2)
                {
                    result = true;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Returns the index of the first entry whose type equals the given one exactly. It returns
        /// -1 for an empty list, an empty type or no match.
        /// </summary>
        public override int FindSameOrSimilarType(List<GetComprListResult.comprdata> avtypes, string type)
        {
            int idx = -1;

            if (avtypes.Count > 0 && !string.IsNullOrEmpty(type))
            {
                idx = avtypes.FindIndex(typ => typ.type == type);
            }
            
            return idx;
        }

        /// <summary>
        /// Builds the product query for the compressor list. The application picks the name
        /// prefixes: LTP keeps the OSNA85 and OSNA95 families, MTP the OSKA85 and OSKA95 families,
        /// and any other value, such as Auto, all four. The edition filter from
        /// GetSql_EditionNotEdition is appended. Only rows with an empty old column and software
        /// '1' are kept, ordered by comprid.
        /// </summary>
        protected override string GetComprList_Sql()
        {
            // check for BEST Version
            string ed = GetSql_EditionNotEdition();

            string app1 = "and (name0 like 'OSNA85%' or name0 like 'OSNA95%') ";
            string app2 = "and (name0 like 'OSKA85%' or name0 like 'OSKA95%') ";
            string app = "and (name0 like 'OSNA85%' or name0 like 'OSNA95%' or name0 like 'OSKA85%' or name0 like 'OSKA95%') ";

            switch (Input.TornevanApplication)
            {
                case enTornevanApplication.LTP: app = app1; break;
                case enTornevanApplication.MTP: app = app2; break;
            }

            string sql = " select * from product "
                   + " where modul like '" + enModulID.TORNEVAN.ToString() + "' "
                   + app
                   + ed
                   + " and old is null "
                   + " and software like '1' "
                   + " order by comprid ";

            return sql;
        }

        /// <summary>
        /// No compressor in this module is marked as a default type.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            return false;
        }

        /// <summary>
        /// For compressors after the first in a circle, keeps only types of the same series as the
        /// type chosen for the first compressor. The index advances only when an entry is kept, so
        /// a removal does not skip the next entry. With series N, K, N and a first compressor of
        /// series N, the K entry at position 1 is removed and the following N entry is checked at
        /// that same position.
        /// </summary>
        protected override void GetCircleComprList_Filter(GetCircleComprListResult result, int circleno, int comprno)
        {
            if (comprno > 1)
            {
                CalculationInput.selpercomprdata percompr = Input.GetSelPerCompr(0, circleno);

                string typ1 = percompr.Ctype;

                enSeries ser = GetComprData(typ1).Series;

                List<GetComprListResult.comprdata> avtypes = result.GetAvailTypes(circleno, 1);

                int n = 0;
                while (n < avtypes.Count)
                {
                    if (avtypes[n].serie != ser)
                    {
                        avtypes.RemoveAt(n);
                    }
                    else 
                    {
                        n++;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a series prefix to its enum value, with the short and A-suffixed forms sharing a
        /// value. Any other string returns the enum's zero value.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            enSeries series = 0;

            switch (sr)
            {
                case  "OSK" : series = enSeries.OS_OSK; break;
                case "OSKA" : series = enSeries.OS_OSK; break;

                case  "OSN" : series = enSeries.OS_OSN; break;
                case "OSNA" : series = enSeries.OS_OSN; break;                
            }

            return series;
        }

        /// <summary>
        /// Runs OS_TechData for the given compressor and returns its o_PC value with one decimal
        /// followed by ' kW'. A non-zero return or an exception gives an empty string. ToString
        /// uses the current culture, so 12.34 becomes '12.3 kW' or '12,3 kW' depending on it.
        /// </summary>
        protected override string GetTechData_PMAX(string compr)
        {
            int ireturn = 0;
            string rtxt = "";

            OS_TechData OStechnew = new OS_TechData(Input, Options, compr);
            try
            {
                ireturn = OStechnew.Invoke();
            }
            catch (Exception)
            {
                ireturn = -999855;
            }

            if (ireturn == 0)
            {
                rtxt = rtxt + OStechnew.Output.o_PC.ToString("0.0") + " kW";
            }

            return rtxt;
        }

        /// <summary>
        /// Offers four calculation methods and falls back to the first, RefName, when nothing is
        /// selected or a reset is requested. The remembered index is taken right after that entry
        /// is filled, because the fill call receives i by reference.
        /// </summary>
        public override GetCalcMethodListResult GetCalcMethodList(bool reset = false)
        {
            GetCalcMethodListResult result = new GetCalcMethodListResult();

            int i = -1;
            int bitzeridx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;


            GetCalcMethodList_Fill(result, enCalcMethod.RefName, ref i);
            bitzeridx = i;
            GetCalcMethodList_Fill(result, enCalcMethod.PowerInputMovingBoundary, ref i);
            GetCalcMethodList_Fill(result, enCalcMethod.PowerInputShapeCoefficient, ref i);
            GetCalcMethodList_Fill(result, enCalcMethod.SaturatedDischargeTemp, ref i);

            if (result.NewItemIndex < 0 || reset)
            {
                result.NewItemIndex = bitzeridx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Offers two cooling methods and falls back to DefaultCooling when nothing is selected.
        /// </summary>
        public override GetCoolingMethodListResult GetCoolingMethodList()
        {
            GetCoolingMethodListResult result = new GetCoolingMethodListResult();

            int i = -1;
            int bitzeridx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetCoolingMethodList_Fill(result, enAdditionalCooling.DefaultCooling, ref i);
            bitzeridx = i;
            GetCoolingMethodList_Fill(result, enAdditionalCooling.ExternalCooling, ref i);

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = bitzeridx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Offers externalSC and ECO, with externalSC as the fallback when nothing is selected.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            GetSubcMethodListResult result = new GetSubcMethodListResult();

            int i = -1;
            int bitzeridx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSubcMethodList_Fill(result, enSubcMethod.externalSC, ref i);
            bitzeridx = i;
            GetSubcMethodList_Fill(result, enSubcMethod.ECO, ref i);

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = bitzeridx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// The step list is visible only for the two named user groups. Step 100 is always listed
        /// and is the fallback. Steps 75 and 50 are added only without capacity preselection, and
        /// only for those same groups.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            GetCapacityRegulationListResult result = new GetCapacityRegulationListResult();

            int i = -1;
            int bitzeridx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            result.Visible = (Options.UserGroup == enUserGroup.UGrp_TORDALIO_Intern) || (Options.UserGroup == enUserGroup.OneTordalio_Certified);

            GetCapacityRegulationList_Fill(result, 100, ref i);
            bitzeridx = i;

            if (!Input.Flags_PreselCapa)
            {
                if ((Options.UserGroup == enUserGroup.UGrp_TORDALIO_Intern) || (Options.UserGroup == enUserGroup.OneTordalio_Certified))
                {
                    GetCapacityRegulationList_Fill(result, 75, ref i);
                    GetCapacityRegulationList_Fill(result, 50, ref i);
                }
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = bitzeridx;
                result.WarningAutoChange = true;
            }

            return result;
        }

        /// <summary>
        /// Default capacities written by GetCapacityEdit on reset: 1500 in SI, the same as
        /// InitInputData, and 5000 in IP units.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            return 1500;
        }

        public override double GetCapacityEdit_CapaIP()
        {
            return 5000;
        }


        /// <summary>
        /// On reset the default capacity is stored into Input before the base edit is built, so the
        /// base sees the new value. The choice follows Input.Flags_IPUnits.
        /// </summary>
        public override EditResult GetCapacityEdit(bool reset = true)
        {
            // special operations for input data
            if (reset)
            {
                if (!Input.Flags_IPUnits)
                {
                    Input.Capacity = GetCapacityEdit_CapaSI();
                }
                else
                {
                    Input.Capacity = GetCapacityEdit_CapaIP();
                }
            }
            return base.GetCapacityEdit(reset);
        }

        /// <summary>
        /// Builds the evaporating temperature edit, limited to -200 to 200. GetEdit_CheckMinMax
        /// receives reset by reference and can switch it on. On reset, GetEdit_Fill chooses between
        /// the defaults -10 and 20; otherwise the stored Temp0 is kept. Either way the final value
        /// is written back to Input.Temp0.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult result = new EditResult();

            result.Min = -200d;
            result.Max = 200.0;

            GetEdit_CheckMinMax(result, ref reset, Input.Temp0);

            if (reset)
            {
                GetEdit_Fill(result, -10d, 20.0);
            }
            else
            {
                result.Value = Input.Temp0;
            }

            result.Text = Dbl2Str(result.Value, -1);
            result.Unit = Units(enUnits.T);

            //Set model variable
            Input.Temp0 = result.Value;

            return result;
        }

        /// <summary>
        /// Builds the condensing temperature edit in the same way as the evaporating one, with
        /// defaults 45 and 120.
        /// </summary>
        public override EditResult GetTempCondEdit(bool reset = true)
        {

            EditResult result = new EditResult();

            result.Min = -200d;
            result.Max = 200.0;

            GetEdit_CheckMinMax(result, ref reset, Input.TempCond);

            if (reset)
            {
                GetEdit_Fill(result, 45d, 120);
            }
            else
            {
                result.Value = Input.TempCond;
            }

            result.Text = Dbl2Str(result.Value, -1);
            result.Unit = Units(enUnits.T);

            //Set model variable
            Input.TempCond = result.Value;

            return result;
        }

        /// <summary>
        /// Relative liquid subcooling defaults are 2.0 in SI and 3.6 in IP. They are the same
        /// temperature difference, since 2 K times 1.8 is 3.6 °F.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            return 2.0;
        }

        public override double GetTempLiquidEdit_relIP()
        {
            return 3.6;
        }

        /// <summary>
        /// Adds R290 after the base entries and then always selects index 0, whatever the base list
        /// contains or the current refrigerant is.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            int ipropane = -1;

            GetRefrigerantsListResult result = base.GetRefrigerantsList(reset);

            GetRefrigerantsList_Fill(result, enRef.R290, ref ipropane);

            result.NewItemIndex = 0;

            return result;
        }

        /// <summary>
        /// Absolute mode returns 20.0 in SI or 65 otherwise. Relative mode returns 1.0 in SI and
        /// 2.0 otherwise, in both subcooling branches.
        /// </summary>
        public override double GetTempSuctionEdit_Value(bool abs, bool si)
        {
            if (abs)
            {
                if (!si)
                {
                    return 65;
                }
                else
                {
                    return 20.0;
                }
            }
            else
            {
                if (Input.SubcMethod == enSubcMethod.ECO)
                {
                    if (!si)
                    {
                        return 2.0;
                    }
                    else
                    {
                        return 1.0;
                    }
                }
                else
                {
                    if (!si)
                    {
                        return 2.0;
                    }
                    else
                    {
                        return 1.0;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a requested suction reset goes through. Because &amp;&amp; binds tighter
        /// than ||, the second test reads (not R290 now and R290 before) or refchanged false. With
        /// reset true, a switch into or out of R290 resets, and any other case resets only when
        /// refchanged is false, as after a suction mode change. With reset false it returns false.
        /// </summary>
        public override bool GetTempSuctionEdit_Reset(bool reset)
        {
            bool resetperm = false;

            if (reset)
            {
                if (Input.Refrigerant == enRef.R290 && Input.LastRefrigerant != enRef.R290)
                {
                    resetperm = true;
                }
                else if (Input.Refrigerant != enRef.R290 && Input.LastRefrigerant == enRef.R290 || !refchanged)
                {
                    resetperm = true;
                }
            }

            return resetperm;
        }

        /// <summary>
        /// Offers ExFactory and ClosingRange. It falls back to ExFactory when nothing is selected
        /// or, with reset, when the refrigerant moved into or out of R290. A reset between two
        /// other refrigerants keeps the current mode if it is listed. The chosen mode is written to
        /// Input.SucTempMode.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult result = new GetSucTempModeListResult();

            int i = -1;
            int bitzeridx = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSucTempModeList_Fill(result, enSucTempMode.ExFactory, ref i);
            bitzeridx = i;
            GetSucTempModeList_Fill(result, enSucTempMode.ClosingRange, ref i);

            bool resetperm = false;

            if (reset)
            {
                if (Input.Refrigerant == enRef.R290 && Input.LastRefrigerant != enRef.R290)
                {
                    resetperm = true;
                }
                else if (Input.Refrigerant != enRef.R290 && Input.LastRefrigerant == enRef.R290)
                {
                    resetperm = true;
                }
            }

            if (result.NewItemIndex < 0 || resetperm)
            {
                result.NewItemIndex = bitzeridx;
                result.WarningAutoChange = true;
            }

            //Set input data
            Input.SucTempMode = result.Data[result.NewItemIndex].type;

            return result;
        }

        /// <summary>
        /// The default maximum discharge gas temperature is 80 in SI and 175 in IP.
        /// </summary>
        protected override double GetMaxDischargeGasTempEdit_DefSI()
        {
            return 80;
        }

        protected override double GetMaxDischargeGasTempEdit_DefIP()
        {
            return 175;
        }

        /// <summary>
        /// Adds a single motor entry that depends on the power frequency: 100 for 50 Hz and 200 for
        /// 60 Hz, both with 400 and no extra text. Index 0 is selected.
        /// </summary>
        public override GetMotorListResult GetMotorList()
        {
            GetMotorListResult result = new GetMotorListResult();

            int i = -1;

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            switch (Input.PowerFrequence)
            {
                case enPowerFrequence.Freq50Hz:
                    GetMotorList_Fill(result, 100, enMotorWindingType.OnlyMotor, 400, "", ref i);
                    break;

                case enPowerFrequence.Freq60Hz:
                    GetMotorList_Fill(result, 200, enMotorWindingType.OnlyMotor, 400, "", ref i);
                    break;
            }

            result.NewItemIndex = 0;

            return result;
        }
        #endregion

        /// <summary>
        /// Maps the calculation's numeric mode to the enum. 1 and any unknown value give cooling, 2
        /// and 3 both give cooling with heating, and 4 gives heating.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            enOpMode opMode;

            switch (i)
            {
                case 1:
                    opMode = enOpMode.OP_Cooling;
                    break;

                case 2:
                    opMode = enOpMode.OP_Cooling_Heating;
                    break;

                case 3:
                    opMode = enOpMode.OP_Cooling_Heating;
                    break;

                case 4:
                    opMode = enOpMode.OP_Heating;
                    break;

                default:
                    opMode = enOpMode.OP_Cooling;
                    break;
            }

            return opMode;
        }

        /// <summary>
        /// Loads corresponding document object from library
        /// unzips into target directory
        /// </summary>
        public override Tordalio.GetDocResult GetDoc(string typ)
        {
            return base.GetDoc(typ);

        }

        /// <summary>
        /// Uses the same fixed product image in both cases. url true gives a site-relative path,
        /// and false gives a file path under the images directory.
        /// </summary>
        public override string GetProductImg(bool url)
        {
            string image = "TORNEVAN_06_01F_G_3C_S_LM_0.jpg";
            if (url)
            {
                return "/websoftware/img/products/" + image;
            }
            else
            {
                return GlobalOptions.PathToImagesDirectory + @"products\" + image;
            }

        }

        /// <summary>
        /// Chooses the limit class from the compressor name prefix. OSKA95 gives TORNEVAN95-K, any
        /// other OSK name gives TORNEVAN-K, OSNA95 gives TORNEVAN95-N, and every remaining name,
        /// OSNA85 included, gives TORNEVAN-N. The OSKA95 test sits inside the OSK branch because
        /// OSK is also its prefix.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string limitclass = "TORNEVAN";

            if (compr.StartsWith("OSK"))
            {
                if (compr.StartsWith("OSKA95"))
                {
                    limitclass = "TORNEVAN95-K";
                }
                else
                {
                    limitclass = "TORNEVAN-K";
                }
            }
            else if (compr.StartsWith("OSNA95"))
            {
                limitclass = "TORNEVAN95-N";
            }
            else
            {
                limitclass = "TORNEVAN-N";
            }

            return limitclass;
        }

        /// <summary>
        /// Both economizer methods map to ECO; only natural subcooling gives STD.
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            if (Input.TornevanSubcoolingMethod != enSubcMethod.naturalSC)
            {
                return "ECO";
            }
            return "STD";
        }

        /// <summary>
        /// Returns 'n/a' when there is no result. -200 serves as the no-value marker, so a stored
        /// temperature of -200 or less also gives 'n/a'. Otherwise the first result's TempLiquid is
        /// passed to GetSchemaDrawing_Temp with point number 7.
        /// </summary>
        public override string GetSchemaDrawing_T7()
        {
            string result = "n/a";
            double temp = -200.0;

            if (Output.CalcResList.Count > 0)
            {
                temp = Output.CalcResList[0].TempLiquid;
            }

            if (temp > -200.0)
            {
                result = GetSchemaDrawing_Temp(7, temp, enUnits.T);
            }

            return result;
        }

        /// <summary>
        /// Works like the T7 version for the first result's o_TL, passing -1 instead of 7.
        /// </summary>
        public override string GetSchemaDrawing_TL()
        {
            string result = "n/a";
            double temp = -200.0;

            if (Output.CalcResList.Count > 0)
            {
                temp = Output.CalcResList[0].TORNEVANData.o_PerformanceData.o_TL;
            }

            if (temp > -200.0)
            {
                result = GetSchemaDrawing_Temp(-1, temp, enUnits.T);
            }

            return result;
        }


        /// <summary>
        /// Schema drawing data (file name and data points)
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            // The drawing file follows the subcooling method, and each point gets fixed x/y
            // positions. The oil point is added for both economizer methods. When Input.SubcMethod
            // is ECO, the file switches to the one used for closedEco whatever was chosen before,
            // and a second T1 position and the economizer points are added.
            SchemaDrawingDataResult schemadrw = new SchemaDrawingDataResult();
            schemadrw.FileName = (Input.TornevanSubcoolingMethod == enSubcMethod.naturalSC) ? "schema_os_tornevan_stnd_oilc"
                               : (Input.TornevanSubcoolingMethod == enSubcMethod.openECO) ? "schema_os_tornevan_open_eco_oilc" : "schema_os_tornevan_eco_oilc";

            schemadrw.AddPoint(enSchemaPoint.T0, "", 2, 216);
            schemadrw.AddPoint(enSchemaPoint.TC, "", 352, 144);
            schemadrw.AddPoint(enSchemaPoint.TD, "", 352, 73);
            schemadrw.AddPoint(enSchemaPoint.TS, "", 115, 64);
            schemadrw.AddPoint(enSchemaPoint.T1_R, "", 250, 216);
            schemadrw.AddPoint(enSchemaPoint.T1, "", 140, 210);
            schemadrw.AddPoint(enSchemaPoint.Ts_R, "", 2, 128);
            if (Input.TornevanSubcoolingMethod != enSubcMethod.naturalSC)
            {
                schemadrw.AddPoint(enSchemaPoint.T1_Oil, "", 175, 216);
            }

            if (Input.SubcMethod == enSubcMethod.ECO)
            {

                schemadrw.AddPoint(enSchemaPoint.T1, "", 135, 205);
                schemadrw.FileName = "schema_os_tornevan_eco_oilc";
                schemadrw.AddPoint(enSchemaPoint.Ts_L, "", 190, 110);
                schemadrw.AddPoint(enSchemaPoint.T3_ECO, "", 290, 80);
            }

            return schemadrw;
        }

        /// <summary>
        /// Setup the UI logic
        /// <returns>new logic class object </returns>
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            // Each call creates a new UI logic object bound to this calculation.
            return new UILogicTORNEVAN(this);
        }

        /// <summary>
        /// Resets the capacity table range and its result list only when the stored ranges are
        /// missing or were made for another unit system; otherwise the user's ranges are kept. The
        /// null tests come before the Count tests, so the || chain stops before it touches a null
        /// list.
        /// </summary>
        public override void GetCapTabRange()
        {
            if (Input.CapTab_UnitSystem == "" ||
                Input.CapTab_UnitSystem != Options.UnitSystem.ToString() ||
                Input.CapTab_TempCond == null ||
                Input.CapTab_TempCond.Count == 0 ||
                Input.CapTab_TempCond_List == null ||
                Input.CapTab_TempCond_List.Count == 0)
            {
                GetCapTabRange_Default();
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("COP");
                Input.CapTab_Results.Add("MLP");
                Input.CapTab_Results.Add("MHP");
                Input.CapTab_Results.Add("QA");
                Input.CapTab_Results.Add("TL");
                Input.CapTab_Results.Add("PE");
                Input.CapTab_Results.Add("QS");
            }
        }

        /// <summary>
        /// A reset forces capacity preselection on, and the flag is returned either way.
        /// </summary>
        internal override bool GetTornevanPreselCapa(bool reset)
        {
            if (reset)
            {
                Input.Flags_PreselCapa = true;
            }
            return Input.Flags_PreselCapa;
        }

        /// <summary>
        /// Acts only on an actual change. Turning preselection on returns the application, the
        /// compressor count and all three motor sizes to their automatic values: Auto and 0.
        /// </summary>
        internal override void SetTornevanPreselCapa(bool preselCapa)
        {
            if (preselCapa != Input.Flags_PreselCapa)
            {
                base.SetTornevanPreselCapa(preselCapa);
                if (preselCapa)
                {
                    Input.TornevanApplication = enTornevanApplication.Auto;
                    Input.TornevanCompressorCount = 0;
                    Input.TornevanMotorSize[0] = 0d;
                    Input.TornevanMotorSize[1] = 0d;
                    Input.TornevanMotorSize[2] = 0d;
                }
            }
        }

        internal override GetGenericListResult<enTornevanApplication> GetTornevanApplications(bool reset)
        {
            // Both first entries hold the Auto value and differ only in caption: auto mode with
            // preselection, all without it. MTP and LTP follow. When the stored value matches none
            // of them, index 0 and Auto are chosen.
            GetGenericListResult<enTornevanApplication> list = base.GetTornevanApplications(reset);

            if (reset)
            {
                Input.TornevanApplication = enTornevanApplication.Auto;
            }

            if (Input.Flags_PreselCapa)
            {
                list.Add("TORNEVAN_Auto_Mode", enTornevanApplication.Auto, Input.TornevanApplication, true);
            }
            else
            {
                list.Add("TORNEVAN_All", enTornevanApplication.Auto, Input.TornevanApplication, true);
            }
            list.Add("TORNEVAN_Medium_Temp", enTornevanApplication.MTP, Input.TornevanApplication, true);
            list.Add("TORNEVAN_Low_Temp", enTornevanApplication.LTP, Input.TornevanApplication, true);

            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanApplication = list.Data[0].value;
            }
            return list;
        }

        /// <summary>
        /// Compressor count for Tornevan
        /// </summary>
        /// <param name="reset">if true, reset preselected index from list</param>
        internal override GetGenericListResult<int> GetTornevanCompressorCount(bool reset)
        {
            // A reset sets 0 with preselection and 2 without it. The Auto entry with value 0
            // exists only with preselection, so without it a stored 0 matches neither entry and
            // falls back to the first one, 2. Entries 2 and 3 are always offered.
            GetGenericListResult<int> list = base.GetTornevanCompressorCount(reset);
            if (reset)
            {
                Input.TornevanCompressorCount = Input.Flags_PreselCapa ? 0 : 2;
            }

            if (Input.Flags_PreselCapa) list.Add("TORNEVAN_Auto_Mode", 0, Input.TornevanCompressorCount, true);
            for (int i = 2; i <= 3; i++)
            {
                list.Add(i.ToString(), i, Input.TornevanCompressorCount, false);
            }

            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanCompressorCount = list.Data[0].value;
            }
            return list;
        }

        /// <summary>
        /// Gets a list containing compatible compressors
        /// </summary>
        /// <param name="reset">if true, reset preselected index from list</param>
        internal override GetComprListResult GetTornevanCompressorList(bool reset)
        {
            // Uses the general compressor list. On reset, or when the current type is not found,
            // the last entry is chosen and written to Input.ComprType, so a list of five selects
            // index 4. An empty list leaves everything unchanged.
            GetComprListResult list = GetComprList();
            if (list.Data.Count > 0)
            {
                if (reset || list.NewItemIndex < 0)
                {
                    list.NewItemIndex = list.Data.Count - 1;
                    Input.ComprType = list.Data[list.NewItemIndex].type;
                }
            }
            return list;
        }

        internal override GetGenericListResult<enTornevanVsdMode> GetTornevanVsdModeList(bool reset)
        {
            // Offers Auto, without and with, and a reset selects Auto.
            GetGenericListResult<enTornevanVsdMode> list = base.GetTornevanVsdModeList(reset);
            if (reset)
            {
                Input.TornevanVsdMode = enTornevanVsdMode.Auto;
            }

            list.Add("TORNEVAN_Auto_Mode", enTornevanVsdMode.Auto, Input.TornevanVsdMode, true);
            list.Add("TORNEVAN_Without", enTornevanVsdMode.WithOut, Input.TornevanVsdMode, true);
            list.Add("TORNEVAN_With", enTornevanVsdMode.With, Input.TornevanVsdMode, true);

            return list;
        }

        /// <summary>
        /// With preselection a single auto entry is shown whose value is the stored setting, so
        /// that setting is kept. It is hidden only for the third compressor when the count is 2.
        /// Without preselection the options depend on compressor 0, which may be Direct, Direct_T,
        /// VSD or Packaged. The other compressors always get Direct, get Direct_T and VSD only when
        /// compressor 0 is not Direct, and get Packaged only when compressor 0 is Packaged.
        /// </summary>
        internal override GetGenericListResult<enTornevanMotorSetting> GetTornevanMotorSettings(bool reset, int compr)
        {
            GetGenericListResult<enTornevanMotorSetting> list = base.GetTornevanMotorSettings(reset, compr);
            if (Input.Flags_PreselCapa)
            {
                list.Add("TORNEVAN_Auto_Mode", Input.TornevanMotorSetting[compr], Input.TornevanMotorSetting[compr], true);
                list.NewItemIndex = 0;
                list.Visible = (compr < 2) || (Input.TornevanCompressorCount != 2);
            }
            else
            {
                // Reset defaults are Packaged for the first compressor and Direct for all others.
                if (reset)
                {
                    switch (compr)
                    {
                        case 0:
                            Input.TornevanMotorSetting[compr] = enTornevanMotorSetting.Packaged;
                            break;

                        case 1:
                            Input.TornevanMotorSetting[compr] = enTornevanMotorSetting.Direct;
                            break;
                            
                        default:
                            Input.TornevanMotorSetting[compr] = enTornevanMotorSetting.Direct;
                            break;
                    }
                }

                list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.Direct, Input.PowerFrequence), 
                    enTornevanMotorSetting.Direct, 
                    Input.TornevanMotorSetting[compr], 
                    false);
                if (compr == 0)
                {
                    list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.Direct_T, Input.PowerFrequence), 
                        enTornevanMotorSetting.Direct_T, 
                        Input.TornevanMotorSetting[compr], 
                        false);
                    list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.VSD, Input.PowerFrequence), 
                        enTornevanMotorSetting.VSD, 
                        Input.TornevanMotorSetting[compr], 
                        false);
                    list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.Packaged, Input.PowerFrequence),
                        enTornevanMotorSetting.Packaged, 
                        Input.TornevanMotorSetting[compr], 
                        false);
                }
                else if (Input.TornevanMotorSetting[0] != enTornevanMotorSetting.Direct)
                {
                    list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.Direct_T, Input.PowerFrequence), 
                        enTornevanMotorSetting.Direct_T,
                        Input.TornevanMotorSetting[compr], 
                        false);
                    list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.VSD, Input.PowerFrequence), 
                        enTornevanMotorSetting.VSD, 
                        Input.TornevanMotorSetting[compr], 
                        false);
                    if (Input.TornevanMotorSetting[0] == enTornevanMotorSetting.Packaged)
                    {
                        list.Add(Converter.TornevanMotorSetting(enTornevanMotorSetting.Packaged, Input.PowerFrequence), 
                            enTornevanMotorSetting.Packaged,
                            Input.TornevanMotorSetting[compr], 
                            false);
                    }
                }
                // A stored setting that is no longer offered falls back to Direct, the first
                // entry. Callers must therefore settle compressor 0 before the others. Switching
                // compressor 0 to Direct and then refreshing compressor 1 turns a VSD setting
                // there into Direct.
                if (list.NewItemIndex < 0)
                {
                    list.NewItemIndex = 0;
                    Input.TornevanMotorSetting[compr] = list.Data[0].value;
                }
                // Visible only for compressors within the configured count.
                list.Visible = compr < Input.TornevanCompressorCount;
            }
            return list;
        }

        internal override GetGenericListResult<double> GetTornevanMotorList(bool reset, int compr)
        {

            // Visible for the first two compressors always, and for the third unless the count is
            // exactly 2. The list starts with an auto entry of value 0. Without preselection,
            // SACP_GetMotorList adds one entry per motor size, captioned with the number and the
            // power unit, and any exception leaves only the auto entry. On reset or no match,
            // index 0 and its value 0 are stored.
            GetGenericListResult<double> list = base.GetTornevanMotorList(reset, compr);

            list.Visible = (compr < 2) || (Input.TornevanCompressorCount != 2);
            if (list.Visible)
            {
                list.Add("TORNEVAN_Auto_Mode", 0, 0, true);

                if (!Input.Flags_PreselCapa)
                {
                    SACP_GetMotorList mlist = new SACP_GetMotorList(Input, compr);
                    try
                    {
                        mlist.Invoke();
                        if (mlist.Error == 0 && mlist.Output.o_MotorList.Length > 0)
                        {
                            foreach (double val in mlist.Output.o_MotorList)
                            {
                                string str = val.ToString() + " " + Converter.Units(enUnits.Power, Input.Flags_IPUnits);
                                list.Add(str, val, Input.TornevanMotorSize[compr], false);

                                list.Visible = (compr < 2) || (Input.TornevanCompressorCount != 2);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }

                }

                if (list.NewItemIndex < 0 || reset)
                {
                    list.NewItemIndex = 0;
                    Input.TornevanMotorSize[compr] = list.Data[0].value;
                }
                
            }
            return list;
        }

        internal override EditResult GetTornevanCompressorFrequency(bool reset, int compr)
        {
            // With preselection the edit is disabled, shows the auto caption and has a fixed range
            // of 20 to 70 with value 70. Otherwise the range follows the motor setting: VSD 25 to
            // 60, Direct_T 25 to 50, Packaged 20 to 70, and any other setting a single value equal
            // to the mains frequency. A reset sets the three variable settings to their maximum.
            EditResult result = base.GetTornevanCompressorFrequency(reset, compr);

            if (Input.Flags_PreselCapa)
            {
                result.Min = 20;
                result.Max = 70;
                result.Value = 70;
                result.Text = DataBase.Token("TORNEVAN_Auto_Mode", Options.Lang);
                result.Enabled = false;
            }
            else
            {
                enTornevanMotorSetting setting = Input.TornevanMotorSetting[compr];
                switch (setting)
                {
                    case enTornevanMotorSetting.VSD:
                        result.Min = 25;
                        result.Max = 60;
                        if (reset)
                        {
                            Input.TornevanCompressorFrequency[compr] = result.Max;
                        }
                        break;

                    case enTornevanMotorSetting.Direct_T:
                        result.Min = 25;
                        result.Max = 50;
                        if (reset)
                        {
                            Input.TornevanCompressorFrequency[compr] = result.Max;
                        }
                        break;

                    case enTornevanMotorSetting.Packaged:
                        result.Min = 20;
                        result.Max = 70;
                        if (reset)
                        {
                            Input.TornevanCompressorFrequency[compr] = result.Max;
                        }
                        break;

                    default:
                        result.Min = result.Max = Converter.PowerFreqHz(Input.PowerFrequence);
                        break;
                }
                // The stored frequency is clamped into the range and written back, so a Direct_T
                // compressor holding 60 is set to 50.
                result.Value = Input.TornevanCompressorFrequency[compr];
                if (result.Value < result.Min)
                {
                    Input.TornevanCompressorFrequency[compr] = result.Value = result.Min;
                }
                else if (result.Value > result.Max)
                {
                    Input.TornevanCompressorFrequency[compr] = result.Value = result.Max;
                }
                else 
                {
                    result.Unit = Units(enUnits.Freq);
                }

                // The text shows the value cut to an integer.
                result.Text = string.Format("{0} {1}", (int)result.Value, result.Unit);
                // Enabled only for compressors within the count whose setting is not Direct.
                result.Enabled = (compr < Input.TornevanCompressorCount) && ((Input.TornevanMotorSetting[compr] != enTornevanMotorSetting.Direct));
            }
            return result;
        }

        /// <summary>
        /// Offers 1 or 2 condensing points. With preselection only 1 is offered and the count is
        /// forced to 1. A stored count outside the list falls back to the first entry.
        /// </summary>
        internal void GetTornevanOpPointCountTC(GetGenericListResult<int> result, bool reset)
        {
            int min = 1;
            int max = 2;
            if (reset)
            {
                Input.TornevanOpPointCountTC = 1;
            }

            if (Input.Flags_PreselCapa)
            {
                Input.TornevanOpPointCountTC = 1;
                min = 1;
                max = 1;
            }
            for (int i = min; i <= max; i++)
            {
                result.Add(i.ToString(), i, Input.TornevanOpPointCountTC, false);
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.TornevanOpPointCountTC = result.Data[0].value;
            }
        }

        /// <summary>
        /// Works the same way as the condensing count, for the evaporating points.
        /// </summary>
        internal void GetTornevanOpPointCountT0(GetGenericListResult<int> result, bool reset)
        {
            int min = 1;
            int max = 2;
            if (reset)
            {
                Input.TornevanOpPointCountT0 = 1;
            }

            if (Input.Flags_PreselCapa)
            {
                Input.TornevanOpPointCountT0 = 1;
                min = 1;
                max = 1;
            }
            for (int i = min; i <= max; i++)
            {
                result.Add(i.ToString(), i, Input.TornevanOpPointCountT0, false);
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = 0;
                Input.TornevanOpPointCountT0 = result.Data[0].value;
            }
        }

        /// <summary>
        /// tc selects the condensing count, otherwise the evaporating count is used. Both helpers
        /// fill the list that the base returns.
        /// </summary>
        internal override GetGenericListResult<int> GetTornevanOpPointCount(bool reset, bool tc)
        {
            GetGenericListResult<int> result = base.GetTornevanOpPointCount(reset, tc);
            if (tc)
            {
                GetTornevanOpPointCountTC(result, reset);
            }
            else
            {
                GetTornevanOpPointCountT0(result, reset);
            }
            return result;
        }

        /// <summary>
        /// Ranges and reset defaults depend on Options.IpUnits. In IP the range is -60 to 80, with
        /// defaults 15 for the first point and 70 for the others. In SI it is -50 to 25, with -10
        /// and -30. The edit is enabled only for points within the current count. With the '#.#'
        /// format, a value of 0 gives an empty text and -10 gives '-10'.
        /// </summary>
        private void GetTornevanOpPointT0(EditResult result, bool reset, int opPointIndex)
        {
            if (Options.IpUnits)
            {
                result.Min = -60.0;
                result.Max = 80.0;
                if (reset)
                {
                    if (opPointIndex == 0)
                    {
                        Input.SetTornevanT0(opPointIndex, 15.0);
                    }
                    else
                    {
                        Input.SetTornevanT0(opPointIndex, 70.0);
                    }
                }
            }
            else
            {
                result.Min = -50.0;
                result.Max = 25.0;
                if (reset)
                {
                    if (opPointIndex == 0)
                    {
                        Input.SetTornevanT0(opPointIndex, -10.0);
                    }
                    else
                    {
                        Input.SetTornevanT0(opPointIndex, -30.0);
                    }
                }
            }

            result.Enabled = opPointIndex < Input.TornevanOpPointCountT0;
            result.Unit = Converter.Units(enUnits.T, Input.Flags_IPUnits);
            result.Value = Input.GetTornevanT0(opPointIndex);
            result.Text = result.Value.ToString("#.#");
        }

        /// <summary>
        /// The condensing point range is 50 to 140 in IP, with defaults 104 and 120, and 10 to 60
        /// in SI, with 40 and 50. The value is formatted through Dbl2Str.
        /// </summary>
        private void GetTornevanOpPointTC(EditResult result, bool reset, int opPointIndex)
        {
            if (Options.IpUnits)
            {
                result.Min = 50.0;
                result.Max = 140.0;
                if (reset)
                {
                    if (opPointIndex == 0)
                    {
                        Input.SetTornevanTC(opPointIndex, 104.0);
                    }
                    else
                    {
                        Input.SetTornevanTC(opPointIndex, 120.0);
                    }
                }
            }
            else
            {
                result.Min = 10.0;
                result.Max = 60.0;
                if (reset)
                {
                    if (opPointIndex == 0)
                    {
                        Input.SetTornevanTC(opPointIndex, 40.0);
                    }
                    else
                    {
                        Input.SetTornevanTC(opPointIndex, 50.0);
                    }
                }
            }

            result.Enabled = opPointIndex < Input.TornevanOpPointCountTC;
            result.Unit = Converter.Units(enUnits.T, Input.Flags_IPUnits);
            result.Value = Input.GetTornevanTC(opPointIndex);
            result.Text = Dbl2Str(result.Value, -1);
        }

        internal override EditResult GetTornevanOpPoint(bool reset, int opPointIndex, bool tc)
        {
            EditResult result = base.GetTornevanOpPoint(reset, opPointIndex, tc);
            if (tc)
            {
                GetTornevanOpPointTC(result, reset, opPointIndex);
            }
            else
            {
                GetTornevanOpPointT0(result, reset, opPointIndex);
            }
            return result;
        }

        internal override GetGenericListResult<string> GetTornevanOilSeparator(bool reset)
        {
            // The auto entry's value is the translated caption itself, so
            // Input.TornevanOilSeparator stores text in the current language. After a language
            // change the stored caption no longer matches, and the fallback picks index 0, which
            // is the auto entry again. The three fixed types are offered only without
            // preselection.
            string token = DataBase.Token("TORNEVAN_Auto_Mode", Options.Lang);
            GetGenericListResult<string> list = base.GetTornevanOilSeparator(reset);
            if (reset)
            {
                Input.TornevanOilSeparator = token;
            }

            list.Add(token, token, Input.TornevanOilSeparator, false);
            if (!Input.Flags_PreselCapa)
            {
                list.Add("OAHC65051A", "OAHC65051A", Input.TornevanOilSeparator, false);
                list.Add("OAHC80051A", "OAHC80051A", Input.TornevanOilSeparator, false);
                list.Add("OAHC100051A", "OAHC100051A", Input.TornevanOilSeparator, false);
            }
            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanOilSeparator = list.Data[0].value;
            }
            return list;
        }

        internal override GetGenericListResult<string> GetTornevanOilCooler(bool reset)
        {
            // Built like the oil separator list, with six fixed cooler types offered only without
            // preselection.
            string token = DataBase.Token("TORNEVAN_Auto_Mode", Options.Lang);
            GetGenericListResult<string> list = base.GetTornevanOilCooler(reset);
            if (reset)
            {
                Input.TornevanOilCooler = token;
            }

            list.Add(token, token, Input.TornevanOilCooler, false);
            if (!Input.Flags_PreselCapa)
            {
                list.Add("3HH-78/3/1", "3HH-78/3/1", Input.TornevanOilCooler, false);
                list.Add("3HH-116/3/1", "3HH-116/3/1", Input.TornevanOilCooler, false);
                list.Add("3HH-168/3/1", "3HH-168/3/1", Input.TornevanOilCooler, false);
                list.Add("3HH-222/3/1", "3HH-222/3/1", Input.TornevanOilCooler, false);
                list.Add("4HH-168/2/1", "4HH-168/2/1", Input.TornevanOilCooler, false);
                list.Add("4HH-248/2/1", "4HH-248/2/1", Input.TornevanOilCooler, false);
            }
            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanOilCooler = list.Data[0].value;
            }
            return list;
        }

        internal override GetGenericListResult<enCoolant> GetTornevanOilCoolerCoolant(bool reset)
        {
            // Offers three coolants with translated captions. Reset and fallback both give Water.
            GetGenericListResult<enCoolant> list = base.GetTornevanOilCoolerCoolant(reset);
            if (reset)
            {
                Input.TornevanOilCoolerCoolant = enCoolant.Water;
            }

            list.Add(DataBase.Token("TORNEVAN_Water", Options.Lang), enCoolant.Water, Input.TornevanOilCoolerCoolant, false);
            list.Add(DataBase.Token("TORNEVAN_PropylenGlykol", Options.Lang), enCoolant.PropylenGlykol, Input.TornevanOilCoolerCoolant, false);
            list.Add(DataBase.Token("TORNEVAN_EthylenGlykol", Options.Lang), enCoolant.EthylenGlykol, Input.TornevanOilCoolerCoolant, false);
            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanOilCoolerCoolant = list.Data[0].value;
            }
            return list;
        }


        internal override GetGenericListResult<enTornevanOilCoolerFlag> TornevanGetOilCoolerCoolantFlag(bool reset)
        {
            // Chooses whether the coolant is given by outlet temperature or by volume flow, which
            // decides what TornevanGetOilCoolerCoolantFlagValue edits. Reset and fallback give
            // outlet temperature.
            GetGenericListResult<enTornevanOilCoolerFlag> list = base.TornevanGetOilCoolerCoolantFlag(reset);
            if (reset)
            {
                Input.TornevanOilCoolerCoolantFlag = enTornevanOilCoolerFlag.To;
            }

            list.Add(DataBase.Token("TORNEVAN_Oil_Cooler_Coolant_Out", Options.Lang), enTornevanOilCoolerFlag.To, Input.TornevanOilCoolerCoolantFlag, false);
            list.Add(DataBase.Token("TORNEVAN_Oil_Cooler_Coolant_Vol", Options.Lang), enTornevanOilCoolerFlag.Vol, Input.TornevanOilCoolerCoolantFlag, false);
            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanOilCoolerCoolantFlag = list.Data[0].value;
            }
            return list;
        }

        internal override GetGenericListResult<enSubcMethod> GetTornevanSubcoolingMethod(bool reset)
        {
            // Offered in the order natural, open, closed. A reset stores openECO, while an
            // unmatched stored value falls back to the first entry, naturalSC.
            GetGenericListResult<enSubcMethod> list = base.GetTornevanSubcoolingMethod(reset);
            string token = DataBase.Token("TORNEVAN_Natural_Subcooling", Options.Lang);
            if (reset)
            {
                Input.TornevanSubcoolingMethod = enSubcMethod.openECO;
            }

            list.Add(token, enSubcMethod.naturalSC, Input.TornevanSubcoolingMethod, false);
            token = DataBase.Token("TORNEVAN_Open_Eco", Options.Lang);
            list.Add(token, enSubcMethod.openECO, Input.TornevanSubcoolingMethod, false);
            token = DataBase.Token("TORNEVAN_Closed_Eco", Options.Lang);
            list.Add(token, enSubcMethod.closedEco, Input.TornevanSubcoolingMethod, false);

            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.TornevanSubcoolingMethod = list.Data[0].value;
            }
            return list;
        }

        internal override GetGenericListResult<enLiqTempMode> TornevanGetLiqTempSubcModeList(bool reset)
        {
            // Offers subcooling or manual liquid temperature, defaulting to LiquidSubcooling on
            // reset or when nothing matches.
            GetGenericListResult<enLiqTempMode> list = base.TornevanGetLiqTempSubcModeList(reset);
            if (reset)
            {
                Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            }

            list.Add("TORNEVAN_Subcooling", enLiqTempMode.LiquidSubcooling, Input.LiqTempMode, true);
            list.Add("TORNEVAN_Liquid_Temp", enLiqTempMode.Manuell, Input.LiqTempMode, true);
            if (list.NewItemIndex < 0)
            {
                list.NewItemIndex = 0;
                Input.LiqTempMode = list.Data[0].value;
            }
            return list;
        }


        /// <summary>
        /// Exports list of used products of actual calculated system
        /// </summary>
        /// <param name="ignoreAcc">If true the accessories are ignored</param>
        /// <param name="co2">For CO2 transcrit the HP and LP-Compoent has to be marked, so the plot call has to respect this dividing</param>
        /// <param name="forTechData">If true only the differenct TORNEVAN will be delivered</param>
        /// <returns>Sorted Dictionary</returns>
        public override SortedDictionary<string, string> GetListOfUsedProducts(bool ignoreAcc = false, enCO2Step co2 = enCO2Step.ALL, bool forTechData = false)
        {
            // Returns the products of the current calculation, with each name as both key and
            // value so duplicates collapse. With forTechData it lists the distinct result types.
            // Without results it asks SACP_GetTornevanDesignation instead, adding nothing on a
            // non-zero error and Input.ComprType on an exception. Otherwise it lists every
            // compressor name of every result, or Input.ComprType when there are no results.
            SortedDictionary<string, string> list = new SortedDictionary<string, string>();

            if (forTechData)
            {
                if (Output != null && Output.CalcResList != null && Output.CalcResList.Count > 0)
                {
                    for (int i = 0; i < Output.CalcResList.Count; i++)
                    {
                        string name = Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_Typ;
                        if (!list.ContainsKey(name))
                        {
                            list.Add(name, name);
                        }
                    }

                }
                else
                {
                    SACP_GetTornevanDesignation get = new SACP_GetTornevanDesignation(Input, Options);
                    try
                    {
                        get.Invoke();
                        if (get.Error == 0)
                        {
                            list.Add(get.Output.o_TornevanDesignation, get.Output.o_TornevanDesignation);
                        }
                    }
                    catch
                    {
                        list.Add(Input.ComprType, Input.ComprType);
                    }
                }
            }
            else
            {
                if (Output != null && Output.CalcResList != null && Output.CalcResList.Count > 0)
                {
                    for (int j = 0; j < Output.CalcResList.Count; j++)
                    {
                        BelraNex.SACP_Single_TORNEVAN_Data res2 = Output.CalcResList[j].TORNEVANData;
                        if (res2 != null)
                        {
                            // The i < 3 bound limits each result to its first three compressor
                            // configurations, even if o_NumCompressor reports more.
                            for (int i = 0; i < res2.o_NumCompressor && i < 3; i++)
                            {
                                string name = res2.o_CompressorConfig[i].i_Compressor;
                                string key = name;
                                if (!list.ContainsKey(key))
                                {
                                    list.Add(key, name);
                                }
                            }
                        }
                    }
                }
                else
                {
                    list.Add(Input.ComprType, Input.ComprType);
                }
            }



            return list;
        }

        /// <summary>
        /// Dimensional drawings
        /// </summary>
        /// <param name="compr">type, means compressor type or cooling unit type</param>
        /// <param name="url">If true relative urls are delivered</param>
        /// <returns>key image name or url, value image text</returns>
        public override Dictionary<string, string> GetDimDrawings(string compr,
                       bool url)
        {
            // Picks one drawing name from the type prefix, TORNEVAN85 or TORNEVAN95. Each has a -2
            // variant for exactly two compressors and a -3 variant for any other count, including
            // 0. Other types give no drawing. Only images found on disk are returned, keyed by web
            // path or file path. With a single image, the caption is the GLOB_Default token.
            List<string> imgs = new List<string>();
            Dictionary<string, string> retval = new Dictionary<string, string>();

            if (compr.StartsWith("TORNEVAN85"))
            {
                if (Input.TornevanCompressorCount == 2)
                {
                    imgs.Add(@"TORNEVAN85-2_combined-OAHC");
                }
                else
                {
                    imgs.Add(@"TORNEVAN85-3_combined-OAHC");
                }
            }
            else if (compr.StartsWith("TORNEVAN95"))
            {
                if (Input.TornevanCompressorCount == 2)
                {
                    imgs.Add(@"TORNEVAN95-2_combined-OAHC");
                }
                else
                {
                    imgs.Add(@"TORNEVAN95-3_combined-OAHC");
                }
            }

            foreach (string img in imgs)
            {
                if (System.IO.File.Exists(GlobalOptions.PathToImagesDirectory + @"drawings\" + img + @".jpg"))
                {
                    string drwImg = "";
                    if (url)
                    {
                        drwImg = @"/websoftware/img/drawings/" + img + @".jpg";
                    }
                    else
                    {
                        drwImg = GlobalOptions.PathToImagesDirectory + @"drawings\" + img + @".jpg";
                    }

                    string drwTxt = DataBase.Token(imgs.Count > 1 ? "DRAW_" + img : "GLOB_Default", Options.Lang);

                    retval.Add(drwImg, drwTxt);
                }
            }

            return retval;
        }

        /// <summary>
        /// Gets list of data for tech data call
        /// </summary>
        /// <param name="compr">type means compressor or cooling unit</param>
        /// <param name="data">special output data</param>
        public override TechDataResultList GetTechDataList(string compr, ref ComprDataResult data)
        {
            // Tech data needs calculated results; without them an empty list is returned.
            if (Output != null && Output.CalcResList != null && Output.CalcResList.Count > 0)
            {
                return LoadTornevanTechData(compr);
            }
            else
            {
                return new TechDataResultList();
            }
        }

        /// <summary>
        /// Builds the technical data table for one calculated type. It finds the first result whose
        /// internal name equals typ and copies that result's type, oil cooler, oil separator,
        /// frequency and per-compressor settings into a TornevanConfiguration. The builder then
        /// produces a DataTable, and each of its rows becomes a datarow with a value and a unit
        /// column per compressor. An unknown typ gives an empty list.
        /// </summary>
        private TechDataResultList LoadTornevanTechData(string typ)
        {
            TechDataResultList retlist = new TechDataResultList();

            string cs = GlobalOptions.PathToTechDataDataBase;

            UnitSystem unitsystem = (Options.UnitSystem == enUnitSystem.SI) ? UnitSystem.SI : UnitSystem.IP;

            string fileName = System.IO.Path.GetFileName(cs);
            string folderName = System.IO.Path.GetDirectoryName(cs);

            TORNEVANTechnicalDataBuilder builder = new TORNEVANTechnicalDataBuilder(fileName, folderName, unitsystem);
            TornevanConfiguration cfg;
            cfg = new TornevanConfiguration();

            int resIndex = -1;

            for (int i = 0; i < Output.CalcResList.Count; i++)
            {
                if (Converter.InternalComprName(Output.CalcResList[i].TORNEVANData.o_PerformanceData.o_Typ, Input.ModulID.ToString()) == typ)
                {
                    resIndex = i;
                    break;
                }
            }

            if (resIndex < 0) return retlist;

            BelraNex.SACP_Single_TORNEVAN_Data acpdata = Output.CalcResList[resIndex].TORNEVANData;

            cfg.tornevanName = acpdata.o_PerformanceData.o_Typ;
            cfg.oilCooler = acpdata.o_OilCoolerData.o_Type;
            cfg.oilSeparator = acpdata.o_OilSeparatorData.o_Typ;
            cfg.powerFrequency = Converter.PowerFreqHz(Input.PowerFrequence);
            // There is one entry per compressor: i_MotorSize is cut to int, and i_VSD is cast to
            // the builder's VsdSetting.
            cfg.compressorConfig = new CompressorConfiguration[acpdata.o_NumCompressor];
            for (int i = 0; i < acpdata.o_NumCompressor; i++)
            {
                cfg.compressorConfig[i].compressor = acpdata.o_CompressorConfig[i].i_Compressor;
                cfg.compressorConfig[i].motorSize = (int) acpdata.o_CompressorConfig[i].i_MotorSize;
                cfg.compressorConfig[i].vsdSetting = (VsdSetting)acpdata.o_CompressorConfig[i].i_VSD;
            }

            DataTable dt = builder.BuildTechnicalDataTable(cfg);

            // Process Table for qml
            int numcol = 2 * acpdata.o_NumCompressor;

            // Each compressor gets two cells in every row, value then unit, so with three
            // compressors the values sit at 0, 2 and 4 and the units at 1, 3 and 5. Column indexes
            // start at -1 and stay there when the table lacks that column, which switches off the
            // matching part below.
            int col = 0;
            int idx_frage = -1;
            int idx_header = -1;
            int idx_istoken = -1;
            int idx_unit = -1;
            int idx_value1 = -1;
            int idx_value2 = -1;
            int idx_value3 = -1;

            // Columns are found by name, so their order in the table does not matter.
            foreach (object o in dt.Columns)
            {
                switch (o.ToString())
                {
                    case "attributeToken":
                        idx_frage = col;
                        break;
                    case "attributeHeadline":
                        idx_header = col;
                        break;
                    case "isToken":
                        idx_istoken = col;
                        break;
                    case "attributeUnit":
                        idx_unit = col;
                        break;
                    case "attributeValue1":
                        idx_value1 = col;
                        break;
                    case "attributeValue2":
                        idx_value2 = col;
                        break;
                    case "attributeValue3":
                        idx_value3 = col;
                        break;
                }
                col++;
            }
            // A headline row is added only when the translated headline differs from the previous
            // one, so consecutive rows of one group share a single headline.
            string header_last = "";
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                // datarow is a struct assigned field by field, and Add stores a copy. A new value
                // array is created for each row, so rows never share an array.
                TechDataResultList.datarow rl;

                var rows = dt.Rows[row].ItemArray;

                if (idx_header >= 0)
                {

                    string header = DataBase.Token(rows[idx_header].ToString(), Options.Lang);
                    if (header != header_last)
                    {
                        rl.extra = "HDLN";
                        rl.legend = header;
                        rl.value = new string[numcol];
                        for (int i = 0; i < numcol; i++)
                        {
                            rl.value[i] = "";
                        }
                        retlist.Data.Add(rl);
                        header_last = header;
                    }
                }
                // The unit text is prefixed with the character of code 1, and each non-blank value
                // with code 2. A blank value leaves its unit cell empty as well.
                string unit = (idx_unit >= 0) ? ((char)1).ToString() + rows[idx_unit].ToString() : "";
                
                if (idx_frage >= 0)
                {
                    rl.extra = "";
                    rl.legend = DataBase.Token(rows[idx_frage].ToString(), Options.Lang);
                    rl.value = new string[numcol];
                    for (int i = 0; i < numcol; i++)
                    {
                        rl.value[i] = "";
                    }
                    // isToken is true only when the column reads 'yes' in any letter case;
                    // non-blank values are then translated.
                    bool isToken = (idx_istoken >= 0) ? rows[idx_istoken].ToString().ToLower() == "yes" : false;
                    // The second and third values are read only when the result has that many
                    // compressors. With two compressors numcol is 4, so value1 '55', value2 '60'
                    // and unit 'kW' give code-2 '55', code-1 'kW', code-2 '60' and code-1 'kW'.
                    if (acpdata.o_NumCompressor > 0 && idx_value1 >= 0)
                    {
                        string val = rows[idx_value1].ToString();
                        rl.value[0] = (isToken && !string.IsNullOrWhiteSpace(val)) ? DataBase.Token(val, Options.Lang) : val;
                        if (!string.IsNullOrWhiteSpace(rl.value[0])) 
                        {
                            rl.value[1] = unit;
                            rl.value[0] = ((char)2).ToString() + rl.value[0];
                        }
                    }
                    if (acpdata.o_NumCompressor > 1 && idx_value2 >= 0)
                    {
                        string val = rows[idx_value2].ToString();
                        rl.value[2] = (isToken && !string.IsNullOrWhiteSpace(val)) ? DataBase.Token(val, Options.Lang) : val;
                        if (!string.IsNullOrWhiteSpace(rl.value[2]))
                        {
                            rl.value[3] = unit;
                            rl.value[2] = ((char)2).ToString() + rl.value[2];
                        }
                    }
                    if (acpdata.o_NumCompressor > 2 && idx_value3 >= 0)
                    {
                        string val = rows[idx_value3].ToString();
                        rl.value[4] = (isToken && !string.IsNullOrWhiteSpace(val)) ? DataBase.Token(val, Options.Lang) : val;
                        if (!string.IsNullOrWhiteSpace(rl.value[4]))
                        {
                            rl.value[5] = unit;
                            rl.value[4] = ((char)2).ToString() + rl.value[4];
                        }
                    }
                    retlist.Data.Add(rl);
                }
            }
            return retlist;
            }

        public override string GetTornevanType()
        {
            // Returns the type of the first result, or an empty string when there is none.
            if (Output == null || Output.CalcResList == null || Output.CalcResList.Count <= 0) return "";
            return Output.CalcResList[0].TORNEVANData.o_PerformanceData.o_Typ;
        }

        internal override EditResult GetTornevanCoolantInletTemp(bool reset)
        {
            // A reset stores a coolant inlet temperature of 86 in IP or 30 in SI, the same
            // temperature since 30 × 1.8 + 32 = 86. Ranges are -60 to 200 in IP and -50 to 90 in
            // SI, and the edit is always enabled.
            EditResult result = base.GetTornevanCoolantInletTemp(reset);
            if (reset)
            {
                Input.TornevanOilCoolerCoolantInletTemp = Input.Flags_IPUnits ? 86d : 30d;
            }

            if (Input.Flags_IPUnits)
            {
                result.Min = -60.0;
                result.Max = 200.0;
            }
            else
            {
                result.Min = -50.0;
                result.Max = 90.0;
            }
            result.Value = Input.TornevanOilCoolerCoolantInletTemp;
            result.Unit = Converter.Units(enUnits.T, Options.IpUnits);
            result.Text = Converter.DblStr(Input.TornevanOilCoolerCoolantInletTemp, Options.DecimalCharMode, false, 1);
            result.Enabled = true;
            return result;
        }

        internal override EditResult TornevanGetOilCoolerCoolantFlagValue(bool reset)
        {
            // The edited quantity follows the coolant flag. For outlet temperature, a reset stores
            // 95 in IP or 35 in SI (35 °C is 95 °F), and the ranges match the inlet edit. For
            // volume flow, a reset stores 6 in IP or 10 in SI. The edit is always enabled.
            EditResult result = base.TornevanGetOilCoolerCoolantFlagValue(reset);

            if (Input.TornevanOilCoolerCoolantFlag == enTornevanOilCoolerFlag.To)
            {
                if (reset)
                {
                    Input.TornevanOilCoolerCoolantOutletTemp = Input.Flags_IPUnits ? 95d : 35d;
                }
                result.Value = Input.TornevanOilCoolerCoolantOutletTemp;
                if (Input.Flags_IPUnits)
                {
                    result.Min = -60.0;
                    result.Max = 200.0;
                }
                else
                {
                    result.Min = -50.0;
                    result.Max = 90.0;
                }
                result.Unit = Converter.Units(enUnits.T, Options.IpUnits);
                result.Text = Converter.DblStr(result.Value, Options.DecimalCharMode, false, 1);
            }
            else
            {
                if (reset)
                {
                    Input.TornevanOilCoolerCoolantVolumeFlow = Input.Flags_IPUnits ? 6d : 10d;
                }
                result.Value = Input.TornevanOilCoolerCoolantVolumeFlow;
                if (Input.Flags_IPUnits)
                {
                    result.Min = 0.0;
                    result.Max = 120.0;
                }
                else
                {
                    result.Min = 0.0;
                    result.Max = 200.0;
                }
                result.Min = 0.0;
                result.Max = 10000.0;
                result.Unit = Converter.Units(enUnits.VolumeFlow, Options.IpUnits);
                result.Text = Converter.DblStr(result.Value, Options.DecimalCharMode, false, 1);
            }

            result.Enabled = true;
            return result;
        }
    }
}

/*
 * Specialises the shared calculation base for the HHK module. It seeds default inputs, hooks
 * input-change handlers that keep dependent inputs consistent, runs the external design object to
 * fill results, and supplies the module's own option lists, edit defaults, product query and
 * drawing data. CalculateSingle builds an HHK_Design from Input and Options and invokes it. It
 * then maps its Outputs1 (standard cooling) and Outputs2 (sub-cooling) blocks into OpPointResult
 * entries, and finally rebuilds the preset list and result matrix. Most list builders follow one
 * pattern: Fill helpers append items and advance lastindex, newindex remembers the default item,
 * and a negative NewItemIndex falls back to that default with WarningAutoChange set. The private
 * refchanged field links the refrigerant and suction-mode handlers to GetTempSuctionEdit_Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace Tordalio
{
    /// <summary>
    /// Contains calculation data, results and method calls
    /// and the pre-selection of the HHK module
    /// </summary>
    public class CalculationHHK : CalculationBase  // override CalculationBase methods here
    {

        /// <summary>
        /// Set to true by Input_RefrigerantChanged and to false by Input_SucTempModeChanged.
        /// GetTempSuctionEdit_Reset reads it: while it is false, any reset request for the suction
        /// edit is honoured; while it is true, a reset only happens when the refrigerant crosses to
        /// or from R744.
        /// </summary>
        private bool refchanged;

        /// <summary>
        /// Runs the base initialisation first, so every value assigned here overrides the generic
        /// default. The module starts on R134a, Standard series, capacity preselection at 16,
        /// evaporating -10 and condensing 45, liquid subcooling 0 and suction temperature 20.
        /// </summary>
        protected override void InitInputData()
        {
            base.InitInputData();

            Input.ModulID = enModulID.HHK;

            Input.Refrigerant = enRef.R134a;

            Input.Series = enSeries.Standard;

            // Preselection mode means no specific compressor is chosen yet. Several builders below
            // (op modes, capacity regulation, motor series, IQ module) only offer extra entries
            // once this flag is false.
            Input.Flags_PreselCapa = true;
            Input.Capacity = 16;
            Input.Temp0 = -10;
            Input.TempCond = 45;

            Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
            Input.TempLiquid = 0;
            Input.SucTempMode = enSucTempMode.SuctionTemp;
            Input.TempSuction = 20;

            Input.FCType = enFCType.None;
            // Both site values depend on the unit system active at initialisation. With IP the
            // code picks 3000 and 100; with any other system it picks 1000 and 40.
            Input.EfiSeaHeight = (Options.UnitSystem == enUnitSystem.IP) ? 3000 : 1000;
            Input.EfiTempAmbient = (Options.UnitSystem == enUnitSystem.IP) ? 100 : 40;
        }


        /// <summary>
        /// Base subscriptions come first, then the module's handlers. Each handler reacts to one
        /// Input property and adjusts related inputs or refreshes the lists and edits that depend
        /// on it.
        /// </summary>
        protected override void RegisterInputEvents()
        {
            base.RegisterInputEvents();

            Input.Flags_PreselCapaChanged += Input_Flags_PreselCapaChanged;
            Input.RefrigerantChanged += Input_RefrigerantChanged;
            Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;
            Input.SeriesChanged += Input_SeriesChanged;
            Input.ComprKindChanged += Input_ComprKindChanged;
            Input.OpModeChanged += Input_OpModeChanged;
            Input.LiqTempModeChanged += Input_LiqTempModeChanged;
            Input.CapRegChanged += Input_CapRegChanged;
            Input.SucTempModeChanged += Input_SucTempModeChanged;
            Input.ModePARChanged += Input_ModePARChanged;
            Input.CalcMethodChanged += Input_CalcMethodChanged;
            Input.SubcMethodChanged += Input_SubcMethodChanged;
            Input.UsageTypeChanged += Input_UsageTypeChanged;
            Input.SelPerCompr1Changed += new EventHandler(Input_SelPerCompr1Changed);
            Input.SelPerCompr2Changed += new EventHandler(Input_SelPerCompr2Changed);
        }



        void Input_SelPerCompr1Changed(object sender, EventArgs e)
        {
            if (Input.ModePAR)
            {
                int circlecount = Input.NumbOfCompr1;
            }
        }

        void Input_SelPerCompr2Changed(object sender, EventArgs e)
        {
            if (Input.ModePAR)
            {
                int circlecount = Input.NumbOfCompr2;
            }
        }


        /// <summary>
        /// Derives two flags from the sub-cooling method. externalSC and MasterSlave both turn the
        /// subcooler flag on, and only MasterSlave turns useful superheat on. For example,
        /// externalSC gives Subcooler true and UsefulSuperheat false, while Standard clears both.
        /// </summary>
        void Input_SubcMethodChanged(object sender, EventArgs e)
        {
            if (Input.SubcMethod == enSubcMethod.externalSC | Input.SubcMethod == enSubcMethod.MasterSlave)
            {
                Input.Flags_Subcooler = true;
            }
            else
            {
                Input.Flags_Subcooler = false;
            }
            if (Input.SubcMethod == enSubcMethod.MasterSlave)
            {
                Input.Flags_UsefulSuperheat = true;
            }
            else
            {
                Input.Flags_UsefulSuperheat = false;
            }
        }


        void Input_Flags_IPUnitsChanged(object sender, EventArgs e)
        {
            this.Input_CalcMethodChanged(sender, e);
        }


        void Input_CalcMethodChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Switching PAR mode resets op mode, sub-cooling method and useful superheat to their
        /// plain defaults before the compressor counts are set. The dependent lists and edits are
        /// then refreshed in order, so each one sees the new counts and the new ModePAR value.
        /// </summary>
        void Input_ModePARChanged(object sender, EventArgs e)
        {
            Input.OpMode = enOpMode.Standard;
            Input.SubcMethod = enSubcMethod.Standard;
            Input.Flags_UsefulSuperheat = false;

            // In PAR mode power control is cleared and SetNumbOfCompr receives 1,3; outside PAR it
            // receives 1,1. The following call with 2,0 runs in both cases.
            if (Input.ModePAR)
            {
                Input.PowerCtrlType = enPowCtrlType.None;
                Input.SetNumbOfCompr(1, 3);
            }
            else
            {
                Input.SetNumbOfCompr(1, 1);
            }
            Input.SetNumbOfCompr(2, 0);

            // GetCapacityEdit is called with true because the capacity defaults differ by mode:
            // 150 or 800 in PAR, 16 or 80 otherwise, as returned by GetCapacityEdit_CapaSI and
            // GetCapacityEdit_CapaIP.
            GetCapacityEdit(true);
            // The refrigerant list drops R407F and R744 in PAR mode, and GetSubcMethodList adds
            // externalSC and MasterSlave only in PAR mode. Both are therefore rebuilt here against
            // the new mode.
            GetRefrigerantsList();
            if (Input.ModePAR)
            {
                GetCircleComprList(true);
            }
            GetSubcMethodList();
            GetLiqTempModeList(true);
            GetTempLiquidEdit();
            GetTempSuctionEdit();
        }


        /// <summary>
        /// Copies the current capacity regulation value into LimitTrigger_CapReg, so the limit
        /// trigger always carries the latest regulation setting.
        /// </summary>
        void Input_CapRegChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }


        void Input_CRSteplessChanged(object sender, EventArgs e)
        {
            Input.LimitTrigger_CapReg = Input.CapReg;
        }


        /// <summary>
        /// Acts only on R744. For the transcritical compressor kind it forces the transcritical op
        /// mode. For the subcritical kind it moves suction to superheat mode and liquid to
        /// subcooling 0.
        /// </summary>
        void Input_ComprKindChanged(object sender, EventArgs e)
        {
            if (Input.Refrigerant == enRef.R744)
            {
                if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                {
                    Input.OpMode = enOpMode.HHK_CO2transcr;
                }
                if (Input.ComprKind == enComprKind.HHK_CO2Sub)
                {
                    // The suction mode is assigned before the suction value. The value written
                    // next comes from GetTempSuctionEdit_Value with false as the first argument
                    // and the negated IP-units flag as the second.
                    Input.SucTempMode = enSucTempMode.SuctionSuperheat;
                    Input.TempSuction = GetTempSuctionEdit_Value(false, !Input.Flags_IPUnits);

                    Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
                    Input.TempLiquid = 0;
                }
            }
        }


        /// <summary>
        /// The VARISPEED series selects internal frequency-inverter control. Any other series
        /// clears the FC type and power control and zeroes all four inverter parameters, so
        /// inverter values from a previous VARISPEED selection are not carried over.
        /// </summary>
        void Input_SeriesChanged(object sender, EventArgs e)
        {
            if (Input.Series == enSeries.HHK_VARISPEED)
            {
                Input.PowerCtrlType = enPowCtrlType.FIInternal;
            }
            else
            {
                Input.FCType = enFCType.None;
                Input.PowerCtrlType = enPowCtrlType.None;

                Input.FCMaxVoltage = 0;
                Input.FCMotorFrequence = 0;
                Input.FCPowerFrequence = 0;
                Input.FCVoltage = 0;
            }
        }




        /// <summary>
        /// Only R744 has op-mode-dependent evaporating and condensing defaults. GetTempCondEdit,
        /// for example, uses a different pair for subcritical operation with the transcritical
        /// kind. Both edits are therefore reloaded with their default reset of true.
        /// </summary>
        void Input_OpModeChanged(object sender, EventArgs e)
        {
            if (Input.Refrigerant == enRef.R744)
            {
                GetTemp0Edit();
                GetTempCondEdit();
            }
        }


        /// <summary>
        /// Loads a default liquid value whenever the liquid mode changes. Gas cooler outlet gets 25
        /// under SI and 75 otherwise, and subcooling gets 0 under either system. LiquidTemp leaves
        /// the current value in place.
        /// </summary>
        void Input_LiqTempModeChanged(object sender, EventArgs e)
        {
            if (Input.LiqTempMode == enLiqTempMode.HHK_GasCoolOutl)
            {
                Input.TempLiquid = (Options.UnitSystem == enUnitSystem.SI) ? 25 : 75;

            }
            else if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
            {
                Input.TempLiquid = (Options.UnitSystem == enUnitSystem.SI) ? 0 : 0;
            }
        }


        void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the condition is true when the new refrigerant
        /// is R744 or the previous one was R744. In those cases the evaporating and condensing
        /// edits are reset to the R744-specific defaults.
        /// </summary>
        void Input_RefrigerantChanged(object sender, EventArgs e)
        {

            if (Input.Refrigerant == enRef.R744 || Input.Refrigerant != enRef.R744 && Input.LastRefrigerant == enRef.R744)
            {
                GetTemp0Edit();
                GetTempCondEdit();
            }

            // refchanged is set before the suction-mode list and suction edit are refreshed, so
            // GetTempSuctionEdit_Reset sees that this refresh comes from a refrigerant change. For
            // example, going from R134a to R404A keeps the user's suction value, while going from
            // R134a to R744 resets it.
            refchanged = true;
            GetSucTempModeList();
            GetTempSuctionEdit();
        }


        /// <summary>
        /// Clearing refchanged makes GetTempSuctionEdit_Reset return true for any reset request. A
        /// switch between superheat and suction temperature therefore reloads the suction default
        /// regardless of the refrigerant.
        /// </summary>
        void Input_SucTempModeChanged(object sender, EventArgs e)
        {
            refchanged = false;
            GetTempSuctionEdit();
        }


        void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// A usage-type change can alter the condensing temperature-difference options and the
        /// capacity default, so those three controls are refreshed in this order.
        /// </summary>
        void Input_UsageTypeChanged(object sender, EventArgs e)
        {
            GetTempDiffCondModeList();
            GetTempDiffCondEdit();
            GetCapacityEdit();
        }


        /// <summary>
        /// Adds the module's accessories after the base ones, in a fixed order: liquid receiver,
        /// external frequency inverter, general options.
        /// </summary>
        protected override void CreateAccessories()
        {
            base.CreateAccessories();
            CreateLiquidReceiver();
            CreateExtFrequInverter();
            CreateGeneralOptions();
        }


        /// <summary>
        /// The base constructor receives the optional user, which may be null. The module ID is set
        /// again afterwards so the instance is tagged HHK straight after construction.
        /// </summary>
        public CalculationHHK(UserData user = null) : base(user)
        {
            // specific module constructor actions
            Input.ModulID = enModulID.HHK;
        }


        /// <summary>
        /// Always reports HHK, independent of the current inputs.
        /// </summary>
        public override enModulID InheritedModule
        {
            get { return enModulID.HHK; }
        }


        /// <summary>
        /// Runs one design calculation and publishes its results. Outputs are cleared, the
        /// user-group flags are set, and HHK_Design is invoked. The preset list and the
        /// user-history entry are written whether or not the call succeeded. On a negative return
        /// code the fatal error is recorded, neighbour-type links may be added, and the method
        /// returns. Otherwise one OpPointResult is added for each non-empty output block (standard
        /// first, sub-cooling second), non-fatal errors are cleared, and the result matrix is
        /// built.
        /// </summary>
        public override void CalculateSingle()
        {
            // Functions:
            //  -Startup master-DLL
            //  -Reads OLD- results and write variables to module-class
            int i;
            string mstxt = "";

            // Clearing first ensures that results and errors from the previous run never mix with
            // this one.
            Output.Clear();

            // DLL Flags setzen
            Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
            // The BIM and OEM flags are recomputed from Options on every call. The design object
            // built on the next line reads Input, so these flags must be set before it is
            // constructed.
            Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
            Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

            // Master-DLL Datenhandling
            HHK_Design myHHK_Design = new HHK_Design(Input, Options);
            try
            {
                i = myHHK_Design.Invoke();

                // A negative return code is an error. The message combines the localised "Err_<n>"
                // token, the design object's ErrorText when it is not empty, and the code in
                // brackets. For example, i = -12 with ErrorText "x" gives Token("Err_12") + ": x
                // [12]".
                if (i < 0)
                {
                    mstxt = DataBase.Token("Err_" + (i * -1).ToString(), Options.Lang);
                    if (myHHK_Design.ErrorText != "") mstxt = mstxt + ": " + myHHK_Design.ErrorText;
                    mstxt = mstxt + " [" + (i * -1).ToString() + "]";
                }

            }
            catch (Exception ex)
            {
                // Any exception thrown by the invoke is turned into the fixed code -999981, with
                // the exception message in brackets, so the error branch below handles it like a
                // negative return.
                i = -999981;
                mstxt = "Internal Error [" + ex.Message + "]";
            }


            // The preset list and the history entry run before the error check, so even a failed
            // calculation records its settings and its calculation event.
            GetPresetList();


            WriteUserHistory(enLoggingEvents.Calculation);


            // Errorhandling:
            if (i < 0)
            {
                // Only when a specific compressor was chosen (preselection off) is the result
                // matrix replaced by two one-cell rows. They link to the next larger and next
                // smaller type in ComprList. When no neighbour exists, the cell stays an empty
                // placeholder with blank text and style.
                Output.FatalErrorNr = i;
                Output.FatalErrorTxt = mstxt;

                if (!Input.Flags_PreselCapa)
                {
                    Output.ResMatrix.Mx.Clear();
                    List<ResultMatrixCell> myList = new List<ResultMatrixCell>();
                    ResultMatrixCell myCell = new ResultMatrixCell();
                    myCell.Text1 = "";
                    myCell.Style = "";
                    #region next type above

                    if (Input.ComprList.Count > 0)
                    {
                        // FindIndex returns -1 when the current type is not in the list. In that
                        // case index + 1 is 0, so the "above" link points to the first list entry.
                        // For example, with list [A,B,C] and current B, the link goes to C; with
                        // current C there is no link.
                        int index = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        if (index < Input.ComprList.Count - 1)
                        {
                            myCell = new ResultMatrixCell();
                            myCell.Special = "TYPVORG_GR";
                            myCell.Link = Input.ComprList[index + 1];
                        }
                    }
                    #endregion
                    myList.Add(myCell);
                    Output.ResMatrix.Mx.Add(myList);

                    myList = new List<ResultMatrixCell>();
                    myCell = new ResultMatrixCell();
                    myCell.Text1 = "";
                    myCell.Style = "";
                    #region next type below
                    if (Input.ComprList.Count > 0)
                    {
                        int index = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
                        // The "below" link needs index > 0, so it is skipped both for the first
                        // entry and when the type is not found. For example, with [A,B,C] and
                        // current B, the link goes to A.
                        if (index > 0)
                        {
                            myCell = new ResultMatrixCell();
                            myCell.Special = "TYPVORG_KL";
                            myCell.Link = Input.ComprList[index - 1];
                        }
                    }
                    #endregion
                    myList.Add(myCell);
                    Output.ResMatrix.Mx.Add(myList);
                }

                // Returning here skips the result mapping, the clearing of non-fatal errors and
                // the matrix build. The matrix therefore keeps only the neighbour rows, or
                // whatever state it had if preselection was on.
                return;
            }


            // Standard - Cooling

            if (myHHK_Design.Outputs1.Output_T.Trim() != "")
            {
                // Outputs1 carries the standard cooling result. A blank type string after trimming
                // means the design object produced no compressor for this block, and then no entry
                // is added.
                OpPointResult calcres = new OpPointResult();

                enPowCtrlType CType = Input.PowerCtrlType;
                // CRStep is the display text for the load step. None gives "100%". The two
                // regulation modes use the absolute CapReg, so -50 becomes "50%". The inverter
                // modes use the formatted output frequency. Any other control type leaves CRStep
                // unset.
                switch (CType)
                {
                    case enPowCtrlType.None:
                        calcres.CRStep = "100%";
                        break;
                    case enPowCtrlType.CRStepless:
                    case enPowCtrlType.CRSteps:
                        calcres.CRStep =  Math.Abs(Input.CapReg).ToString() + "%";
                        break;
                    case enPowCtrlType.FIInternal:
                    case enPowCtrlType.VSD8bar:
                        calcres.CRStep = ResDbl(myHHK_Design.Outputs1.Output_FCF, enUnits.FU);
                        break;
                }
                // This block is always the first operating point and step. The numbering fields
                // set further down are all 1 for the same reason.
                calcres.CRStepNo = 1;

                calcres.ComprType = myHHK_Design.Outputs1.Output_T.Trim();
                // OpModeFromDLL turns the numeric op-mode code into the enum. For R22 it looks at
                // the compressor's own data, so it needs the trimmed type set on the line above.
                calcres.OpMode = OpModeFromDLL(myHHK_Design.Outputs1.Output_OP, calcres.ComprType);

                calcres.FCFrequence = myHHK_Design.Outputs1.Output_FCF;
                calcres.FCFrequenceMin = myHHK_Design.Outputs1.Output_FCFmin;
                calcres.FCFrequenceMax = myHHK_Design.Outputs1.Output_FCFmax;

                calcres.Capacity = myHHK_Design.Outputs1.Output_Q;
                calcres.CapacityMin = myHHK_Design.Outputs1.Output_Qmin;
                calcres.CapacityMax = myHHK_Design.Outputs1.Output_Qmax;
                calcres.CapacityEvap = myHHK_Design.Outputs1.Output_QU;
                calcres.CapacityStnd = myHHK_Design.Outputs1.Output_QN;
                calcres.CapacityCond = myHHK_Design.Outputs1.Output_QC;
                calcres.CapacityCondH = myHHK_Design.Outputs1.Output_QH;
                calcres.PowerConsum = myHHK_Design.Outputs1.Output_P;
                calcres.CurrentConsum = myHHK_Design.Outputs1.Output_I;
                calcres.CosinusPhi = myHHK_Design.Outputs1.Output_COS;
                calcres.COP = myHHK_Design.Outputs1.Output_E;
                calcres.COPStnd = myHHK_Design.Outputs1.Output_EN;
                calcres.DisplaceVol = myHHK_Design.Outputs1.Output_VG;
                calcres.MassFlow = myHHK_Design.Outputs1.Output_M;
                calcres.TempHotGas = myHHK_Design.Outputs1.Output_TH;
                calcres.OptimCondPress = myHHK_Design.Outputs1.Output_PC;

                // GetMotorData runs before ComprTypeMC is composed. The composed name appends
                // calcres.MotorCode after a hyphen.
                GetMotorData(calcres);

                calcres.ComprTypeMC = calcres.ComprType + "-" + calcres.MotorCode;

                // Only the standard block writes the internal type name back into Input.ComprType.
                // Later steps depend on it: the neighbour lookup on the next failure, and the
                // first-character tests in GetResultMatrix.
                calcres.ComprTypeInt = Converter.InternalComprName(calcres.ComprType, "HHK");
                Input.ComprType = calcres.ComprTypeInt;

                calcres.Hint1 = myHHK_Design.Outputs1.Output_Hint;
                calcres.Hint2 = myHHK_Design.Outputs2.Output_Hint;
                calcres.GetHintTxt(Options.Lang);
                calcres.NormTxt = GetNormen();
                // The certificate display flag is true exactly when bit 0x00010000 is set in
                // Hint1.
                calcres.ShowAsercomCert = ((calcres.Hint1 & 0x00010000) != 0);

                string ctype2 = calcres.ComprType;
                ComprDataResult compResults = new ComprDataResult();
                GetComprData(ctype2);


                // LastOpMode is kept so GetLimitsDrawingData_Opmode can fall back to it when no
                // result matches the compressor asked for.
                Input.LastOpMode = calcres.OpMode;

                calcres.OppointNo = 1;
                calcres.CircleNo = 1;
                calcres.ComprNo = 1;
                calcres.CapStepNo = 1;

                Output.CalcResList.Add(calcres);

                // needed for liquid receiver calcs
                Input.LiquidReceiverCoolingPower = myHHK_Design.Outputs1.Output_Q;
            }

            // sub - cooling
            if (myHHK_Design.Outputs2.Output_T.Trim() != "")
            {
                // The sub-cooling block is mapped the same way as the standard block. Unlike that
                // block, it neither writes Input.ComprType nor LastOpMode nor the liquid receiver
                // power. Because it is appended second, CalcResList[0] is the standard result
                // whenever both blocks are filled.
                OpPointResult calcres = new OpPointResult();

                enPowCtrlType CType = Input.PowerCtrlType;
                switch (CType)
                {
                    case enPowCtrlType.None:
                        calcres.CRStep = "100%";
                        break;
                    case enPowCtrlType.CRStepless:
                    case enPowCtrlType.CRSteps:
                        calcres.CRStep = Math.Abs(Input.CapReg).ToString() + "%";
                        break;
                    case enPowCtrlType.FIInternal:
                    case enPowCtrlType.VSD8bar:
                        calcres.CRStep = ResDbl(myHHK_Design.Outputs2.Output_FCF, enUnits.FU);
                        break;
                }

                calcres.CRStepNo = 1;

                calcres.ComprType = myHHK_Design.Outputs2.Output_T.Trim();
                calcres.OpMode = OpModeFromDLL(myHHK_Design.Outputs2.Output_OP, calcres.ComprType);

                calcres.FCFrequence = myHHK_Design.Outputs2.Output_FCF;
                calcres.FCFrequenceMin = myHHK_Design.Outputs2.Output_FCFmin;
                calcres.FCFrequenceMax = myHHK_Design.Outputs2.Output_FCFmax;

                calcres.Capacity = myHHK_Design.Outputs2.Output_Q;
                calcres.CapacityMin = myHHK_Design.Outputs2.Output_Qmin;
                calcres.CapacityMax = myHHK_Design.Outputs2.Output_Qmax;
                calcres.CapacityEvap = myHHK_Design.Outputs2.Output_QU;
                calcres.CapacityStnd = myHHK_Design.Outputs2.Output_QN;
                calcres.CapacityCond = myHHK_Design.Outputs2.Output_QC;
                calcres.CapacityCondH = myHHK_Design.Outputs2.Output_QH;
                calcres.PowerConsum = myHHK_Design.Outputs2.Output_P;
                calcres.CurrentConsum = myHHK_Design.Outputs2.Output_I;
                calcres.CosinusPhi = myHHK_Design.Outputs2.Output_COS;
                calcres.COP = myHHK_Design.Outputs2.Output_E;
                calcres.COPStnd = myHHK_Design.Outputs2.Output_EN;
                calcres.DisplaceVol = myHHK_Design.Outputs2.Output_VG;
                calcres.MassFlow = myHHK_Design.Outputs2.Output_M;
                calcres.TempHotGas = myHHK_Design.Outputs2.Output_TH;
                calcres.OptimCondPress = myHHK_Design.Outputs2.Output_PC;

                GetMotorData(calcres);

                calcres.ComprTypeMC = calcres.ComprType + "-" + calcres.MotorCode;

                calcres.ComprTypeInt = Converter.InternalComprName(calcres.ComprType, "HHK");

                // Both hint words are taken from the two output blocks exactly as in the standard
                // block, so each entry carries the hints of the whole calculation.
                calcres.Hint1 = myHHK_Design.Outputs1.Output_Hint;
                calcres.Hint2 = myHHK_Design.Outputs2.Output_Hint;
                calcres.GetHintTxt(Options.Lang);
                calcres.NormTxt = GetNormen();

                string ctype2 = calcres.ComprType;
                ComprDataResult compResults = new ComprDataResult();
                GetComprData(ctype2);

                calcres.OppointNo = 1;
                calcres.CircleNo = 1;
                calcres.ComprNo = 1;
                calcres.CapStepNo = 1;

                Output.CalcResList.Add(calcres);
            }

            // This point is reached only on success, so any earlier non-fatal error state is
            // cleared before the matrix is rebuilt from the new CalcResList.
            Output.NonFatalError = false;
            Output.NonFatalErrorTxt.Clear();


            // Building results matrix
            GetResultMatrix();
        }


        /// <summary>
        /// Computes one point for the capacity table and returns it without touching Output.
        /// Failure codes are a negative invoke result, -999979 for an exception, and -999949 when
        /// Outputs1 has no type. Only the load step, type, op mode, frequency, capacity, power,
        /// COP, mass flow, hot gas and optimal-pressure values from Outputs1 are mapped.
        /// </summary>
        public override OpPointResult CalculateCapTab_myres()
        {
            OpPointResult myres = new OpPointResult();

            // In transcritical mode the condensing value of the table point is sent through as a
            // manual condensing pressure. The pressure flag and value are set before the design
            // object reads Input.
            if (Input.OpMode == enOpMode.HHK_CO2transcr)
            {
                Input.CondPressManu = true;
                Input.CondPress = Input.TempCond;
            }

            // Master-DLL Datenhandling
            HHK_Design myHHK_Design = new HHK_Design(Input, Options);
            int i;
            try
            {
                i = myHHK_Design.Invoke();
            }
            catch (Exception)
            {
                i = -999979;
            }

            if (i < 0)
            {
                myres.ErrorNr = i;
            }
            else if (myHHK_Design.Outputs1.Output_T.Trim() != "")
            {
                enPowCtrlType CType = Input.PowerCtrlType;
                switch (CType)
                {
                    case enPowCtrlType.None:
                        myres.CRStep = "100%";
                        break;
                    case enPowCtrlType.CRStepless:
                    case enPowCtrlType.CRSteps:
                        myres.CRStep = Math.Abs(Input.CapReg).ToString() + "%";
                        break;
                    case enPowCtrlType.FIInternal:
                    case enPowCtrlType.VSD8bar:
                        myres.CRStep = ResDbl(myHHK_Design.Outputs1.Output_FCF, enUnits.FU);
                        break;
                }

                myres.ComprType = myHHK_Design.Outputs1.Output_T.Trim();
                myres.OpMode = OpModeFromDLL(myHHK_Design.Outputs1.Output_OP, myres.ComprType);

                myres.FCFrequence = myHHK_Design.Outputs1.Output_FCF;
                myres.FCFrequenceMin = myHHK_Design.Outputs1.Output_FCFmin;
                myres.FCFrequenceMax = myHHK_Design.Outputs1.Output_FCFmax;

                myres.Capacity = myHHK_Design.Outputs1.Output_Q;
                myres.CapacityMin = myHHK_Design.Outputs1.Output_Qmin;
                myres.CapacityMax = myHHK_Design.Outputs1.Output_Qmax;
                myres.CapacityEvap = myHHK_Design.Outputs1.Output_QU;
                myres.CapacityStnd = myHHK_Design.Outputs1.Output_QN;
                myres.CapacityCond = myHHK_Design.Outputs1.Output_QC;
                myres.CapacityCondH = myHHK_Design.Outputs1.Output_QH;
                myres.PowerConsum = myHHK_Design.Outputs1.Output_P;
                myres.CurrentConsum = myHHK_Design.Outputs1.Output_I;
                myres.CosinusPhi = myHHK_Design.Outputs1.Output_COS;
                myres.COP = myHHK_Design.Outputs1.Output_E;
                myres.COPStnd = myHHK_Design.Outputs1.Output_EN;
                myres.DisplaceVol = myHHK_Design.Outputs1.Output_VG;
                myres.MassFlow = myHHK_Design.Outputs1.Output_M;
                myres.TempHotGas = myHHK_Design.Outputs1.Output_TH;
                myres.OptimCondPress = myHHK_Design.Outputs1.Output_PC;
            }
            else
            {
                myres.ErrorNr = -999949;
            }
            return myres;
        }


        /// <summary>
        /// Returns the localised standard texts for the result. The list is empty whenever there is
        /// a fatal error, a frequency-inverter type, or a method other than cooling. Otherwise
        /// exactly one entry is added, except in one case: IP units with a non-R744 refrigerant in
        /// transcritical op mode adds none.
        /// </summary>
        public override List<string> GetNormen()
        {
            List<string> normen = new List<string>();

            // Norms of calculation
            if (Output.FatalErrorNr == 0 && Input.FCType == enFCType.None && Input.Method == enMethod.cooling)
            {
                if (Input.Flags_IPUnits)
                {
                    if (Input.Refrigerant == enRef.R744)
                    {
                        if (Input.OpMode == enOpMode.HHK_CO2transcr)
                        {
                            normen.Add(DataBase.Token("FHHK_NormCO2TransUS", Options.Lang));
                        }
                        else
                        {
                            normen.Add(DataBase.Token("FHHK_NormCO2SubUS", Options.Lang));
                        }
                    }
                    else
                    {
                        if (Input.OpMode != enOpMode.HHK_CO2transcr)
                        {
                            normen.Add(DataBase.Token("FHHK_NormUS", Options.Lang));
                        }

                    }
                }
                else
                {
                    // Under SI the R407C, R452A and R452B group shares one token, R744 picks the
                    // transcritical or subcritical token by op mode, and every other refrigerant
                    // uses the general token. For example, SI with R452A yields "FHHK_Norm407C1".
                    if (Input.Refrigerant == enRef.R407C || Input.Refrigerant == enRef.R452A || Input.Refrigerant == enRef.R452B)
                    {
                        normen.Add(DataBase.Token("FHHK_Norm407C1", Options.Lang));
                    }
                    else if (Input.Refrigerant == enRef.R744)
                    {
                        if (Input.OpMode == enOpMode.HHK_CO2transcr)
                        {
                            normen.Add(DataBase.Token("FHHK_NormCO2Trans", Options.Lang));
                        }
                        else
                        {
                            normen.Add(DataBase.Token("FHHK_NormCO2Sub", Options.Lang));
                        }


                    }
                    else
                    {
                        normen.Add(DataBase.Token("FHHK_NormEN", Options.Lang));
                    }
                }
                return normen;
            }
            else
            {
                return normen;
            }
        }


        /// <summary>
        /// Rebuilds the preset legend and values from scratch. The order of the Fill calls is the
        /// display order of the presets.
        /// </summary>
        public override void GetPresetList()
        {
            Output.PresetLegend = new System.Collections.Generic.List<string>();
            Output.PresetValues = new System.Collections.Generic.List<string>();

            GetPresetList_Fill("LEIST");
            GetPresetList_Fill("METH");
            GetPresetList_Fill("REF");
            GetPresetList_Fill("BEZTEMP");
            // The evaporating and condensing entries are omitted in range-diagram view and in PAR
            // and EER modes. In R744 transcritical mode the high-pressure entry replaces the
            // condensing temperature.
            if (Input.CurrTabView != enTabView.RangeDiagrams && !Input.ModePAR && !Input.ModeEER)
            {
                GetPresetList_Fill("TEMP0");
                if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.HHK_CO2transcr)
                {
                    GetPresetList_Fill("HPRESS");
                }
                else
                {
                    GetPresetList_Fill("TEMPC");
                }

            }
            GetPresetList_Fill("TEMPL");
            GetPresetList_Fill("TEMPS");
            GetPresetList_Fill("OPMODE");
            GetPresetList_Fill("PWRSUPL");
            // Without an inverter the capacity regulation preset is shown. With an inverter the
            // frequency preset appears only in range-diagram view, so other views with an inverter
            // show neither.
            if (Input.FCType == enFCType.None)
            {
                GetPresetList_Fill("CR");
            }
            else
            {
                if (Input.CurrTabView == enTabView.RangeDiagrams)
                {
                    GetPresetList_Fill("FU");
                }
            }
            GetPresetList_Fill("TEMPN");
            if (Input.ModeACC)
            {
                GetPresetList_Fill("ACC");
            }
        }


        /// <summary>
        /// Rebuilds the result matrix: head, then rows in a fixed order, then logo and overview.
        /// Heat pump results lead with heating capacity and put the condenser or gas-cooler heat
        /// row right after it. Cooling results lead with cooling capacity, then the
        /// standard-capacity row, and the heat row comes later after the voltage rows.
        /// </summary>
        public override void GetResultMatrix()
        {
            Output.ResMatrix.Mx.Clear();
            GetResultMatrix_Head();

            // Glob_Heating
            if (Input.Method == enMethod.heatpump)
            {
                // The capacity row key depends on the method: heating capacity for the heat pump,
                // cooling capacity otherwise.
                GetResultMatrix_Row("GLOB_Heatcap");
            }
            else
            {
                GetResultMatrix_Row("GLOB_KLeis");
            }
            // Glob_Heating
            if (Input.Method == enMethod.heatpump)
            {
                if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.HHK_CO2transcr)
                {
                    if (Options.CalcWithHeatLoss)
                    {
                        GetResultMatrix_Row("GLOB_QHGas");
                    }
                    else
                    {
                        GetResultMatrix_Row("GLOB_QCGas");
                    }
                }
                else
                {
                    if (Options.CalcWithHeatLoss)
                    {
                        GetResultMatrix_Row("GLOB_QH2");
                    }
                    else
                    {
                        GetResultMatrix_Row("GLOB_QC2");
                    }
                }
            }
            else if (Input.OpMode != enOpMode.HHK_CO2transcr || Input.Refrigerant == enRef.R744)
            {
                // For cooling, the standard-capacity row is added unless the op mode is
                // transcritical while the refrigerant is not R744.
                GetResultMatrix_Row("GLOB_KLeisN");
            }
            GetResultMatrix_Row("GLOB_VdpfL");
            if (Input.ModePAR)
            {
                GetResultMatrix_Row("PAR_outPct");
            }

            if (Input.PowerCtrlType == enPowCtrlType.CRSteps)
            {
                // && binds tighter than ||, so the "--" row variant is chosen for a type starting
                // with "4" and CapReg above -50, or a type starting with "6" and CapReg above -33.
                // For example, "4..." with CapReg -25 gives "GLOB_LAufn--", and with -50 it gives
                // the plain row. Substring(0, 1) needs a non-empty ComprType here.
                if (Input.ComprType.Substring(0, 1) == "4" && Input.CapReg > -50 || Input.ComprType.Substring(0, 1) == "6" && Input.CapReg > -33)
                {
                    GetResultMatrix_Row("GLOB_LAufn--");
                }
                else
                {
                    GetResultMatrix_Row("GLOB_LAufn");
                }
            }
            else
            {
                GetResultMatrix_Row("GLOB_LAufn");
            }
            GetResultMatrix_Row("GLOB_Strom");
            // The cos phi row is shown only to BIM users and only without an inverter. The
            // voltage-range row is shown to everyone without an inverter.
            if (Options.UserGroup == enUserGroup.BIM && Input.FCType == enFCType.None)
            { GetResultMatrix_Row("GLOB_cosPhi"); }
            if (Input.FCType == enFCType.None)
            { GetResultMatrix_Row("GLOB_SpannBer"); }
            if (Input.Method != enMethod.heatpump)
            {
                if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.HHK_CO2transcr)
                {
                    if (Options.CalcWithHeatLoss)
                    {
                        GetResultMatrix_Row("GLOB_QHGas");
                    }
                    else
                    {
                        GetResultMatrix_Row("GLOB_QCGas");
                    }
                }
                else
                {
                    if (Options.CalcWithHeatLoss)
                    {
                        GetResultMatrix_Row("GLOB_QH2");
                    }
                    else
                    {
                        GetResultMatrix_Row("GLOB_QC2");
                    }
                }
            }
            if (Input.Method == enMethod.heatpump)
            { GetResultMatrix_Row("GLOB_HCOP"); }
            else
            {
                if (Input.PowerCtrlType == enPowCtrlType.CRSteps)
                {
                    if (Input.ComprType.Substring(0, 1) == "4" && Input.CapReg > -50 || Input.ComprType.Substring(0, 1) == "6" && Input.CapReg > -33)
                    {
                        GetResultMatrix_Row("GLOB_LZ--");
                    }
                    else
                    {
                        GetResultMatrix_Row("GLOB_LZ");
                    }
                }
                else
                {
                    GetResultMatrix_Row("GLOB_LZ");
                }
            }
            if (Input.Method != enMethod.heatpump && Input.OpMode != enOpMode.HHK_CO2transcr)
            { GetResultMatrix_Row("GLOB_LZN"); }
            GetResultMatrix_Row("GLOB_Mass");
            // Without an inverter the operating row appears only for non-R744 refrigerants. With
            // an inverter, minimum and maximum rows replace it: heating capacity for the heat
            // pump, power input for cooling.
            if (Input.FCType == enFCType.None)
            {
                if (Input.Refrigerant != enRef.R744)
                {
                    GetResultMatrix_Row("GLOB_Betr");
                }
            }
            else
            {
                if (Input.Method == enMethod.heatpump)
                {
                    GetResultMatrix_Row("FHHK_HeatCapMin");
                    GetResultMatrix_Row("FHHK_HeatCapMax");
                }
                else
                {
                    GetResultMatrix_Row("FLH_LAufnMin");
                    GetResultMatrix_Row("FLH_LAufnMax");
                }
            }

            GetResultMatrix_Row("GLOB_HGTemp");

            // The optimal high-pressure row exists only for R744 in transcritical mode, matching
            // OptimCondPress filled from the design output.
            if (Input.Refrigerant == enRef.R744 && Input.OpMode == enOpMode.HHK_CO2transcr)
            {
                GetResultMatrix_Row("HHK_optHPress");
            }


            GetResultMatrix_Logo();
            GetResultMatrix_Ovw();
        }


        /// <summary>
        /// Offers cooling always and uses it as the default. Heat pump is added only outside PAR
        /// mode and only for BIM or OEM users. A selection that did not match falls back to cooling
        /// with WarningAutoChange set.
        /// </summary>
        public override GetMethodListResult GetMethodList()
        {
            GetMethodListResult result = new GetMethodListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetMethodList_Fill(result, enMethod.cooling, ref lastindex);

            newindex = lastindex;

            if (!Input.ModePAR)
            {
                if (Options.UserGroup == enUserGroup.BIM || Options.UserGroup == enUserGroup.OEM)
                {
                    GetMethodList_Fill(result, enMethod.heatpump, ref lastindex);
                }
            }


            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;

            }
            return result;
        }


        /// <summary>
        /// The order of the Fill calls is the display order. newindex is captured right after
        /// R134a, so R134a is the fallback. R23 and R507A are withheld for the US country group,
        /// and R407F and R744 are withheld in PAR mode.
        /// </summary>
        public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
        {
            GetRefrigerantsListResult result = new GetRefrigerantsListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetRefrigerantsList_Fill(result, enRef.R22, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R134a, ref lastindex);
            newindex = lastindex;

            if (Options.CountryGroup != enCountryGroup.US)
            {
                GetRefrigerantsList_Fill(result, enRef.R23, ref lastindex);
            }

            GetRefrigerantsList_Fill(result, enRef.R407A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R452A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R407C, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R452B, ref lastindex);
            if (!Input.ModePAR)
            {
                GetRefrigerantsList_Fill(result, enRef.R407F, ref lastindex);
            }
            GetRefrigerantsList_Fill(result, enRef.R448A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R449A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R517A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R1270, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R290, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R404A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R450A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R427A, ref lastindex);

            if (!Input.ModePAR)
            {
                GetRefrigerantsList_Fill(result, enRef.R744, ref lastindex);
            }

            GetRefrigerantsList_Fill(result, enRef.R513A, ref lastindex);
            GetRefrigerantsList_Fill(result, enRef.R454C, ref lastindex);

            if (Options.CountryGroup != enCountryGroup.US)
            {
                GetRefrigerantsList_Fill(result, enRef.R507A, ref lastindex);
            }

            // A reset, or a current refrigerant that was not offered, selects the R134a entry and
            // writes its type back into Input.Refrigerant. ModePARChanged relies on this when PAR
            // removes the current refrigerant.
            if (reset || result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
                Input.Refrigerant = result.Data[newindex].type;
            }



            return result;

        }


        /// <summary>
        /// Standard is always first and is the default. TEU is offered for R744 with the
        /// transcritical kind, and ME for R744 with the subcritical kind. VARISPEED is offered
        /// outside PAR, for non-tandem kinds, and only for the listed refrigerants. The method
        /// never writes Input.Series.
        /// </summary>
        public override GetSeriesListResult GetSeriesList()
        {
            GetSeriesListResult result = new GetSeriesListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSeriesList_Fill(result, enSeries.Standard, ref lastindex);
            newindex = lastindex;

            if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Trans)
            {
                GetSeriesList_Fill(result, enSeries.HHK_TEU, ref lastindex);
            }

            // Only the subcritical R744 kind skips the else branch. R744 with the transcritical
            // kind can therefore get both TEU and VARISPEED; outside PAR the list is Standard,
            // TEU, VARISPEED.
            if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Sub)
            {
                GetSeriesList_Fill(result, enSeries.HHK_ME, ref lastindex);
            }
            else
            {
                if (!Input.ModePAR && Input.ComprKind != enComprKind.Tandem)
                {
                    // R407C, R452B and R452A qualify for VARISPEED only when the user group is OEM
                    // or BIM. The other listed refrigerants, including R744, qualify for every
                    // group.
                    if (Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R407A || Input.Refrigerant == enRef.R404A || (Input.Refrigerant == enRef.R407C && (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.BIM)) || Input.Refrigerant == enRef.R452B && (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.BIM) || Input.Refrigerant == enRef.R452A && (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.BIM) || Input.Refrigerant == enRef.R448A || Input.Refrigerant == enRef.R449A || Input.Refrigerant == enRef.R517A || Input.Refrigerant == enRef.R450A || Input.Refrigerant == enRef.R744)
                    {
                        GetSeriesList_Fill(result, enSeries.HHK_VARISPEED, ref lastindex);
                    }
                }
            }


            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
            }

            return result;
        }


        /// <summary>
        /// R744 offers the subcritical kind as default and the transcritical kind. Other
        /// refrigerants offer Single as default, plus Tandem outside PAR for the listed
        /// refrigerants. On fallback the chosen kind is written back into Input.ComprKind.
        /// </summary>
        public override GetComprKindListResult GetComprKindList()
        {
            GetComprKindListResult result = new GetComprKindListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Refrigerant == enRef.R744)
            {
                GetComprKindList_Fill(result, enComprKind.HHK_CO2Sub, ref lastindex);
                newindex = lastindex;
                GetComprKindList_Fill(result, enComprKind.HHK_CO2Trans, ref lastindex);

                // If the subcritical entry was not added, newindex is still -1. The fallback then
                // moves to the last entry added, so Data[newindex] stays within range as long as
                // at least one kind was filled.
                if (newindex < 0) { newindex = lastindex; }
            }
            else
            {
                GetComprKindList_Fill(result, enComprKind.Single, ref lastindex);
                newindex = lastindex;

                if (!Input.ModePAR)
                {
                    if (Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R407A || Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R407C || Input.Refrigerant == enRef.R452A || Input.Refrigerant == enRef.R452B || Input.Refrigerant == enRef.R448A || Input.Refrigerant == enRef.R449A || Input.Refrigerant == enRef.R517A || Input.Refrigerant == enRef.R1270 || Input.Refrigerant == enRef.R290 || Input.Refrigerant == enRef.R450A || Input.Refrigerant == enRef.R427A || Input.Refrigerant == enRef.R513A || Input.Refrigerant == enRef.R454C)
                    {
                        GetComprKindList_Fill(result, enComprKind.Tandem, ref lastindex);
                    }
                }
            }


            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
                Input.ComprKind = result.Data[newindex].type;
            }

            return result;
        }


        /// <summary>
        /// Both capacity-regulation inclusion switches are enabled only in PAR mode with stepless
        /// regulation, and disabled in every other case, whatever circuit and compressor numbers
        /// are passed.
        /// </summary>
        protected override void GetCircleComprList_Filter(GetCircleComprListResult result, int circleno, int comprno)
        {
            if (Input.ModePAR && Input.PowerCtrlType == enPowCtrlType.CRStepless)
            {
                result.InclCREnabled1 = true;
                result.InclCREnabled2 = true;
            }
            else
            {
                result.InclCREnabled1 = false;
                result.InclCREnabled2 = false;
            }
            return;

        }


        /// <summary>
        /// Standard motors are always offered and are the default. The other motor series appear
        /// only once a specific compressor is chosen or in PAR mode. On fallback the default is
        /// written back to Input.MotorSeries.
        /// </summary>
        public override GetMotorSeriesListResult GetMotorSeriesList()
        {
            GetMotorSeriesListResult result = new GetMotorSeriesListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetMotorSeriesList_Fill(result, enMotorSeries.Standard, ref lastindex);
            newindex = lastindex;

            // For example, with preselection on outside PAR the list holds only Standard. With a
            // chosen compressor on R407F it holds Standard and HighEff: HighStart is excluded for
            // R407F, and HighEff2 only appears for R134a.
            if (!Input.Flags_PreselCapa || Input.ModePAR)
            {
                GetMotorSeriesList_Fill(result, enMotorSeries.HighEff, ref lastindex);

                if (Input.Refrigerant != enRef.R407F)
                {
                    GetMotorSeriesList_Fill(result, enMotorSeries.HighStart, ref lastindex);
                }
                if (Input.Refrigerant == enRef.R134a)
                {
                    GetMotorSeriesList_Fill(result, enMotorSeries.HighEff2, ref lastindex);
                }
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
                Input.MotorSeries = result.Data[newindex].type;
            }

            return result;
        }


        /// <summary>
        /// Decides whether a type passes the oil-marker check. Only for the US country group, and
        /// only for type names longer than two characters, is the last character examined. A name
        /// ending in "L" or "H" returns false; every other name, and every name outside the US
        /// group, returns true.
        /// </summary>
        protected override bool GetComprList_OilMarker(string type = "")
        {

            string oilmarker = "";
            if (Options.CountryGroup == enCountryGroup.US && type.Length > 2)
            {
                oilmarker = type.Substring(type.Length - 1);
            }
            if (oilmarker == "L" | oilmarker == "H")
            {
                return false;
            }
            else
            {
                return true;
            }
        }




        /// <summary>
        /// Builds the product query for the compressor list. Each fragment narrows the rows:
        /// module, refrigerant column marked 'X', series, compressor kind, motor series, old types,
        /// edition, and the software flag. Rows are ordered by comprid. All filter values come from
        /// enum switches or helper methods.
        /// </summary>
        protected override string GetComprList_Sql()
        {

            string sqledition = GetSql_EditionNotEdition();

            //Series
            string ser = "";
            // Series values without their own case, including Standard, filter on 'STD'.
            switch (Input.Series)
            {
                case enSeries.HHK_VARISPEED:
                    ser = " and series like 'VARISPD' ";
                    break;
                case enSeries.HHK_ME:
                    ser = " and series like 'ME' ";
                    break;
                case enSeries.HHK_TEU:
                    ser = " and series like 'TEU' ";
                    break;
                default:
                    ser = " and series like 'STD' ";
                    break;
            }

            //CompKind
            string ckd = "";
            // Single and any other kind without a case require a null comprkind column, which
            // keeps tandem and CO2 rows out of the plain list.
            switch (Input.ComprKind)
            {
                case enComprKind.Tandem:
                    ckd = " and comprkind like 'TANDEM' ";
                    break;
                case enComprKind.HHK_CO2Sub:
                    ckd = " and comprkind like 'CO2SUB' ";
                    break;
                case enComprKind.HHK_CO2Trans:
                    ckd = " and comprkind like 'CO2TRK' ";
                    break;
                default:
                    ckd = " and comprkind is null ";
                    break;
            }

            // Motorseries
            string mos = "";
            // Standard motors add no motor clause, so the mot column is not filtered for them. The
            // three other series map to '1', '2' and '3'.
            switch (Input.MotorSeries)
            {
                case enMotorSeries.HighEff:
                    mos = " and mot like '1' ";
                    break;
                case enMotorSeries.HighStart:
                    mos = " and mot like '2' ";
                    break;
                case enMotorSeries.HighEff2:
                    mos = " and mot like '3' ";
                    break;
            }


            // Rows with a non-null old column are excluded unless the user asked to include old
            // types, in which case the clause is empty.
            string edstring = " and (old is null) ";
            if (Input.InclOldTypes) { edstring = ""; }

            //Build the SQL string
            string mySQL =
                " select * from product " +
                " where " +
                // Modul
                 "modul like '" + Input.ModulID.ToString() + "' " +
                // Refrigerant
                 " and " + Ref(Input.Refrigerant, false) + " like 'X' " +
                 // Series
                  ser +
                // CompressorKind
                 ckd +
                // Motorseries
                 mos +
                 edstring +
                  sqledition +
                " and software like '1' " +
                " order by comprid ";

            return mySQL;
        }


        /// <summary>
        /// True only for an exact, case-sensitive match with one of the six listed type strings;
        /// any other string returns false.
        /// </summary>
        protected override bool GetComprList_IsDefCompr(string type)
        {
            if (type == "4EES-6" || type == "4EC-4.2" || type == "4EC-6.F1" || type == "44EC-8.2" || type == "2KSL-1K" || type == "4MTC-10K")
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Maps the series text stored with compressor data back to the enum. "VARISPD" and "TEU"
        /// have their own cases; any other string yields Standard.
        /// </summary>
        protected override enSeries GetComprData_Series(string sr)
        {
            enSeries bse = enSeries.Standard;
            switch (sr)
            {
                case "VARISPD":
                    bse = enSeries.HHK_VARISPEED;
                    break;
                case "TEU":
                    bse = enSeries.HHK_TEU;
                    break;

            }
            return bse;

        }


        /// <summary>
        /// Maps the stored compressor-kind text to the enum. A null string or any unmatched text
        /// falls to Single, matching the "comprkind is null" filter for single compressors.
        /// </summary>
        protected override enComprKind GetComprData_ComprKind(string ck)
        {
            enComprKind bck = enComprKind.Single;
            switch (ck)
            {
                case "TANDEM":
                    bck = enComprKind.Tandem;
                    break;
                case "CO2SUB":
                    bck = enComprKind.HHK_CO2Sub;
                    break;
                case "CO2TRK":
                    bck = enComprKind.HHK_CO2Trans;
                    break;

            }
            return bck;

        }


        /// <summary>
        /// Asks the HHK_TechData object for a compressor's power value and formats it. Only a
        /// return code of exactly 0 produces text; a negative code, a positive code, or an
        /// exception (mapped to -999857) all return an empty string.
        /// </summary>
        protected override string GetTechData_PMAX(string compr)
        {
            int i;
            string myres = "";

            // Master-DLL Datenhandling
            HHK_TechData myHHK_TechData = new HHK_TechData(Input, Options, compr);
            try
            {
                i = myHHK_TechData.Invoke();
            }
            catch (Exception)
            {
                i = -999857;
            }

            if (i == 0)
            {
                // A multiplier above 1 is shown as a prefix. For example, o_Mult 2 and o_PC 7.24
                // give "2 x 7.2 kW". ToString("0.0") uses the current culture, so the decimal
                // separator follows it.
                if (myHHK_TechData.Output.o_Mult > 1)
                {
                    myres = myHHK_TechData.Output.o_Mult.ToString() + " x ";
                }
                myres = myres + myHHK_TechData.Output.o_PC.ToString("0.0") + " kW";
            }

            return myres;
        }


        /// <summary>
        /// Only R744 with the transcritical kind in transcritical op mode uses the gas cooler
        /// outlet mode, as its only item. All other cases offer liquid subcooling as default, then
        /// liquid temperature. The method does not write the chosen mode back into Input.
        /// </summary>
        public override GetLiqTempListModeResult GetLiqTempModeList(bool reset = false)
        {
            GetLiqTempListModeResult result = new GetLiqTempListModeResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;
            if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Trans && Input.OpMode == enOpMode.HHK_CO2transcr)
            {
                GetLiqTempModeList_Fill(result, enLiqTempMode.HHK_GasCoolOutl, ref lastindex);
                newindex = lastindex;
            }
            else
            {
                GetLiqTempModeList_Fill(result, enLiqTempMode.LiquidSubcooling, ref lastindex);
                newindex = lastindex;
                GetLiqTempModeList_Fill(result, enLiqTempMode.LiquidTemp, ref lastindex);
            }

            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
            }

            return result;
        }


        /// <summary>
        /// Superheat is always listed first and suction temperature second. The default is suction
        /// temperature for non-R744 refrigerants and superheat for R744.
        /// </summary>
        public override GetSucTempModeListResult GetSucTempModeList(bool reset = true)
        {
            GetSucTempModeListResult result = new GetSucTempModeListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSucTempModeList_Fill(result, enSucTempMode.SuctionSuperheat, ref lastindex);
            newindex = lastindex;
            GetSucTempModeList_Fill(result, enSucTempMode.SuctionTemp, ref lastindex);
            if (Input.Refrigerant != enRef.R744)
            {
                newindex = lastindex;
            }


            // With reset requested, a change across the R744 boundary forces the default. For
            // example, moving from R134a to R744 selects superheat even if suction temperature was
            // chosen before.
            bool resetmatch = false;
            if (reset)
            {
                if ((Input.Refrigerant == enRef.R744 && Input.LastRefrigerant != enRef.R744) || (Input.Refrigerant != enRef.R744 && Input.LastRefrigerant == enRef.R744))
                {
                    resetmatch = true;
                }
            }

            if (result.NewItemIndex < 0 | resetmatch)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
            }
            // Unlike most builders here, the selected mode is always written back into
            // Input.SucTempMode, whether it was kept or replaced by the default.
            Input.SucTempMode = result.Data[result.NewItemIndex].type;
            return result;
        }


        /// <summary>
        /// Standard is always listed and is the default. The external and master-slave methods are
        /// added only in PAR mode, and ModePARChanged refreshes this list after switching mode.
        /// </summary>
        public override GetSubcMethodListResult GetSubcMethodList(bool reset = true)
        {
            GetSubcMethodListResult result = new GetSubcMethodListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            GetSubcMethodList_Fill(result, enSubcMethod.Standard, ref lastindex);
            newindex = lastindex;

            if (Input.ModePAR)
            {
                GetSubcMethodList_Fill(result, enSubcMethod.externalSC, ref lastindex);
                GetSubcMethodList_Fill(result, enSubcMethod.MasterSlave, ref lastindex);
            }


            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
            }

            return result;
        }


        /// <summary>
        /// Builds the op-mode list by refrigerant. R744 offers transcritical as default plus
        /// subcritical for the transcritical kind, and subcritical only otherwise. Other
        /// refrigerants offer Compressor as default plus modes that the chosen compressor's data
        /// supports. reset forces the default index.
        /// </summary>
        public override GetOpModeListResult GetOpModeList(bool reset = false)
        {
            GetOpModeListResult result = new GetOpModeListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found

            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.Refrigerant == enRef.R744)
            {
                if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                {
                    GetOpModeList_Fill(result, enOpMode.HHK_CO2transcr, ref lastindex);
                    newindex = lastindex;
                    GetOpModeList_Fill(result, enOpMode.HHK_CO2subcr, ref lastindex);
                }
                else
                {
                    GetOpModeList_Fill(result, enOpMode.HHK_CO2subcr, ref lastindex);
                    newindex = lastindex;
                }
            }
            else
            {
                GetOpModeList_Fill(result, enOpMode.Compressor, ref lastindex);
                newindex = lastindex;

                // Compressor-specific modes are only looked up when a compressor is chosen. Any
                // exception from the data lookup is swallowed, leaving only the entries added
                // before it.
                if (!Input.Flags_PreselCapa)
                {
                    try
                    {
                        string ctype = Input.ComprType;
                        ComprDataResult compResults = GetComprData(ctype);

                        // After the branches below, the R290 entry is present for every non-R744
                        // refrigerant except R22 with a compressor that supports
                        // HighTempBoosterCI. That case gets CompEvaporator and HighTempBoosterCI
                        // instead.
                        if (Input.Refrigerant != enRef.R22 && Input.Refrigerant != enRef.R407A && Input.Refrigerant != enRef.R404A)
                        {
                            GetOpModeList_Fill(result, enOpMode.R290, ref lastindex);
                        }
                        // For example, R22 with a compressor whose OpModes include
                        // HighTempBoosterCI, HHK_CIC and HHK_BoosterR22, for a BIM user, gives
                        // Compressor, CompEvaporator, HighTempBoosterCI, HHK_CIC and HHK_Booster.
                        if (Input.Refrigerant == enRef.R22)
                        {
                            if (compResults.OpModes.Contains(enOpMode.HighTempBoosterCI))
                            {
                                GetOpModeList_Fill(result, enOpMode.CompEvaporator, ref lastindex);
                                GetOpModeList_Fill(result, enOpMode.HighTempBoosterCI, ref lastindex);
                            }
                            else
                            {
                                GetOpModeList_Fill(result, enOpMode.R290, ref lastindex);
                            }

                            if (compResults.OpModes.Contains(enOpMode.HHK_CIC))
                            {
                                GetOpModeList_Fill(result, enOpMode.HHK_CIC, ref lastindex);
                            }

                            if (compResults.OpModes.Contains(enOpMode.HHK_BoosterR22))
                            {
                                if (Options.UserGroup == enUserGroup.BIM || Options.UserGroup == enUserGroup.OEM)
                                {
                                    GetOpModeList_Fill(result, enOpMode.HHK_Booster, ref lastindex);
                                }
                            }
                        }
                        // R407A and R404A always get R290. They get the booster entry when the
                        // compressor lists HHK_BoosterR404A, with no user-group condition, unlike
                        // the R22 case.
                        if (Input.Refrigerant == enRef.R407A || Input.Refrigerant == enRef.R404A)
                        {
                            GetOpModeList_Fill(result, enOpMode.R290, ref lastindex);
                            if (compResults.OpModes.Contains(enOpMode.HHK_BoosterR404A))
                            {
                                GetOpModeList_Fill(result, enOpMode.HHK_Booster, ref lastindex);
                            }
                        }
                        if (Input.Refrigerant == enRef.R452A || Input.Refrigerant == enRef.R452B)
                        {
                            if (compResults.OpModes.Contains(enOpMode.LTR134a))
                            {
                                GetOpModeList_Fill(result, enOpMode.LTR134a, ref lastindex);
                            }
                        }
                        if (Input.Refrigerant == enRef.R448A || Input.Refrigerant == enRef.R449A)
                        {
                            if (compResults.OpModes.Contains(enOpMode.LTR134a))
                            {
                                GetOpModeList_Fill(result, enOpMode.LTR134a, ref lastindex);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }


            if (result.NewItemIndex < 0 | reset)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;

            }
            return result;
        }


        /// <summary>
        /// Decides whether 60 Hz UL supply is offered. For R744 it is refused for the TEU series or
        /// a 30 Hz inverter type and allowed otherwise, even with another inverter. For other
        /// refrigerants any inverter type refuses it.
        /// </summary>
        public override bool GetPowerFreqList_60HzUL()
        {
            if (Input.Refrigerant == enRef.R744)
            {
                if (Input.Series == enSeries.HHK_TEU) { return false; }
                if (Input.FCType == enFCType.FC30Hz) { return false; }
                return true;
            }

            if (Input.FCType != enFCType.None) { return false; }

            return true;
        }


        /// <summary>
        /// Builds the capacity-regulation step list. 100 is always the first item and the default.
        /// Further steps appear only with a chosen compressor, without inverter control (FIInternal
        /// or VSD8bar), and outside PAR mode. Visibility is off with an inverter type and otherwise
        /// hidden in PAR mode.
        /// </summary>
        public override GetCapacityRegulationListResult GetCapacityRegulationList()
        {
            GetCapacityRegulationListResult result = new GetCapacityRegulationListResult();

            int lastindex = -1;
            int newindex = -1; // set default if error or none found




            result.ErrorCode = 0;
            result.ErrorText = "";
            result.WarningAutoChange = false;

            if (Input.FCType != enFCType.None)
            {
                result.Visible = false;
            }
            else
            {
                result.Visible = !Input.ModePAR;
            }



            GetCapacityRegulationList_Fill(result, 100, ref lastindex);
            newindex = lastindex;

            if (!Input.Flags_PreselCapa && Input.PowerCtrlType != enPowCtrlType.FIInternal && Input.PowerCtrlType != enPowCtrlType.VSD8bar)
            {
                if (!Input.ModePAR)
                {

                    // The first group qualifies in any op mode. The second group qualifies only in
                    // Compressor or CompEvaporator op mode. For example, R404A in HHK_Booster mode
                    // keeps only 100.
                    if (Input.Refrigerant == enRef.R134a || Input.Refrigerant == enRef.R407C || Input.Refrigerant == enRef.R452A || Input.Refrigerant == enRef.R452B || Input.Refrigerant == enRef.R513A || Input.Refrigerant == enRef.R454C || ((Input.Refrigerant == enRef.R22 || Input.Refrigerant == enRef.R407A || Input.Refrigerant == enRef.R404A || Input.Refrigerant == enRef.R448A || Input.Refrigerant == enRef.R449A || Input.Refrigerant == enRef.R1270 || Input.Refrigerant == enRef.R290 || Input.Refrigerant == enRef.R517A || Input.Refrigerant == enRef.R450A) && (Input.OpMode == enOpMode.Compressor || Input.OpMode == enOpMode.CompEvaporator)))
                    {
                        string ctype3 = Input.ComprType;
                        ComprDataResult compResults = GetComprData(ctype3);
                        // The compressor's CRCount chooses the steps. 2 gives 50; 3 gives 66 and
                        // 33; 33 gives 75 and 50; 4 gives 75, 50 and 25; 6 gives 83, 66, 50, 33
                        // and 17. A count of 5, or any unlisted count, adds nothing beyond 100.
                        switch (compResults.CRCount)
                        {
                            case 5:
                                break;
                            case 2:
                                GetCapacityRegulationList_Fill(result, 50, ref lastindex);
                                break;
                            case 3:
                                GetCapacityRegulationList_Fill(result, 66, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 33, ref lastindex);
                                break;
                            case 33:
                                GetCapacityRegulationList_Fill(result, 75, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 50, ref lastindex);
                                break;
                            case 4:
                                GetCapacityRegulationList_Fill(result, 75, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 50, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 25, ref lastindex);
                                break;
                            case 6:
                                GetCapacityRegulationList_Fill(result, 83, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 66, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 50, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 33, ref lastindex);
                                GetCapacityRegulationList_Fill(result, 17, ref lastindex);
                                break;
                        }
                    }
                    else if (Input.Refrigerant == enRef.R744 && (Input.Series == enSeries.Standard || Input.Series == enSeries.HHK_TEU) && !String.IsNullOrEmpty(Input.ComprType))
                    {
                        // For R744 in the Standard or TEU series, the first character of the type
                        // name decides the steps: "4" adds 50, "6" adds 66 and 33, and any other
                        // start adds nothing.
                        if (Input.ComprType.StartsWith("4"))
                        {
                            GetCapacityRegulationList_Fill(result, 50, ref lastindex);
                        }
                        if (Input.ComprType.StartsWith("6"))
                        {
                            GetCapacityRegulationList_Fill(result, 66, ref lastindex);
                            GetCapacityRegulationList_Fill(result, 33, ref lastindex);
                        }
                    }
                }
            }


            if (result.NewItemIndex < 0)
            {
                result.NewItemIndex = newindex;
                result.WarningAutoChange = true;
            }
            return result;
        }


        /// <summary>
        /// Default capacity for SI: 150 in PAR mode, 16 otherwise, matching the 16 seeded in
        /// InitInputData.
        /// </summary>
        public override double GetCapacityEdit_CapaSI()
        {
            if (Input.ModePAR)
            {
                return 150;
            }
            else
            {
                return 16; // 16,0
            }
        }


        /// <summary>
        /// Default capacity for IP: 800 in PAR mode, 80 otherwise.
        /// </summary>
        public override double GetCapacityEdit_CapaIP()
        {
            if (Input.ModePAR)
            {
                return 800;
            }
            else
            {
                return 80; // 80
            }
        }


        /// <summary>
        /// Builds the evaporating temperature edit within -200..200. reset is passed by ref, so
        /// GetEdit_CheckMinMax can change it before the branch reads it. In both branches the
        /// resulting value is written back into Input.Temp0.
        /// </summary>
        public override EditResult GetTemp0Edit(bool reset = true)
        {
            EditResult result = new EditResult();

            result.Min = -200;
            result.Max = 200;

            GetEdit_CheckMinMax(result, ref reset, Input.Temp0);

            if (reset)
            {
                // The general pair -10 and 20 is filled first. For R744 a second call follows with
                // -5 and 25 for the transcritical kind or -35 and -30 otherwise, so that pair is
                // the one filled last.
                GetEdit_Fill(result, -10, 20);
                if (Input.Refrigerant == enRef.R744)
                {
                    if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                    {
                        GetEdit_Fill(result, -5, 25);
                    }
                    else
                    {
                        GetEdit_Fill(result, -35, -30);
                    }
                }
            }
            else
            {
                result.Value = Input.Temp0;
            }
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temp);

            Input.Temp0 = result.Value;

            return result;
        }


        /// <summary>
        /// Builds the condensing edit within -200..200 and always writes the resulting value back
        /// into Input.TempCond. On reset it fills 45 and 110 in general. For R744 the subcritical
        /// kind uses -5 and 40, and the transcritical kind uses 15 and 60 unless the op mode is
        /// transcritical, which keeps 45 and 110.
        /// </summary>
        public override EditResult GetTempCondEdit(bool reset = true)
        {
            EditResult result = new EditResult();

            result.Min = -200;
            result.Max = 200;

            GetEdit_CheckMinMax(result, ref reset, Input.TempCond);

            if (reset)
            {
                GetEdit_Fill(result, 45, 110);
                if (Input.Refrigerant == enRef.R744 )
                {
                    if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                    {
                        if (Input.OpMode == enOpMode.HHK_CO2transcr)
                        {
                            //nothing
                        }
                        else
                        {
                            GetEdit_Fill(result, 15, 60);
                        }
                    }
                    else
                    {
                        GetEdit_Fill(result, -5, 40);
                    }


                }
            }
            else
            {
                result.Value = Input.TempCond;
            }
            result.Text = Dbl2Str(result.Value);
            result.Unit = Units(enUnits.Temp);

            Input.TempCond = result.Value;

            return result;
        }


        /// <summary>
        /// Relative liquid default for SI: 2 in PAR mode, 0 otherwise, matching the liquid
        /// subcooling of 0 set elsewhere.
        /// </summary>
        public override double GetTempLiquidEdit_relSI()
        {
            if (Input.ModePAR)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Relative liquid default for IP: 5 in PAR mode, 15 otherwise.
        /// </summary>
        public override double GetTempLiquidEdit_relIP()
        {
            if (Input.ModePAR)
            {
                return 5;
            }
            else
            {
                return 15;
            }
        }


        /// <summary>
        /// Narrows a reset request for the suction edit. Without a request it returns false. With a
        /// request it resets when the refrigerant crossed to or from R744, or when refchanged is
        /// false. So only a same-side refrigerant change keeps the user's suction value.
        /// </summary>
        public override bool GetTempSuctionEdit_Reset(bool reset)
        {
            bool myreset = false;
            if (reset)
            {
                if (Input.Refrigerant == enRef.R744 && Input.LastRefrigerant != enRef.R744 || (Input.Refrigerant != enRef.R744 && Input.LastRefrigerant == enRef.R744 || !refchanged))
                {
                    myreset = true;
                }
            }
            else
            {
                return reset;
            }
            return myreset;
        }


        /// <summary>
        /// In manual mode the pressure edit spans 0..3000. On reset it fills 90 and 1300 only for
        /// R744 with the transcritical kind in transcritical mode. In automatic mode the edit is
        /// disabled and shows "Auto" with value 0. Either way Input.CondPress receives the edit
        /// value, so automatic mode stores 0.
        /// </summary>
        public override EditResult GetCondPressEdit(bool reset = true)
        {
            EditResult result = new EditResult();

            if (Input.CondPressManu)
            {
                result.Min = 0;
                result.Max = 3000;

                GetEdit_CheckMinMax(result, ref reset, Input.CondPress);

                if (reset)
                {
                    if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Trans && Input.OpMode == enOpMode.HHK_CO2transcr)
                    {
                        GetEdit_Fill(result, 90, 1300);
                    }
                }
                else
                {
                    result.Value = Input.CondPress;
                }
                result.Text = Dbl2Str(result.Value);
                result.Unit = Units(enUnits.Press);
            }
            else
            {
                result.Min = 0;
                result.Max = 0;
                result.Value = 0;
                result.Text = "Auto";
                result.Unit = "";
                result.Enabled = false;
            }

            Input.CondPress = result.Value;
            return result;
        }


        /// <summary>
        /// Maps the design object's numeric op-mode code to the enum. R744 with the transcritical
        /// kind gives transcritical for 5 and subcritical for any other code. R22 with code 1 asks
        /// the compressor data. Every other case uses the fixed table, where unknown codes,
        /// including 5 outside that R744 case, give Standard.
        /// </summary>
        public override enOpMode OpModeFromDLL(int i, string type)
        {
            enOpMode myOpmode = enOpMode.Standard;
            if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Trans)
            {
                if (i == 5)
                {
                    myOpmode = enOpMode.HHK_CO2transcr;
                }
                else
                {
                    myOpmode = enOpMode.HHK_CO2subcr;
                }
            }
            else if (i == 1 && Input.Refrigerant == enRef.R22)
            {
                // For R22 with code 1, a compressor that supports HighTempBoosterCI is reported as
                // CompEvaporator, which matches how GetOpModeList offers CompEvaporator for such
                // compressors.
                ComprDataResult compResults = GetComprData(type);
                if (compResults.OpModes.Contains(enOpMode.HighTempBoosterCI))
                {
                    myOpmode = enOpMode.CompEvaporator;
                }
                else
                {
                    myOpmode = enOpMode.Standard;
                }
            }
            else 
            {
                switch (i)
                {
                    case 1:
                        myOpmode = enOpMode.Standard;
                        break;
                    case 2:
                        myOpmode = enOpMode.HighTempBoosterCI;
                        break;
                    case 3:
                        myOpmode = enOpMode.HHK_CIC;               
                        break;
                    case 4:
                        myOpmode = enOpMode.HHK_Booster;                       
                        break;
                    case 6:
                        myOpmode = enOpMode.LTR134a;                       
                        break;                   
                    default:
                        myOpmode = enOpMode.Standard;
                        break;
                }
            }
            return myOpmode;
        }


        /// <summary>
        /// Only BIM users see and can change the expanded-limits check, which keeps its stored
        /// value. For every other group it is hidden, disabled and forced to false. The result is
        /// written back to Input.Flags_ExpLimits in both cases.
        /// </summary>
        public override CheckResult GetExpandedLimitsCheck(bool reset = true)
        {
            CheckResult result = new CheckResult();
            if (Options.UserGroup == enUserGroup.BIM)
            {
                result.Visible = true;
                result.Enabled = true;
                result.Value = Input.Flags_ExpLimits;
            }
            else
            {
                result.Visible = false;
                result.Enabled = false;
                result.Value = false;
            }
            Input.Flags_ExpLimits = result.Value;

            return result;
        }


        public override GetDocResult GetDoc(string typ)
        {
            return base.GetDoc(typ);
        }


        /// <summary>
        /// With a compressor name, returns its stored limit class, or an empty string when none is
        /// stored. Without a name, returns the series default: "F_NwEco" for VARISPEED, "NewEco"
        /// otherwise. R744 overrides this with "TK1" for the transcritical kind and "SL" for the
        /// subcritical kind.
        /// </summary>
        public override string GetLimitsDrawingData_Limitclass(string compr)
        {
            string myres = "";

            if (!String.IsNullOrEmpty(compr))
            {
                ComprDataResult myCompr = GetComprData(compr);
                if (!String.IsNullOrEmpty(myCompr.LimitClass))
                {
                    myres = myCompr.LimitClass.ToString();
                }
            }
            else
            {
                if (Input.Series == enSeries.HHK_VARISPEED)
                {
                    myres = "F_NwEco";
                }
                else
                {
                    myres = "NewEco";
                }

                if (Input.Refrigerant == enRef.R744)
                {
                    if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                    {
                        myres = "TK1";
                    }
                    else
                    {
                        myres = "SL";
                    }
                }
            }
            return myres;
        }


        /// <summary>
        /// Returns the op-mode code used for limit drawings. In Compressor mode the op mode comes
        /// from the first result whose type equals compr, or from LastOpMode when none matches, and
        /// is then mapped to a code. The later checks on Input.OpMode overwrite that code for the
        /// explicit modes. Any unmatched op mode yields an empty string.
        /// </summary>
        public override string GetLimitsDrawingData_Opmode(string compr)
        {
            string myres = "";
            if (Input.OpMode == enOpMode.Compressor)
            {

                enOpMode myOpmode = enOpMode.undefined;
                if (Output.CalcResList != null && !String.IsNullOrEmpty(compr))
                {
                    foreach (var item in Output.CalcResList)
                    {
                        if (item.ComprType == compr)
                        {
                            myOpmode = item.OpMode;
                            break;
                        }
                    }
                }

                // For example, in Compressor mode with a result for compr in HHK_CIC mode, the
                // code is "CIC". If CalcResList has no such type, LastOpMode from the last
                // successful calculation decides instead.
                if (myOpmode == enOpMode.undefined)
                {
                    myOpmode = Input.LastOpMode;
                }

                if (myOpmode == enOpMode.HHK_Booster)
                {
                    myres = "BOOSTER";
                }
                if (myOpmode == enOpMode.HighTempBoosterCI)
                {
                    myres = "SLB";
                }
                if (myOpmode == enOpMode.HHK_CIC)
                {
                    myres = "CIC";
                }
                if (myOpmode == enOpMode.LTR134a)
                {
                    myres = "RI";
                }
            }

            if (Input.OpMode == enOpMode.HighTempBoosterCI)
            {
                myres = "SLB";
            }
            if (Input.OpMode == enOpMode.HHK_CIC)
            {
                myres = "CIC";
            }
            if (Input.OpMode == enOpMode.LTR134a)
            {
                myres = "RI";
            }
            if (Input.OpMode == enOpMode.HHK_Booster || Input.OpMode == enOpMode.HHK_BoosterR22 || Input.OpMode == enOpMode.HHK_BoosterR404A)
            {
                myres = "BOOSTER";
            }

            return myres;
        }


        /// <summary>
        /// The step count for limit drawings comes from the compressor data only when a compressor
        /// is chosen, its type is non-empty, and the control type is not VSD8bar; otherwise 0 is
        /// returned.
        /// </summary>
        public override int GetLimitsDrawingData_CR()
        {
            int myres = 0;
            if (!Input.Flags_PreselCapa && Input.ComprType != "" && Input.PowerCtrlType != enPowCtrlType.VSD8bar)
            {
                ComprDataResult myCompr = GetComprData(Input.ComprType);
                myres =  myCompr.CRCount;
            }
            return myres;
        }


        /// <summary>
        /// Computes the liquid line temperature shown at schema point 7, with -200 meaning no
        /// value. In transcritical mode it returns TempLiquid directly and leaves schema_t7_c1
        /// unchanged. For subcooling it is the bubble temperature at condensing minus the
        /// subcooling, so 45 with subcooling 5 gives 40 if GetTCBubble returns 45.
        /// </summary>
        public override string GetSchemaDrawing_T7()
        {
            double myres = -200;
            if (Input.OpMode == enOpMode.HHK_CO2transcr)
            {
                return GetSchemaDrawing_Temp(7, Input.TempLiquid, enUnits.Temp);
            }
            if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
            {
                // PAR and EER modes take the condensing value from the first selected operating
                // point rather than from Input.TempCond, so SelPerOpPoints must hold at least one
                // entry there.
                myres = GetTCBubble((Input.ModePAR || Input.ModeEER) ? Input.SelPerOpPoints[0].TempCA : Input.TempCond) - Input.TempLiquid;
            }
            if (Input.LiqTempMode == enLiqTempMode.LiquidTemp)
            {
                myres = Input.TempLiquid;
            }

            // see DLL example liquid temp considers injection of master compressor in MS mode
            if (Input.LiqTempSubcMode == enLiqTempSubcMode.MasterSlaveSubcooledValues && Output != null && Output.CalcResList.Count > 0)
            {
                // In master-slave subcooled mode the first result's liquid temperature replaces
                // the computed value, but only when it is above the -200 sentinel.
                double res_templiq = Output.CalcResList[0].TempLiquid;
                if (res_templiq > -200)
                {
                    myres = res_templiq;
                }
            }

            schema_t7_c1 = myres;

            // A value still at -200 means neither liquid mode nor a result supplied one, and the
            // text "n/a" is returned instead of a formatted temperature.
            if (myres > -200)
            {
                return GetSchemaDrawing_Temp(7, myres, enUnits.Temp);
            }
            else
            {
                return "n/a";
            }

        }


        /// <summary>
        /// Chooses the schema picture and the points placed on it. T1, T2, T3 and T9 are always
        /// added with fixed coordinate pairs. Transcritical mode switches to its own picture with
        /// T6 and T8. Other modes add T4, T6, T7 and T8, and the picture depends on the sub-cooling
        /// method.
        /// </summary>
        public override SchemaDrawingDataResult GetSchemaDrawing_Points()
        {
            SchemaDrawingDataResult res = new SchemaDrawingDataResult();

            res.FileName = "schema_hhk_stnd";
            res.AddPoint(enSchemaPoint.T1, "", 002, 216);
            res.AddPoint(enSchemaPoint.T2, "", 352, 144);
            res.AddPoint(enSchemaPoint.T3, "", 352, 80);

            res.AddPoint(enSchemaPoint.T9, "", 352, 197);

            if (Input.OpMode == enOpMode.HHK_CO2transcr)
            {
                res.FileName = "schema_hhk_co2trans";
                res.AddPoint(enSchemaPoint.T6, "", 060, 028);
                res.AddPoint(enSchemaPoint.T8, "", 120, 216);
            }
            else
            {

                if (Input.SubcMethod == enSubcMethod.externalSC)
                {
                    res.FileName = "schema_hhk_extwt";
                }
                if (Input.SubcMethod == enSubcMethod.MasterSlave)
                {
                    res.FileName = "schema_hhk_intwt";
                }

                res.AddPoint(enSchemaPoint.T4, "", 115, 64);
                res.AddPoint(enSchemaPoint.T6, "", 002, 128);
                res.AddPoint(enSchemaPoint.T7, "", 140, 210);
                res.AddPoint(enSchemaPoint.T8, "", 250, 216);
            }



            return res;
        }


        /// <summary>
        /// Each call returns a new UILogicHHK bound to this calculation instance.
        /// </summary>
        public override UILogicBase GetUILogic()
        {
            return  new UILogicHHK(this);
        }


        /// <summary>
        /// Sets up the capacity table axes. mystr identifies the table variant from the compressor
        /// kind and op mode. The defaults are rebuilt only when the unit system or variant differs
        /// from what was stored, or when a condensing list is null or empty, so user changes
        /// survive repeated calls.
        /// </summary>
        public override void GetCapTabRange()
        {
            string mystr = "OTHER";

            if (Input.ComprKind == enComprKind.HHK_CO2Trans)
            {
                mystr = Input.OpMode == enOpMode.HHK_CO2subcr ? "CO2TRSUB" : "CO2TRANS";
            }
            if (Input.ComprKind == enComprKind.HHK_CO2Sub)
            {
                mystr = "CO2SUBCR";
            }


            if (Input.CapTab_UnitSystem == "" || Input.CapTab_UnitSystem != Options.UnitSystem.ToString() || Input.CapTab_Extra != mystr || Input.CapTab_TempCond == null || Input.CapTab_TempCond.Count == 0 || Input.CapTab_TempCond_List == null || Input.CapTab_TempCond_List.Count == 0)
            {
                // The base defaults are loaded first, and each variant block overrides only what
                // it sets. CO2TRSUB, for example, changes the start and selection but keeps the
                // default condensing list.
                GetCapTabRange_Default();


                if (mystr == "CO2SUBCR")
                {
                    if (Options.UnitSystem == enUnitSystem.SI)
                    {
                        Input.CapTab_Temp0_Start = -20;

                        Input.CapTab_TempCond_List = new List<double>();
                        // The loop bound 31 includes 30, so SI subcritical gets 13 values from -30
                        // to 30 in steps of 5. The IP loop below gives 15 values from -10 to 60.
                        for (double i = -30; i < 31; i += 5)
                        {
                            Input.CapTab_TempCond_List.Add(i);
                        }
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(-20);
                        Input.CapTab_TempCond.Add(-10);
                        Input.CapTab_TempCond.Add(0);

                    }
                    else
                    {
                        Input.CapTab_Temp0_Start = -5;

                        Input.CapTab_TempCond_List = new List<double>();
                        for (double i = -10; i < 61; i += 5)
                        {
                            Input.CapTab_TempCond_List.Add(i);
                        }
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(0);
                        Input.CapTab_TempCond.Add(15);
                        Input.CapTab_TempCond.Add(30);

                    }

                }


                if (mystr == "CO2TRSUB")
                {
                    if (Options.UnitSystem == enUnitSystem.SI)
                    {
                        Input.CapTab_Temp0_Start = 0;
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(20);
                        Input.CapTab_TempCond.Add(25);
                        Input.CapTab_TempCond.Add(30);

                    }
                    else
                    {
                        Input.CapTab_Temp0_Start = 30;
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(60);
                        Input.CapTab_TempCond.Add(75);
                        Input.CapTab_TempCond.Add(85);
                    }
                }

                if (mystr == "CO2TRANS")
                {
                    if (Options.UnitSystem == enUnitSystem.SI)
                    {
                        Input.CapTab_TempCond_List = new List<double>();
                        // SI transcritical gives 13 values from 60 to 120 in steps of 5. The IP
                        // loop below gives 9 values from 900 to 1700 in steps of 100, with 1100,
                        // 1300 and 1500 preselected.
                        for (double i = 60; i < 121; i += 5)
                        {
                            Input.CapTab_TempCond_List.Add(i);
                        }
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(80);
                        Input.CapTab_TempCond.Add(90);
                        Input.CapTab_TempCond.Add(100);

                    }
                    else
                    {
                        Input.CapTab_TempCond_List = new List<double>();
                        for (double i = 900; i < 1701; i += 100)
                        {
                            Input.CapTab_TempCond_List.Add(i);
                        }
                        Input.CapTab_TempCond = new List<double>();
                        Input.CapTab_TempCond.Add(1100);
                        Input.CapTab_TempCond.Add(1300);
                        Input.CapTab_TempCond.Add(1500);
                    }
                }




                // The unit system and variant key are stored after the rebuild, so the next call
                // with unchanged inputs skips it. The key is derived with the same rules as mystr.
                Input.CapTab_UnitSystem = Options.UnitSystem.ToString();

                Input.CapTab_Extra = "OTHER";
                if (Input.ComprKind == enComprKind.HHK_CO2Trans)
                {
                    Input.CapTab_Extra = (Input.OpMode == enOpMode.HHK_CO2subcr) ? "CO2TRSUB" : "CO2TRANS";
                }
                if (Input.ComprKind == enComprKind.HHK_CO2Sub)
                {
                    Input.CapTab_Extra = "CO2SUBCR";
                }
                // The result column list is rebuilt in a fixed order. QH replaces QC when heat
                // loss is included, matching the heat-row choice in GetResultMatrix.
                Input.CapTab_Results.Clear();
                Input.CapTab_Results.Add("Q");
                Input.CapTab_Results.Add("QU");
                Input.CapTab_Results.Add("P");
                Input.CapTab_Results.Add("I");
                if (Options.CalcWithHeatLoss)
                {
                    Input.CapTab_Results.Add("QH");
                }
                else
                {
                    Input.CapTab_Results.Add("QC");
                }

                Input.CapTab_Results.Add("COP");
                Input.CapTab_Results.Add("M");
                Input.CapTab_Results.Add("OP");
                Input.CapTab_Results.Add("TH");
            }
            return;
        }



        /// <summary>
        /// Always returns the same three accessory kinds with localised names. The current choice
        /// is adjusted as a side effect: non-R744 keeps LiquidReceiver or Frequency and otherwise
        /// falls back to Receiver, and R744 always forces Frequency.
        /// </summary>
        public override Dictionary<string, string> GetAccKindList()
        {

            var myAccList = new System.Collections.Generic.Dictionary<string, string>()
            {
                {enAccKind.Receiver.ToString(), Converter.AccKindToken(enAccKind.Receiver,Options.Lang)},
                {enAccKind.LiquidReceiver.ToString(), Converter.AccKindToken(enAccKind.LiquidReceiver,Options.Lang)},
                {enAccKind.Frequency.ToString(), Converter.AccKindToken(enAccKind.Frequency,Options.Lang)}
            };

            if (Input.Refrigerant != enRef.R744)
            {
                if (Input.Acc_Kind != enAccKind.LiquidReceiver && Input.Acc_Kind != enAccKind.Frequency)
                {
                    Input.Acc_Kind = enAccKind.Receiver;
                }

                return myAccList;
            }
            else
            {
                Input.Acc_Kind = enAccKind.Frequency;
                return myAccList;
            }
        }


        /// <summary>
        /// Starts from the base visibility and can only hide, never show. Both receiver kinds are
        /// hidden for R744, and the frequency module is hidden unless the control type is VSD8bar.
        /// </summary>
        public override bool IsAccModulVisible(enAccKind acckind)
        {
            bool result = base.IsAccModulVisible(acckind);

            if (acckind == enAccKind.Receiver || acckind == enAccKind.LiquidReceiver)
            {
                if (Input.Refrigerant == enRef.R744)
                {
                    result = false;
                }
            }
            if (acckind == enAccKind.Frequency)
            {
                if (Input.PowerCtrlType != enPowCtrlType.VSD8bar)
                {
                    result = false;
                }
            }

            return result;
        }


        public override bool IsAccModulEnabled(enAccKind acckind)
        {

            return true;
        }


        /// <summary>
        /// The accessories icon stays disabled when the base disables it. It is also disabled when
        /// neither the receiver nor the frequency module is visible. For example, R744 with
        /// internal inverter control hides both and disables the icon.
        /// </summary>
        public override bool GetIconEnabledStatus(enIcon ico, UserData myUser)
        {
            bool iresult = base.GetIconEnabledStatus(ico, myUser);

            if (ico == enIcon.Accessories)
            {
                if (iresult)
                {
                    if (!IsAccModulVisible(enAccKind.Receiver) && !IsAccModulVisible(enAccKind.Frequency))
                    {
                        iresult = false;
                    }
                }
            }

            return iresult;
        }


        /// <summary>
        /// Decides which power-control types are offered. None is hidden only for VARISPEED.
        /// Stepless regulation is offered for R744 with the transcritical kind only in the Standard
        /// or TEU series, and otherwise hidden for VARISPEED and R744. Stepped regulation is hidden
        /// for VARISPEED and R744 and for PAR mode. VSD8bar is hidden for VARISPEED, R407F, R23,
        /// R507A and tandems. Unlisted types return false.
        /// </summary>
        public override bool IsPowerControlTypeVisible(enPowCtrlType pctype)
        {
            bool result = false;
            switch (pctype)
            {
                case enPowCtrlType.None:
                    if (Input.Series == enSeries.HHK_VARISPEED)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;
                case enPowCtrlType.CRStepless:
                    if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.HHK_CO2Trans)
                    {
                        if (Input.Series == enSeries.Standard || Input.Series == enSeries.HHK_TEU)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else if (Input.Series == enSeries.HHK_VARISPEED || Input.Refrigerant == enRef.R744)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;
                case enPowCtrlType.CRSteps:
                    if (Input.Series == enSeries.HHK_VARISPEED || Input.Refrigerant == enRef.R744)
                    {
                        result = false;
                    }
                    else
                    {
                        result = !Input.ModePAR;
                    }
                    break;

                case enPowCtrlType.VSD8bar:
                    if (Input.Series == enSeries.HHK_VARISPEED || Input.Refrigerant == enRef.R407F || Input.Refrigerant == enRef.R23 || Input.Refrigerant == enRef.R507A || Input.ComprKind == enComprKind.Tandem)
                    {
                        result = false;
                    }
                    else
                    {

                        result = true;

                    }
                    break;
            }
            return result;
        }


        /// <summary>
        /// The IQ module is shown only for a chosen, non-empty compressor type outside PAR mode,
        /// for a refrigerant other than R513A, R1270, R290 and R454C, and when the compressor data
        /// has accessory option groups.
        /// </summary>
        public override bool ShowIQModul()
        {
            if (!Input.Flags_PreselCapa && !String.IsNullOrEmpty(Input.ComprType))
            {
                if (!Input.ModePAR)
                {
                    if (Input.Refrigerant != enRef.R513A && Input.Refrigerant != enRef.R1270 && Input.Refrigerant != enRef.R290  && Input.Refrigerant != enRef.R454C)
                    {
                        if (!String.IsNullOrEmpty(GetComprData(Input.ComprType).AccOptionsGroups))
                        {
                            return true;
                        }

                    }
                }
            }

            return false;
        }


        /// <summary>
        /// The icon requires a chosen compressor. It then appears either when the IQ module shows
        /// or when the control type is VSD8bar.
        /// </summary>
        public override bool ShowIQIcon()
        {
            if (!Input.Flags_PreselCapa && !String.IsNullOrEmpty(Input.ComprType))
            {
                if (ShowIQModul() || Input.PowerCtrlType == enPowCtrlType.VSD8bar)
                {
                    return true;
                }
            }
            return false;
        }


        protected override string GetPdfFilenameTemplate()
        {
            return GetPdfFilenameTemplate(Input);
        }


        /// <summary>
        /// Static so the template can be built from any CalculationInput without an instance. PAR
        /// mode returns its own template immediately. Otherwise R744 in transcritical mode uses the
        /// high-pressure placeholder in place of the condensing temperature.
        /// </summary>
        public static string GetPdfFilenameTemplate(CalculationInput input)
        {
            string myres = "";
            if (input.ModePAR)
            {
                return "Q0 [TQ0]; [KÄLTEMITTEL]*; t0 [T0P1]; tc [TCP1]";
            }

            if (input.Refrigerant == enRef.R744 && input.OpMode == enOpMode.HHK_CO2transcr)
            {
                myres = "[VERDICHTERNAME]; [KÄLTEMITTEL]; t0 [T0]; HP [HOCHDRUCK]";

            }
            else
            {
                myres = "[VERDICHTERNAME]; [KÄLTEMITTEL]; t0 [T0]; tc [TC]";
            }
            return myres;

        }
    }
}

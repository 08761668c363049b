/*
 * Sizes an external frequency inverter accessory for the current compressor calculation and
 * exposes its settings, which are stored on Calculation.Input rather than in fields. Calculate
 * builds one compressor type per active chain step: several steps for the CO2 chain of module
 * 8000, and a single n_a entry otherwise. For each entry it runs CalculateEFI_DLL once with the
 * automatic type. It runs it a second time with the chosen type when a type is selected in the
 * list or an operating point is set. CalculateEFI_DLL fills an EFI_Design input from temperatures,
 * the first matching operating-point result and motor data, then falls back through several
 * sources for the work current before invoking it. It stores the formatted result on the
 * compressor at the same index. GetAccessoryTypeList supplies the selectable types from the
 * database, filtered by protection class.
 */
using System;
using System.Collections.Generic;



namespace Tordalio.Accessories
{
    public class ExtFrequInverter : AccessoryBase
    {
        /// <summary>
        /// Get or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public override bool Enabled
        {
            get
            {
                return this.Calculation.Input.ExtFrequInverterEnabled;
            }
            set
            {
                // Calculate and the enabled event run only on a real change, so assigning the
                // current value again triggers no recalculation.
                if (this.Calculation.Input.ExtFrequInverterEnabled != value)
                {
                    this.Calculation.Input.ExtFrequInverterEnabled = value;
                    Calculate();
                    this.FireOnEnabledEvent();
                }
            }
        }


		/// <summary>
        /// Gets or sets the selected operating point.
        /// </summary>
        public override enAccOpPoints SelectedOpPoint
        {
            get
            {
                return Calculation.Input.ExtFrequInverterSelectedOpPoint;
            }
            set
            {
                // Unlike Enabled, this setter does not recalculate; the new point is used on the
                // next Calculate.
                Calculation.Input.ExtFrequInverterSelectedOpPoint = value;
            }
        }


        /// <summary>
        /// Returns the accessory type for this component.
        /// </summary>
        /// <param name="index">0 or 1</param>
        /// <returns>selected accessory type</returns>
        public override string GetSelectedAccessoryType(int index)
        {
            return Calculation.Input.GetExtFrequInverterSelectedType(index);
        }

        /// <summary>
        /// Sets the selected accessory type.
        /// </summary>
        /// <param name="index">0 or 1</param>
        /// <param name="type">new value</param>
        public override void SetSelectedAccessoryType(int index, string type)
        {
            Calculation.Input.SetExtFrequInverterSelectedType(index, type);
        }


        /// <summary>
        /// Get or sets a value indicating whether the old types are included in selection.
        /// </summary>
        /// <value><c>true</c> if old types are included in selection, otherwise, <c>false</c>.</value>
        public bool IncludeOldTypes
        {
            get
            {
                return this.Calculation.Input.ExtFrequInverterIncOldTypes;
            }
            set
            {
                // Only the stored flag changes, with no recalculation; GetAccessoryTypeList reads
                // it to decide whether old types appear and are shown in parentheses.
                if (this.Calculation.Input.ExtFrequInverterIncOldTypes != value)
                {
                    this.Calculation.Input.ExtFrequInverterIncOldTypes = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the temperature of the environment.
        /// </summary>
        /// <value>The temperature.</value>
        public double TempAmbient
        {
            get
            {
                // Stored straight into the Efi input fields; like SeaHeight, setting it does not
                // trigger Calculate.
                return this.Calculation.Input.EfiTempAmbient;
            }
            set
            {
                this.Calculation.Input.EfiTempAmbient = value;
            }
        }


        /// <summary>
        /// Gets or sets the height above sea.
        /// </summary>
        /// <value>The height above sea.</value>
        public double SeaHeight
        {
            get
            {
                return this.Calculation.Input.EfiSeaHeight;
            }
            set
            {
                this.Calculation.Input.EfiSeaHeight = value;
            }
        }
        
        /// <summary>
        /// Decides which product group GetAccessoryTypeList queries; Option and GetOptions read and
        /// write this same input value.
        /// </summary>
        public enAccIP ProtectionClass
        {
            get
            {
                return this.Calculation.Input.ExtFIProtectionClass;
            }
            set
            {
                this.Calculation.Input.ExtFIProtectionClass = value;
            }
        }

        protected override void PrepareInputData()
        {
            base.PrepareInputData();
        }

        /// <summary>
        /// Initializes the specified calc.
        /// </summary>
        /// <param name="calc">The calc.</param>
        public override void Init(CalculationBase calc)
        {
            base.Init(calc);
            // Because Enabled recalculates only on a change, this assignment calls Calculate only
            // if the input flag was false beforehand.
            this.CombiUse = false;
            this.Enabled = true;
            // Auto makes Calculate skip the operating-point rerun unless a type is picked in the
            // compressor's selection.
            this.SelectedOpPoint = enAccOpPoints.Auto;
        }


        public override void Reset()
        {
            base.Reset();

            this.SelectedOpPoint = enAccOpPoints.Auto;
            // Init does not touch the protection class, so IP55/66 becomes the default only once
            // Reset runs.
            this.ProtectionClass = enAccIP.IP5566;

        }

        public string OptionText
        {
            get
            {
                // Label for the protection-class choice, looked up in the user's token table.
                return this.Calculation.User.GetToken("td_enclclass");
            }
        }


        /// <summary>
        /// Builds the two fixed choices and marks the one equal to ProtectionClass; if the class
        /// holds any other enum value, neither entry is marked.
        /// </summary>
        public List<AccessoryOption<enAccIP>> GetOptions()
        {
            List<AccessoryOption<enAccIP>> list = new List<AccessoryOption<enAccIP>>();
            list.Add(new AccessoryOption<enAccIP>("IP20", enAccIP.IP20, this.ProtectionClass == enAccIP.IP20));
            list.Add(new AccessoryOption<enAccIP>("IP55/66", enAccIP.IP5566, this.ProtectionClass == enAccIP.IP5566));
            return list;
        }

        /// <summary>
        /// Generic alias for ProtectionClass, so reading and writing either one changes the same
        /// input value.
        /// </summary>
        public enAccIP Option
        {
            get
            {
                return this.ProtectionClass;
            }
            set
            {
                this.ProtectionClass = value;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ExtFrequInverter" /> class.
        /// </summary>
        public ExtFrequInverter()
            : base()
        {
        }


        /// <summary>
        /// Gets the accessory type.
        /// </summary>
        public override string AccessoryType
        {
            get
            {
                return Calculation.User.GetToken("Acc_ExtFrequInvTitle");
            }
        }


        /// <summary>
        /// Gets the type.
        /// </summary>
        public override enAccKind Type
        {
            get
            {
                return enAccKind.ACC_IQ;
            }
        }

        public override int GetMaxNumberOfCompressorsForAccessory()
        {
            // In PAR mode the accessory is limited to one compressor; otherwise the base limit
            // applies.
            if(Calculation.Input.ModePAR == true) return 1;

            return base.GetMaxNumberOfCompressorsForAccessory();
        }


        #region Calculation
        /// <summary>
        /// Calculates this instance.
        /// </summary>
        public override void Calculate()
        {
            base.Calculate();                
            
            if (this.Enabled)
            {
                // Is there any calculation result?
                if (this.Calculation.Output != null)
                {
                    // Pairs each chain step with its compressor type; the loop below processes
                    // entries in enumeration order and pairs the n-th one with Compressors[n].
                    Dictionary<enCO2Step, System.String> compresorTypeByChainStep = new Dictionary<enCO2Step, System.String>();
                        
                    // For module 8000, the parallel step is added in parallel mode; HT and LT are
                    // added only when the stage is enabled and its power control is PowCtrl_E,
                    // each using the first column of ComprTypeArray. Example: parallel off, HT
                    // enabled with PowCtrl_E, LT with another control gives one HT entry.
                    if((Int32)Calculation.InheritedModule == 8000)
                    {
                        if(Calculation.Input.IsCo2ParallelMode == true)
                            compresorTypeByChainStep.Add((enCO2Step.Parallel), Calculation.Input.ComprTypeArray[(Int32)enCO2Step.Parallel,0]);
                        if(Calculation.Input.Co2EnabledStage.HasFlag(enCo2StageEnable.HT) == true && Calculation.Input.PowerCtrlTypeAry[(Int32)enCO2Step.HT] == enPowCtrlType.PowCtrl_E)
                           compresorTypeByChainStep.Add((enCO2Step.HT), Calculation.Input.ComprTypeArray[(Int32)enCO2Step.HT,0]);
                        if(Calculation.Input.Co2EnabledStage.HasFlag(enCo2StageEnable.LT) == true && Calculation.Input.PowerCtrlTypeAry[(Int32)enCO2Step.LT] == enPowCtrlType.PowCtrl_E)
                            compresorTypeByChainStep.Add((enCO2Step.LT), Calculation.Input.ComprTypeArray[(Int32)enCO2Step.LT,0]);
                    }
                    else
                    {
                        compresorTypeByChainStep.Add((enCO2Step.n_a), Calculation.Input.ComprType);
                    }

                    // Advances once per step, so Compressors must hold at least as many entries as
                    // there are steps, or the indexing below throws.
                    Int32 comprIndex = 0;
                    
                    foreach(KeyValuePair<enCO2Step, System.String> compr in compresorTypeByChainStep)
                    {
                        Int32 iCRSNr = -1;
                        Int32 iCRCNr = -1;
                        double capMax = 0;
                        Boolean multi = false;
                        AccResultList reslist = new AccResultList();


                        // The first pass always uses selop 0 and an empty selected type, which
                        // CalculateEFI_DLL turns into "Auto".
                        GetCalcResPoints(0, out iCRCNr, out iCRSNr, out capMax, out multi);
                        this.CalculateEFI_DLL(iCRCNr, "", multi, out reslist, compr.Value, compr.Key, comprIndex);

                        bool hasCompTypeSelCollection = false;
                        string compTypeFromCollec = "";
                        // A non-empty key for the compressor's currently selected accessory type
                        // schedules a second pass with that type.
                        if (this.Compressors[comprIndex].AccessoryTypes[this.Compressors[comprIndex].SelectedAccessory].Key != "")
                        {
                            hasCompTypeSelCollection = true;
                            compTypeFromCollec = this.Compressors[comprIndex].AccessoryTypes[this.Compressors[comprIndex].SelectedAccessory].Key;
                        }

                        int iSelOp = 0;
                        // Any operating point other than Auto also forces the second pass. Its int
                        // value becomes selop, so GetCalcResPoints returns it as the point when
                        // positive; for example, a value of 2 gives point 2.
                        if (this.SelectedOpPoint != enAccOpPoints.Auto)
                        {
                            /// Wenn ein Opcode ausgewählt wurde, wird an dieser Stelle die Berechung nochmals mit den 
                            /// entsprechenden Werten aus der CrResultList wiederholt
                            hasCompTypeSelCollection = true;
                            iSelOp = (int)SelectedOpPoint;
                        }

                        if (hasCompTypeSelCollection == true)
                        {
                            GetCalcResPoints(iSelOp, out iCRCNr, out iCRSNr, out capMax, out multi);
                            this.CalculateEFI_DLL(iCRCNr, compTypeFromCollec, multi, out reslist, compr.Value, compr.Key, comprIndex);
                            // Marks the result list of the second pass with the operating point it
                            // used.
                            reslist.OppointNo = iSelOp;
                        }

                        comprIndex++;
                    }
                }
            }
            else
            {
                // A disabled accessory only records error -9001; CombineResult below still runs on
                // every path.
                this.SetErrorAndHints(-9001,"", 0, 0, null, 0);
            }

            this.CombineResult();
        }


        /// <summary>
        /// Each listed compressor type has a fixed numerator divided by the FC voltage. Example:
        /// "4TE-8" at i_FCV 400 gives 7040 / 400 = 17.6. Unlisted types return 0, which the caller
        /// treats as not found. A zero i_FCV with a listed type gives infinity rather than an
        /// exception, since the division is done in double.
        /// </summary>
        protected float CalculateEFI_WorkCurrent(string comprType,int i_FCV)
        {
            double f_WC = 0.0;
            // 2020-09-15 Neue Nummerierung der Typen lassen sich nicht mehr teilen
            switch (comprType)
            {
                case "4VE-6":
                case "4VES-6":
                    f_WC = 5920.0 / i_FCV;
                    break;
                case "4TE-8":
                case "4TES-8":
                    f_WC = 7040.0 / i_FCV;
                    break;
                case "4PE-10":
                case "4PES-10":
                    f_WC = 8400.0 / i_FCV;
                    break;
                case "4NE-12":
                case "4NES-12":
                    f_WC = 10080.0 / i_FCV;
                    break;
                case "4JE-13":
                    f_WC = 11440.0 / i_FCV;
                    break;
                case "4HE-15":
                    f_WC = 13000.0 / i_FCV;
                    break;
                case "4GE-20":
                    f_WC = 15240.0 / i_FCV;
                    break;
                case "4FE-25":
                    f_WC = 18640.0 / i_FCV;
                    break;
                case "6JE-22":
                    f_WC = 16960.0 / i_FCV;
                    break;
                case "6HE-25":
                    f_WC = 19280.0 / i_FCV;
                    break;
                case "6GE-30":
                    f_WC = 23360.0 / i_FCV;
                    break;
                case "6FE-40":
                    f_WC = 30200.0 / i_FCV;
                    break;
            }
            return (float)f_WC;

        }


        /// <summary>
        /// Calculates the acc_efi_ DLL.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="comprType">Type of the compr.</param>
        /// <param name="comprIndex">Index of the compr.</param>
        public virtual void CalculateEFI_DLL(int point,string seltype,Boolean multi, out AccResultList reslist,String comprType,enCO2Step step,int comprIndex)
        {
            // A fresh list per call; on failure only its Error field is set, and it is never added
            // to the compressor.
            reslist = new AccResultList();
            reslist.Co2Step = step;

            // ret is reassigned along the way; its final value is the EFI invocation result, or
            // -996992 if anything in the try block throws. The inner lookup codes only decide
            // whether their fallback data is used.
            Int32  ret = -997000; // General error from dll
            EFI_Design dll_EFI = new EFI_Design(this.Calculation.Input, this.Calculation.Options, this.Calculation.Output, (Int32)step);

            try
            {
                // Null or empty seltype asks the sizing for an automatic type; the first pass from
                // Calculate always takes this route.
                dll_EFI.Input.i_FITyp = string.IsNullOrEmpty(seltype) ? "Auto" : seltype;
                // These frequency limits are defaults, replaced below when a matching
                // operating-point result exists.
                ComprDataResult cCompressorData = Calculation.GetComprData(comprType);
                dll_EFI.Input.i_Data.i_FCFmin = cCompressorData.FCMin;
                dll_EFI.Input.i_Data.i_FCFmax = cCompressorData.FCMax;
                // Default operation mode; the CO2 branches overwrite it with 1 or 5 depending on
                // whether IHX_RT mode is set.
                dll_EFI.Input.i_Data.i_OP = Converter.OpModeDLLNo(Calculation.Input, false);

                enMotorWindingType enMotorDesign;

				#region Temperatures

				// Only CO2 chain steps set refrigerant, compressor type and temperatures here. The
				// work current is taken from the first space-separated token of WorkCurr, with
				// comma turned into dot and parsed with the English number format; "12,5 A"
				// becomes 12.5. A failed parse leaves 0, which starts the fallbacks further down.
				if (step != enCO2Step.n_a) // Co2
				{
					dll_EFI.Input.i_Ref = Converter.Ref(enRef.R744, false);

					dll_EFI.Input.i_Data.i_CTyp = comprType;
                    ComprDataResult cmpData = Calculation.GetComprData(comprType);
                    Single.TryParse(Calculation.GetCurrents(ref cmpData).WorkCurr.Split(' ')[0].Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en").NumberFormat, out dll_EFI.Input.i_Data.i_WC);

					// The LT stage uses the LT evaporating temperature as i_T0 and the MT
					// evaporating temperature as its condensing value.
					if (step == enCO2Step.LT) // low temperature stage
					{
						dll_EFI.Input.i_T0 = Calculation.Input.Temp0Array[(int)enCO2Step.LT];
						dll_EFI.Input.i_TC = Calculation.Input.Temp0Array[(int)enCO2Step.MT];
						dll_EFI.Input.i_TS = Calculation.Input.TempUsefSuperhArray[(int)enCO2Step.LT];

						if (Calculation.Input.OpModeArray[(int)enCO2Step.LT] == enOpMode.OpMode_IHX_RT)
							dll_EFI.Input.i_Data.i_OP = 1;
						else
							dll_EFI.Input.i_Data.i_OP = 5;
					}
					else if (step == enCO2Step.HT || step == enCO2Step.Parallel)
					{
						// HT and parallel evaporate at the MT temperature. Without IHX_RT, i_TC
						// comes from HighPressure when that flag is set. Otherwise it comes from
						// OptimCondPress of the first result row for the parallel circle and
						// compressor 0, staying 0.0 if there is none.
						dll_EFI.Input.i_T0 = Calculation.Input.Temp0Array[(int)enCO2Step.MT];

						if(Calculation.Input.OpModeArray[(int)enCO2Step.MT] == enOpMode.OpMode_IHX_RT) 
						{
							dll_EFI.Input.i_TC = Calculation.Input.TempCondArray[(int)enCO2Step.MT];
							dll_EFI.Input.i_TL = Calculation.Input.TempLiquid;
							dll_EFI.Input.i_Data.i_OP = 1;
						} 
						else 
						{
							dll_EFI.Input.i_Data.i_OP = 5;

							if (Calculation.Input.Flags_CO2HighPressure == true)
							{
								dll_EFI.Input.i_TC = Calculation.Input.HighPressure;
							}
							else
							{
								dll_EFI.Input.i_TC = 0.0;

								if (Calculation.Output != null && Calculation.Output.CalcResList.Count > 0) {
									foreach (OpPointResult crow0 in Calculation.Output.CalcResList)
									{
                                        if(crow0.CircleNo == (Int32)enCO2Step.Parallel && crow0.ComprNo == 0)
										{
											dll_EFI.Input.i_TC = crow0.OptimCondPress;
											break;
										}
									}
								}
							}

							dll_EFI.Input.i_TL = Calculation.Input.TempGasCooler;
						}
					}
				}

				#endregion

				// Calculation Result if operation point is given
				if (Calculation.Output.CalcResList.Count > 0)
				{
					// Needs a non-null Output, which Calculate checks before calling. Only the
					// first row with a non-zero FC frequency and a matching step (any step for
					// n_a) is used, because of the break; it overrides power, current,
					// displacement and frequency limits.
					foreach (OpPointResult opRes in Calculation.Output.CalcResList)
					{
						if (opRes.FCFrequence != 0)
						{
							if (opRes.Co2Step == step || step == enCO2Step.n_a)
							{
								dll_EFI.Input.i_Data.i_Pe = opRes.PowerConsum;
								dll_EFI.Input.i_Data.i_Ie = opRes.CurrentConsum;
								dll_EFI.Input.i_Data.i_VG = opRes.DisplaceVol;
								dll_EFI.Input.i_Data.i_FCFmin = opRes.FCFrequenceMin;
								dll_EFI.Input.i_Data.i_FCFmax = opRes.FCFrequenceMax;

								// Für HP Displacement berücksichtigen
								if (Calculation.Input.ModulID == enModulID.HP) 
								{
									// The HP module also passes the HP displacement.
									dll_EFI.Input.i_Data.i_VH = opRes.DisplaceVolHP;
								}

								// Bei 2 Stufen Co2 Anlagen zusätzlich den Superheatwert setzen
								if (Calculation.Input.ModulID == enModulID.CO2) 
								{
									// The CO2 module replaces the superheat set above with the
									// row's total superheat and passes the actual FC frequency.
									dll_EFI.Input.i_TS = opRes.TotalSuperheat;
                                    dll_EFI.Input.i_Data.i_FCF = opRes.FCFrequence;
								}
								break;
							}
						}
					}
				}

				// Motor data and possible GE check
				dll_EFI.Input.i_Data.i_Net = Calculation.Input.MotorID;
				dll_EFI.Input.i_Data.i_OV = Calculation.Input.MotorVoltage;
				// Input motor values are defaults; a successful standard-motor lookup below
				// replaces all three.
				enMotorDesign = Calculation.Input.MotorDesign; // default, gets overwritten later in certain circumstances

				// Get motor data from GE-Selection
				if (Calculation.Input.MotorID == 100 || Calculation.Input.MotorID == 200 || Calculation.Input.MotorID == 300 || Calculation.Input.MotorID == 400) 
				{
					// Only for motor IDs 100, 200, 300 or 400 with a non-empty type. A return of 0
					// from the lookup replaces the motor data; any other code or an exception
					// keeps the input values.
					if (string.IsNullOrEmpty(comprType) == false)
					{
						var dll_GE = new BNP_Standard();
						dll_GE.Input_Freq = Calculation.Input.PowerFrequence;
						dll_GE.Input_Typ = comprType;
						dll_GE.input_Edition = Converter.EditionDLL(Calculation.Options.CountryGroup, Calculation.Options.UserGroup);
						try
						{
							ret = ((TordalioFunction)dll_GE).Invoke(false);
						}
						catch (System.Exception)
						{
							ret = -999989;
						}
						if ((ret == 0)) // Motordaten gefunden? Dann diese verwenden
						{
							dll_EFI.Input.i_Data.i_Net = dll_GE.Output_Number;
							dll_EFI.Input.i_Data.i_OV = dll_GE.Output_OpVolt;
							enMotorDesign = dll_GE.Output_Design;
						}
					}
				}

				// Work Current prüfen ob 0(Wert darf für DLL-Berechnung nicht 0 sein!)
				if (dll_EFI.Input.i_Data.i_WC == 0.0)
				{
					// First fallback: the fixed table by type and FC voltage, tried only while the
					// work current is still zero.
					dll_EFI.Input.i_Data.i_WC = CalculateEFI_WorkCurrent(comprType, Calculation.Input.FCVoltage);
				}

				// Workingcurrent noch nicht gefunden? Dann bei Technischen Daten nachsehn
				if (dll_EFI.Input.i_Data.i_WC == 0.0)
				{
					// Second fallback: technical data looked up with the already resolved motor
					// number, design and voltage. On success, tandem compressors get double the
					// value; for example, Output_WC 10 becomes 20.
					var dllTd = new BNP_TechData(this.Calculation.Input, this.Calculation.Options);
					dllTd.Input_Typ = comprType;
					dllTd.input_Edition = Converter.EditionDLL(Calculation.Options.CountryGroup, Calculation.Options.UserGroup);
					dllTd.Input_Number = dll_EFI.Input.i_Data.i_Net;
					dllTd.Input_Design = enMotorDesign;
					dllTd.Input_OpVolt = dll_EFI.Input.i_Data.i_OV;

					try
					{
						ret = ((TordalioFunction)dllTd).Invoke(false);
					}
					catch (System.Exception)
					{
						ret = -999988;
					}

					if ((ret == 0)) // Technische Daten gefunden? Dann Nennstromaufnahme verwenden
					{
						if (cCompressorData.ComprKind == enComprKind.Tandem)
						{
                            dll_EFI.Input.i_Data.i_WC = 2 * dllTd.Output_WC;
                        }
						else
						{
                            dll_EFI.Input.i_Data.i_WC = dllTd.Output_WC;
                        }
					}
				}

                // Rückgabe des aktuellen Workingcurrent
                Calculation.Input.Acc_WorkCurr = dll_EFI.Input.i_Data.i_WC;

                // DLL-Aufruf
                ret = ((TordalioFunction)dll_EFI).Invoke(false);

			}
			catch (System.Exception)
			{
				// Any exception during preparation or the EFI call ends here, so results are then
				// handled by the error branch below.
				ret = -996992;
			}



            // When SetErrorAndHints reports success, results are stored on
            // Compressors[comprIndex]; otherwise only reslist carries the error.
            if (SetErrorAndHints(ret, dll_EFI.ErrorText, dll_EFI.Hint1, dll_EFI.Hint2, this.Compressors[comprIndex], dll_EFI.Hint3))
            {
                // Get the first result
                Boolean addToCollection = true;
                // A result left by the first pass is reused as the same entry, marked not
                // recommended and removed, then re-added at the end, so each compressor ends with
                // a single entry per step.
                if (this.Compressors[comprIndex].Result.Count > 0)
                {
                    reslist = this.Compressors[comprIndex].Result[0];
                    reslist.ComprTitle = this.Compressors[comprIndex].Result[0].ComprTitle;
                    reslist.IsRecomm = false;
					this.Compressors[comprIndex].Result.Clear();
					addToCollection = false;
                }

                reslist.ComprTitle = this.Compressors[comprIndex].CompressorName;
                reslist.Type = dll_EFI.Output.o_FITyp;
                // Frequencies are rounded to whole numbers and currents and powers shown with two
                // decimals, each followed by a space and the unit for the IP setting; 52.6 Hz
                // becomes "53".
                reslist.EFI_FCFMax = dll_EFI.Output.o_FCFMax.ToString("0") + " " + Converter.Units(enUnits.FrequencyHz, Calculation.Options.IpUnits);
                reslist.EFI_FCFMin = dll_EFI.Output.o_FCFmin.ToString("0") + " " + Converter.Units(enUnits.FrequencyHz, Calculation.Options.IpUnits);
                reslist.EFI_I = dll_EFI.Output.o_I.ToString("0.00") + " " + Converter.Units(enUnits.Ampere, Calculation.Options.IpUnits);
                reslist.EFI_IMax = dll_EFI.Output.o_IMax.ToString("0.00") + " " + Converter.Units(enUnits.Ampere, Calculation.Options.IpUnits);
                reslist.EFI_P = dll_EFI.Output.o_P.ToString("0.00") + " " + Converter.Units(enUnits.Power, Calculation.Options.IpUnits);
                reslist.EFI_QMax = dll_EFI.Output.o_QMax.ToString("0.00") + " " + Converter.Units(enUnits.Power, Calculation.Options.IpUnits);
                reslist.EFI_QMin = dll_EFI.Output.o_QMin.ToString("0.00") + " " + Converter.Units(enUnits.Power, Calculation.Options.IpUnits);
                reslist.EFI_CompFreq = dll_EFI.Output.o_FCF.ToString("0") + " " + Converter.Units(enUnits.FrequencyHz, Calculation.Options.IpUnits);
                reslist.ProtectClass = dll_EFI.Output.o_EC;

                // Show the results if it is the only accessory of type EFI
                if (addToCollection)
                {
                    // Only a fresh entry with no earlier result is flagged recommended; its type
                    // becomes the recommendation text, with operating point, compressor and step
                    // numbers set to 1.
                    reslist.IsRecomm = true;
                    this.Compressors[comprIndex].RecommText = reslist.Type;
                    reslist.RecommText = reslist.Type;
                    reslist.RecommOpPoint = 1;
                    reslist.RecommComprNo = 1;
                    reslist.RecommCRStepNo = 1;

                    ComprDataResult cmpData = Calculation.GetComprData(reslist.Type);
                }



                // Neuer Kollektor muss in jedem Fall verwendet werden            
                this.Compressors[comprIndex].Result.Add(reslist);
            }
            else
            {
                // The failure code stays on reslist, which Calculate receives through the out
                // parameter.
                reslist.Error = ret;
            }
			
			
        }

        /// <summary>
        /// Outside PAR mode and with at least one result, point is selop if positive, otherwise 1;
        /// opno is 1 and capmax is the first result's capacity. Examples: selop 0 gives 1, selop 3
        /// gives 3. In PAR mode or with no results, the outputs stay -1, 0, 0 and false.
        /// </summary>
        public void GetCalcResPoints(int selop,out int point, out int opno, out double capmax, out Boolean multi)
        {
            point = -1;
            opno = 0;
            capmax = 0;
            multi = false;

            if (Calculation.Input.ModePAR == false)
            {
                multi = false;
                if (Calculation.Output.CalcResList.Count > 0)
                {
                    capmax = Calculation.Output.CalcResList[0].Capacity;
                    point = (selop > 0) ? selop : 1; // selected point, else Frequical Optimum
                    opno = 1; // Nass
                }
            }
        }

        #endregion


        /// <summary>
        /// Read list of accessories from database.
        /// </summary>
        /// <returns>collection of accessories</returns>
        public override List<KeyValuePair<string, string>> GetAccessoryTypeList(string compr)
        {
            // Database rows are appended to the base list; keys are bare product names.
            List<KeyValuePair<string, string>> result = base.GetAccessoryTypeList(compr);
            
            string sSql = "";

            sSql = " SELECT   name0,old " +
                   " FROM product " +
                   " WHERE    modul LIKE 'ACC'";

            // IP20 selects the IP20 product group, and every other class falls to the IP55-66
            // group.
            if (this.ProtectionClass == enAccIP.IP20)
                sSql += " AND      prodgrp LIKE 'CC-FI-IP20'";
            else
                sSql += " AND      prodgrp LIKE 'CC-FI-IP55-66'";

            sSql += " AND      software LIKE '1'" +
                    " ORDER BY comprid ";

            SqlDataBase sqlDB = new SqlDataBase();
            SqlDBResult sqlResult = sqlDB.SqlQuery(enSqlDB.CareLink, sSql);

            // A failed query appends nothing and the base entries are still returned.
            if (sqlResult.Success)
            {
                foreach (Dictionary<string, SqlDBResult.value> row in sqlResult.Data)
                {
                    string name = row["name0"].s;

                    // Rows with a non-empty old column are old types; they appear only when
                    // IncludeOldTypes is set, with the name shown in parentheses.
                    if (!String.IsNullOrEmpty(row["old"].s))
                    {
                        if (this.IncludeOldTypes)
                            result.Add(new KeyValuePair<string, string>(name, "(" + name + ")"));
                    }
                    else
                    {
                        result.Add(new KeyValuePair<string, string>(name, name));
                    }
                }

            }

            //Additional: If the option old types is selected, then also add the old IP20 types
            if (this.IncludeOldTypes && this.ProtectionClass == enAccIP.IP20)
            {
                // With old types included and IP20 selected, the general FI group is appended too.
                // Every row is shown in parentheses, whatever its old column holds.
                sSql = " SELECT   name0 " +
                       " FROM product" +
                       " WHERE    modul LIKE 'ACC'" +
                       " AND      prodgrp LIKE 'CC-FI'" +
                       " AND      software LIKE '1'" +
                       " ORDER BY comprid ";
                sqlResult = sqlDB.SqlQuery(enSqlDB.CareLink, sSql);

                if (sqlResult.Success)
                {
                    foreach(Dictionary<string, SqlDBResult.value> row in sqlResult.Data)
                    {
                        string name = row["name0"].s;
                        result.Add(new KeyValuePair<string, string>(name, "(" + name + ")"));                                                              
                    }

                }
            }
            

            return result;
        }




    }
}

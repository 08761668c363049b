/*
 * Specialises CalculationBase for the SHK module. It sets SHK defaults, reacts to input changes
 * and runs one SHK_Design per calculation, turning its one or two suffixed result sets (…1 and …2)
 * into OpPointResult entries in Output. It also supplies the module's refrigerant and mode lists,
 * edit ranges, schema points, capacity-table defaults and visibility rules. All methods share
 * state through the inherited Input, Options and Output objects, and several getters write their
 * result back into Input. In CalculateSingle, the preset list and user history are produced for
 * both outcomes, while the result matrix is rebuilt only when the design succeeds.
 */
using System;
using System.Collections.Generic;


namespace Tordalio
{

	/// <summary>
	/// Input, Options, Output, DataBase and the GetXxx_Fill helpers used below are inherited, not
	/// declared here.
	/// </summary>
	public class CalculationSHK : CalculationBase
	{

		protected override void InitInputData()
		{
			// The base defaults are applied first so that each assignment below overrides them for
			// SHK.
			base.InitInputData();

			Input.ModulID = enModulID.SHK;
			Input.Refrigerant = enRef.R404A;
			Input.Series = enSeries.LB1;

			Input.Flags_PreselCapa = true;
			Input.Capacity = 16;
			Input.Temp0 = -10;
			Input.TempCond = 45;

			Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
			// In LiquidSubcooling mode TempLiquid holds a subcooling difference rather than an
			// absolute temperature, so 0 means no subcooling; GetSchemaDrawing_T7 subtracts it
			// from the bubble temperature.
			Input.TempLiquid = 0;

			Input.SucTempMode = enSucTempMode.TempSuction_EVI;
			Input.TempSuction = 20;
			Input.FCType = enFCType.OnOffMotorOnly;
			// Both efficiency defaults depend on the unit system: IP gets 3000 and 100, any other
			// system gets 1000 and 40.
			Input.EfiSeaHeight = Options.UnitSystem == enUnitSystem.IP ? 3000 : 1000;
			Input.EfiTempAmbient = Options.UnitSystem == enUnitSystem.IP ? 100 : 40;
		}


		/// <summary>
		/// The base subscriptions are made first; the handlers below add SHK reactions to single
		/// input properties.
		/// </summary>
		protected override void RegisterInputEvents()
		{
			// basisdaten
			base.RegisterInputEvents();

			// user input requests
			Input.Flags_PreselCapaChanged += Input_Flags_PreselCapaChanged;
			Input.RefrigerantChanged += Input_RefrigerantChanged;
			Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;
			Input.SeriesChanged += Input_SeriesChanged;
			Input.ComprKindChanged += Input_ComprKindChanged;
			Input.OpModeChanged += Input_OpModeChanged;
			Input.LiqTempModeChanged += Input_LiqTempModeChanged;
			Input.CapRegChanged += Input_CapRegChanged;
			Input.Flags_SubcoolerChanged += Input_Flags_SubcoolerChanged;
		}


		/// <summary>
		/// Enabling the subcooler forces TempLiquid to 0, and GetTempLiquidEdit disables that field
		/// while the flag is set, so the value stays at 0 until the flag is cleared; clearing it
		/// leaves the value unchanged.
		/// </summary>
		void Input_Flags_SubcoolerChanged(object sender, EventArgs e)
		{
			// subcooler selected -> reset liquid temperature
			if (Input.Flags_Subcooler)
			{
				Input.TempLiquid = 0;
			}
		}


		void Input_CapRegChanged(object sender, EventArgs e)
		{
			// Each CapReg change is copied into LimitTrigger_CapReg, so both always carry the same
			// value after a user change.
			Input.LimitTrigger_CapReg = Input.CapReg;
		}


		void Input_ComprKindChanged(object sender, EventArgs e)
		{
		}


		void Input_SeriesChanged(object sender, EventArgs e)
		{
		}


		void Input_OpModeChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// A mode switch replaces TempLiquid with that mode's default: 25 (SI) or 75 (IP) for an
		/// absolute liquid temperature, 0 in both systems for subcooling. Other modes leave the
		/// value untouched.
		/// </summary>
		void Input_LiqTempModeChanged(object sender, EventArgs e)
		{
			if (Input.LiqTempMode == enLiqTempMode.LiquidTemp)
			{
				Input.TempLiquid = Options.UnitSystem == enUnitSystem.SI ? 25 : 75;
			}
			if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
			{
				Input.TempLiquid = Options.UnitSystem == enUnitSystem.SI ? 0 : 0;
			}
		}


		void Input_Flags_UsefulSuperheatChanged(object sender, EventArgs e)
		{
		}


		void Input_RefrigerantChanged(object sender, EventArgs e)
		{
		}


		void Input_Flags_PreselCapaChanged(object sender, EventArgs e)
		{
		}


		protected override void CreateAccessories()
		{
			base.CreateAccessories();

			// After the base accessories, the external frequency inverter is added as well.
			CreateExtFrequInverter();
		}


		public CalculationSHK(UserData user = null)
			: base(user)
		{
			// ModulID is set here after the base constructor has run, in addition to
			// InitInputData.
			Input.ModulID = enModulID.SHK;
		}


		public override enModulID InheritedModule
		{
			get { return enModulID.SHK; }
		}


		/// <summary>
		/// Runs one design calculation for the current Input and fills Output either with an error
		/// plus neighbour-compressor links or with up to two operating-point results and the result
		/// matrix.
		/// </summary>
		public override void CalculateSingle()
		{
			Output.Clear();

			// Flags derived from Options are copied into Input before SHK_Design is built, so the
			// design sees the current user group and subcooler option.
			Input.Flags_BIM = Options.UserGroup == enUserGroup.BIM;
			Input.Flags_OEM = Options.UserGroup == enUserGroup.OEM;
			Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;

			var shkD = new SHK_Design(Input, Options);

			int err = 0;
			string errTxt = "";

			try
			{
				// A negative return value means failure; zero or positive is treated as success.
				err = shkD.Invoke((false));

				if (err < 0)
				{
					// The message is assembled from the token for the positive code, the design's
					// own ErrorText if any, and the code in brackets; for err = -12 it becomes
					// text of "Err_12" + ": detail" + " [12]".
					errTxt = DataBase.Token("Err_" + (err * -1).ToString(), Options.Lang);
					if (shkD.ErrorText != "") { errTxt += ": " + shkD.ErrorText; }
					errTxt += " [" + (err * -1).ToString() + "]";
				}
			}
			catch (Exception x)
			{
				// An exception is reported with this fixed code, and its message is put into the
				// text.
				err = -999958;
				errTxt = "Internal Error [" + x.Message + "]";
			}

			// Runs in both outcomes, before Output is filled with results or error data.
			GetPresetList();
			WriteUserHistory(enLoggingEvents.CalcCal);

			if (err < 0)
			{
				Output.FatalErrorNr = err;
				Output.FatalErrorTxt = errTxt;

				// With a manually chosen compressor (no capacity preselection), the matrix is
				// replaced by two rows, each holding one cell that links to a neighbouring entry
				// of ComprList, or an empty cell if there is none.
				if (!Input.Flags_PreselCapa)
				{
					Output.ResMatrix.Mx.Clear();

					var row = new List<ResultMatrixCell>();
					var mCell = new ResultMatrixCell();
					mCell.Text1 = "";
					mCell.Style = "";

					if (Input.ComprList.Count > 0)
					{
						// FindIndex gives -1 when ComprType is not in the list. For list [A,B,C]:
						// type B links C here and A in the next row; type C leaves this row empty
						// and links B below; an unknown type links A here and leaves the next row
						// empty.
						int i = Input.ComprList.FindIndex(typ => typ == Input.ComprType);

						if (i < Input.ComprList.Count - 1)
						{
							mCell = new ResultMatrixCell();
							mCell.Special = "TYPVORG_GR";
							mCell.Link = Input.ComprList[i + 1];
						}
					}

					// A row is added even when no neighbour exists, so the error matrix always has
					// exactly two rows.
					row.Add(mCell);
					Output.ResMatrix.Mx.Add(row);

					row = new List<ResultMatrixCell>();
					mCell = new ResultMatrixCell();
					mCell.Text1 = "";
					mCell.Style = "";

					if (Input.ComprList.Count > 0)
					{
						int i = Input.ComprList.FindIndex(typ => typ == Input.ComprType);

						if (i > 0)
						{
							mCell = new ResultMatrixCell();
							mCell.Special = "TYPVORG_KL";
							mCell.Link = Input.ComprList[i - 1];
						}
					}

					row.Add(mCell);
					Output.ResMatrix.Mx.Add(row);
				}
			}
			else
			{
				// The first result set is used only when the design returned a non-blank type name
				// in o_T1.
				if (shkD.Output.o_T1.Trim() != "")
				{
					var myRes = new OpPointResult();

					// For stepless control the step shows the inverter frequency; otherwise it
					// shows the CapReg percentage, e.g. CapReg 50 gives "50%".
					if (Input.PowerCtrlType == enPowCtrlType.CRStepless)
					{
						myRes.CRStep = ResDbl(shkD.Output.o_FCF1, enUnits.frequ_hz, true);
					}
					else
					{
						myRes.CRStep = Input.CapReg.ToString() + "%";
					}
					myRes.CRStepNo = 1;
					myRes.ComprType = shkD.Output.o_T1.Trim();
					myRes.OpMode = OpModeFromDLL(shkD.Output.o_OP1, myRes.ComprType);
					myRes.Capacity = shkD.Output.o_Q1;
					myRes.CapacityEvap = shkD.Output.o_QU1;
					myRes.CapacityStnd = shkD.Output.o_QN1;
					myRes.CapacityCond = shkD.Output.o_QC1;
					myRes.CapacityCondH = shkD.Output.o_QH1;
					myRes.PowerConsum = shkD.Output.o_P1;
					myRes.CurrentConsum = shkD.Output.o_I1;
					myRes.CosinusPhi = shkD.Output.o_COS1;
					myRes.COP = shkD.Output.o_E1;
					myRes.COPStnd = shkD.Output.o_EN1;
					myRes.DisplaceVol = shkD.Output.o_VG1;
					myRes.DisplaceVolHP = shkD.Output.o_VH1;
					myRes.MassFlowLow = shkD.Output.o_ML1;
					myRes.MassFlow = shkD.Output.o_MH1;
					myRes.MassFlowECO = shkD.Output.o_ME1;
					myRes.CapacitySubc = shkD.Output.o_QS1;
					myRes.TempMidPress = shkD.Output.o_TI1;
					myRes.MiddlePress = shkD.Output.o_PI1;
					myRes.TempLiquid = shkD.Output.o_TL1;
					myRes.TempLiquidSubc = shkD.Output.o_DT1;
					myRes.TempHotGas = shkD.Output.o_TH1;
					myRes.FCFrequence = shkD.Output.o_FCF1;
					myRes.FCFrequenceMin = shkD.Output.o_FCFmin1;
					myRes.FCFrequenceMax = shkD.Output.o_FCFmax1;
					myRes.CapacityMin = shkD.Output.o_Qmin1;
					myRes.CapacityMax = shkD.Output.o_Qmax1;
					
					GetMotorData(myRes);
					
					// ComprTypeMC joins type and MotorCode with a hyphen and is built after
					// GetMotorData has been given this result.
					myRes.ComprTypeMC = myRes.ComprType + "-" + myRes.MotorCode;
					myRes.ComprTypeInt = Converter.InternalComprName(myRes.ComprType, "SHK");
					// Only the first result writes its internal name back into Input.ComprType,
					// which the neighbour lookup and later calls then use.
					Input.ComprType = myRes.ComprTypeInt;

					myRes.Hint1 = shkD.Output.o_Hint1;
					myRes.Hint2 = shkD.Output.o_Hint2;
					myRes.GetHintTxt(Options.Lang);

					myRes.NormTxt = GetNormen();
					// ShowAsercomCert is true when the 65536 bit of Hint1 is set.
					myRes.ShowAsercomCert = ((myRes.Hint1 & 65536) != 0);

					string ct = myRes.ComprType;
					var cres = new ComprDataResult();
					GetComprData(ct);

					// SHK: initial value of LastOpMode should be operating point result
					Input.LastOpMode = myRes.OpMode;

					// fill additional output data
					myRes.OppointNo = 1;
					// Every result from this method is numbered 1 in each of these fields.
					myRes.CircleNo = 1;
					myRes.ComprNo = 1;
					myRes.CapStepNo = 1;

					Output.CalcResList.Add(myRes);
				}

				// The second result set (suffix 2) is mapped the same way. It differs in that its
				// hints also come from o_Hint1/o_Hint2, ShowAsercomCert and LastOpMode are not
				// set, and Input.ComprType is not updated.
				if (shkD.Output.o_T2.Trim() != "")
				{
					var myRes2 = new OpPointResult();

					if (Input.PowerCtrlType == enPowCtrlType.CRStepless)
					{
						myRes2.CRStep = ResDbl(shkD.Output.o_FCF2, enUnits.frequ_hz, true);
					}
					else
					{
						myRes2.CRStep = Input.CapReg.ToString() + "%";
					}
					myRes2.CRStepNo = 1;
					myRes2.ComprType = shkD.Output.o_T2.Trim();
					myRes2.OpMode = OpModeFromDLL(shkD.Output.o_OP2, myRes2.ComprType);
					myRes2.Capacity = shkD.Output.o_Q2;
					myRes2.CapacityEvap = shkD.Output.o_QU2;
					myRes2.CapacityStnd = shkD.Output.o_QN2;
					myRes2.CapacityCond = shkD.Output.o_QC2;
					myRes2.CapacityCondH = shkD.Output.o_QH2;
					myRes2.PowerConsum = shkD.Output.o_P2;
					myRes2.CurrentConsum = shkD.Output.o_I2;
					myRes2.CosinusPhi = shkD.Output.o_COS2;
					myRes2.COP = shkD.Output.o_E2;
					myRes2.COPStnd = shkD.Output.o_EN2;
					myRes2.DisplaceVol = shkD.Output.o_VG2;
					myRes2.DisplaceVolHP = shkD.Output.o_VH2;
					myRes2.MassFlowLow = shkD.Output.o_ML2;
					myRes2.MassFlow = shkD.Output.o_MH2;
					myRes2.MassFlowECO = shkD.Output.o_ME2;
					myRes2.CapacitySubc = shkD.Output.o_QS2;
					myRes2.TempMidPress = shkD.Output.o_TI2;
					myRes2.MiddlePress = shkD.Output.o_PI2;
					myRes2.TempLiquid = shkD.Output.o_TL2;
					myRes2.TempLiquidSubc = shkD.Output.o_DT2;
					myRes2.TempHotGas = shkD.Output.o_TH2;
					myRes2.FCFrequence = shkD.Output.o_FCF2;
					myRes2.FCFrequenceMin = shkD.Output.o_FCFmin2;
					myRes2.FCFrequenceMax = shkD.Output.o_FCFmax2;
					myRes2.CapacityMin = shkD.Output.o_Qmin2;
					myRes2.CapacityMax = shkD.Output.o_Qmax2;
					
					GetMotorData(myRes2);
					
					myRes2.ComprTypeMC = myRes2.ComprType + "-" + myRes2.MotorCode;
					myRes2.ComprTypeInt = Converter.InternalComprName(myRes2.ComprType, "SHK");

					myRes2.Hint1 = shkD.Output.o_Hint1;
					myRes2.Hint2 = shkD.Output.o_Hint2;
					myRes2.GetHintTxt(Options.Lang);

					myRes2.NormTxt = GetNormen();

					string ct = myRes2.ComprType;
					var cres = new ComprDataResult();
					GetComprData(ct);

					// fill additional output data
					myRes2.OppointNo = 1;
					myRes2.CircleNo = 1;
					myRes2.ComprNo = 1;
					myRes2.CapStepNo = 1;

					Output.CalcResList.Add(myRes2);
				}

				// On success any non-fatal error state is cleared, and the matrix is built last,
				// after both results are in CalcResList.
				Output.NonFatalError = false;
				Output.NonFatalErrorTxt.Clear();
				GetResultMatrix();
			}
		}


		/// <summary>
		/// Capacity-table variant: it runs the same design but returns only the first result set
		/// without touching Output. CRStep is always the CapReg percentage, and there is no motor
		/// or frequency data. Failures are returned through ErrorNr, with one fixed code for an
		/// exception and another for a blank type name.
		/// </summary>
		public override OpPointResult CalculateCapTab_myres()
		{
			var myRes = new OpPointResult();
			var shkD = new SHK_Design(Input, Options);
			int err = 0;

			try
			{
				err = shkD.Invoke((false));
			}
			catch (Exception)
			{
				err = -999957;
			}

			if (err < 0)
			{
				myRes.ErrorNr = err;
			}
			else
			{
				if (shkD.Output.o_T1.Trim() != "")
				{
					myRes.CRStep = Input.CapReg.ToString() + "%";
					myRes.CRStepNo = 1;
					myRes.ComprType = shkD.Output.o_T1.Trim();
					myRes.OpMode = OpModeFromDLL(shkD.Output.o_OP1, myRes.ComprType);
					myRes.Capacity = shkD.Output.o_Q1;
					myRes.CapacityEvap = shkD.Output.o_QU1;
					myRes.CapacityStnd = shkD.Output.o_QN1;
					myRes.CapacityCond = shkD.Output.o_QC1;
					myRes.CapacityCondH = shkD.Output.o_QH1;
					myRes.PowerConsum = shkD.Output.o_P1;
					myRes.CurrentConsum = shkD.Output.o_I1;
					myRes.CosinusPhi = shkD.Output.o_COS1;
					myRes.COP = shkD.Output.o_E1;
					myRes.COPStnd = shkD.Output.o_EN1;
					myRes.DisplaceVol = shkD.Output.o_VG1;
					myRes.DisplaceVolHP = shkD.Output.o_VH1;
					myRes.MassFlowLow = shkD.Output.o_ML1;
					myRes.MassFlow = shkD.Output.o_MH1;
					myRes.MassFlowECO = shkD.Output.o_ME1;
					myRes.CapacitySubc = shkD.Output.o_QS1;
					myRes.TempMidPress = shkD.Output.o_TI1;
					myRes.MiddlePress = shkD.Output.o_PI1;
					myRes.TempLiquid = shkD.Output.o_TL1;
					myRes.TempLiquidSubc = shkD.Output.o_DT1;
					myRes.TempHotGas = shkD.Output.o_TH1;
				}
				else
				{
					myRes.ErrorNr = -999938;
				}
			}

			return myRes;
		}


		/// <summary>
		/// Returns one standard token only when FatalErrorNr is 0, US or SI depending on
		/// Flags_IPUnits; otherwise the list is empty.
		/// </summary>
		public override List<string> GetNormen()
		{
			var normen = new List<string>();

			if (Output.FatalErrorNr == 0)
			{
				if (Input.Flags_IPUnits)
				{
					normen.Add(DataBase.Token("FZHK_NormUS", Options.Lang));
				}
				else
				{
					normen.Add(DataBase.Token("FZHK_NormSI", Options.Lang));
				}
			}

			return normen;
		}


		/// <summary>
		/// Both preset lists are recreated and then filled in a fixed order. The evaporating and
		/// condensing temperature entries are skipped in the PAR tab view and in PAR or EER mode,
		/// and FU is added only for stepless control.
		/// </summary>
		public override void GetPresetList()
		{
			Output.PresetLegend = new List<string>();
			Output.PresetValues = new List<string>();

			GetPresetList_Fill("LEIST");
			GetPresetList_Fill("REF");
			GetPresetList_Fill("BEZTEMP");

			if (Input.CurrTabView != enTabView.PAR && !Input.ModePAR && !Input.ModeEER)
			{
				GetPresetList_Fill("TEMP0");
				GetPresetList_Fill("TEMPC");
			}

			GetPresetList_Fill("SUBCLR");

			GetPresetList_Fill("TEMPS");

			GetPresetList_Fill("TEMPN");

			GetPresetList_Fill("PWRSUPL");
			if (Input.PowerCtrlType == enPowCtrlType.CRStepless)
			{
				GetPresetList_Fill("FU");
			}
		}


		/// <summary>
		/// Rows are appended in display order after the head and before the logo. The condenser row
		/// shows QH or QC depending on the heat-loss option, the min/max power rows appear only
		/// with an inverter type other than OnOffMotorOnly, and the ECO rows only for OEM or BIM
		/// users.
		/// </summary>
		public override void GetResultMatrix()
		{
			Output.ResMatrix.Mx.Clear();

			GetResultMatrix_Head();

			GetResultMatrix_Row("GLOB_KLeis");                       // 1a - Gewaehlter Verdichter
			GetResultMatrix_Row("GLOB_KLeisN");                       // 1b - Ordnungsnummer des Verdichters
			GetResultMatrix_Row("GLOB_VdpfL");                       // 2a - Verdichterleistung
			if (Input.ModePAR)
			{
				GetResultMatrix_Row("PAR_outPct");
			}                       // 2b - Verdichterleistung im Vergleich zum Nominalen Durchschnittswert
			GetResultMatrix_Row("GLOB_LAufn");                       // 3 - Leistungsaufnahme
			GetResultMatrix_Row("GLOB_Strom");                       // 4a - Stromaufnahme
			GetResultMatrix_Row("GLOB_SpannBer");                    // 4b - Spannungsbereich
			if (Options.CalcWithHeatLoss)
			{
				GetResultMatrix_Row("GLOB_QH2");
			}                   // 5 - Kondensatorleistung mit Verlustleistung
			else
			{
				GetResultMatrix_Row("GLOB_QC2");
			}                                 // 5    - Kondensatorleistung
			GetResultMatrix_Row("GLOB_LZ");                          // 6    - Leistungszahl
			GetResultMatrix_Row("GLOB_LZN");                         // 6b    - Leistungszahl (nach Norm)
			GetResultMatrix_Row("GLOB_MassN");                       // 7a    - Massendurchsatz
			GetResultMatrix_Row("GLOB_MassH");                       // 7b    - Massendurchsatz HD
			if (Input.FCType != enFCType.OnOffMotorOnly)
			{
				GetResultMatrix_Row("FLH_LAufnMin");                     // 8a Leistungsaufnahme bei unterer Betriebsgrenze
				GetResultMatrix_Row("FLH_LAufnMax");                     // 8b Leistungsaufnahme bei oberer Betriebsgrenze
			}
			GetResultMatrix_Row("F2HK_MDrk");                        // 9a    - MDrk Mitteldurck
			GetResultMatrix_Row("GLOB_MiddTemp");                    // 9b    - MTmp Mitteltemperatur
			GetResultMatrix_Row("HSOS_TL");                          // 9c    - Fluessigkeitstemperatur
			if (Options.UserGroup == enUserGroup.OEM || Options.UserGroup == enUserGroup.BIM)
			{
				GetResultMatrix_Row("GLOB_MassE");                   //       - ME Massendurchsatz ECO
				GetResultMatrix_Row("GLOB_QE");                      //       - QE ECO-Leistung
			}

			GetResultMatrix_Logo();
		}


		/// <summary>
		/// Fills the seven allowed refrigerants in a fixed order. When reset is requested or
		/// NewItemIndex stays negative, the selection falls back to the index recorded for R404A
		/// and WarningAutoChange is raised.
		/// </summary>
		public override GetRefrigerantsListResult GetRefrigerantsList(bool reset = false)
		{
			var res = new GetRefrigerantsListResult();
			int newIndex = -1;
			int index404A = -1;

			res.ErrorCode = 0;
			res.ErrorText = "";
			res.WarningAutoChange = false;

			GetRefrigerantsList_Fill(res, enRef.R22, ref newIndex);
			GetRefrigerantsList_Fill(res, enRef.R407C, ref newIndex);
			GetRefrigerantsList_Fill(res, enRef.R404A, ref newIndex);
			// Captures newIndex as it stands right after the R404A entry is filled, for use as the
			// fallback selection.
			index404A = newIndex;
			GetRefrigerantsList_Fill(res, enRef.R507A, ref newIndex);
			GetRefrigerantsList_Fill(res, enRef.R407A, ref newIndex);
			GetRefrigerantsList_Fill(res, enRef.R407F, ref newIndex);
			GetRefrigerantsList_Fill(res, enRef.R448A, ref newIndex);

			if (reset || res.NewItemIndex < 0)
			{
				res.NewItemIndex = index404A;
				res.WarningAutoChange = true;
			}

			return res;
		}


		protected override bool GetComprList_OilMarker(string type = "")
		{
			// The oil marker applies in every country group except USA.
			if (Options.CountryGroup != enCountryGroup.USA)
				return true;

			return false;
		}


		protected override string GetComprList_Sql()
		{
			string sqlED = GetSql_EditionNotEdition();

			// Lists products of this module whose refrigerant column, as named by Ref(...), holds
			// 'X' and whose software field is '1', restricted by the edition clause and ordered by
			// comprid.
			return " select * from product "
				+ " where modul like '" + Input.ModulID.ToString() + "' "
				+ " and " + Ref(Input.Refrigerant) + " like 'X' "
				+ sqlED
				+ " and software like '1' "
				+ " order by comprid ";
		}


		protected override bool GetComprList_IsDefCompr(string type)
		{
			// Only this one type string is marked as the default compressor.
			if (type == "S4T-5.2")
				return true;

			return false;
		}


		/// <summary>
		/// Returns the maximum power text, or an empty string when the tech-data call fails or
		/// throws. For o_Mult 2 and o_PC 7.5 it gives "2 x 7.5 kW"; with o_Mult 1 or less the
		/// prefix is omitted.
		/// </summary>
		protected override string GetTechData_PMAX(string compr)
		{
			int err = 0;
			string cmax = "";
			var tcd = new SHK_TechData(Input, Options, compr);

			try
			{
				err = tcd.Invoke((false));
			}
			catch (Exception) { err = -999854; }

			if (err == 0)
			{
				if (tcd.Output.o_Mult > 1)
					cmax = tcd.Output.o_Mult.ToString() + " x ";
				cmax = cmax + tcd.Output.o_PC.ToString("0.0") + " kW";
			}
			return cmax;
		}



		/// <summary>
		/// Only LiquidSubcooling is offered, so any other current mode falls back to it with
		/// WarningAutoChange set.
		/// </summary>
		public override GetLiqTempListModeResult GetLiqTempModeList(bool reset = false)
		{
			var res = new GetLiqTempListModeResult();
			int newIndex = -1;
			int indexSC = -1;

			res.ErrorCode = 0;
			res.ErrorText = "";
			res.WarningAutoChange = false;

			GetLiqTempModeList_Fill(res, enLiqTempMode.LiquidSubcooling, ref newIndex);
			indexSC = newIndex;

			if (res.NewItemIndex < 0)
			{
				res.NewItemIndex = indexSC;
				res.WarningAutoChange = true;
			}

			return res;
		}


		public override bool GetPowerFreqList_60HzUL()
		{
			// The 60 Hz UL option is reported only for the OnOffMotorOnly inverter type.
			if (Input.FCType == enFCType.OnOffMotorOnly)
				return true;
			else
				return false;
		}


		public override double GetCapacityEdit_CapaSI()
		{
			return 15;
		}


		public override double GetCapacityEdit_CapaIP()
		{
			return 50;
		}


		/// <summary>
		/// The limits are -200 to 200. GetEdit_CheckMinMax receives reset by ref and may change it.
		/// A reset fills the defaults -35 (SI) or -31 (IP), otherwise the current value is kept.
		/// The result is written back to Input.Temp0.
		/// </summary>
		public override EditResult GetTemp0Edit(bool reset = true)
		{
			var res = new EditResult();

			res.Min = -200;
			res.Max = 200;

			GetEdit_CheckMinMax(res, ref reset, Input.Temp0);

			if (reset)
			{
				GetEdit_Fill(res, -35, -31);
			}
			else
			{
				res.Value = Input.Temp0;
			}

			res.Text = Dbl2Str(res.Value, -1, true);
			res.Unit = Units(enUnits.temp_C);

			Input.Temp0 = res.Value;

			return res;
		}


		/// <summary>
		/// Same pattern as GetTemp0Edit, with reset defaults of 40 (SI) or 104 (IP), and the result
		/// written back to Input.TempCond.
		/// </summary>
		public override EditResult GetTempCondEdit(bool reset = true)
		{
			var res = new EditResult();

			res.Min = -200;
			res.Max = 200;

			GetEdit_CheckMinMax(res, ref reset, Input.TempCond);

			if (reset)
			{
				GetEdit_Fill(res, 40, 104);
			}
			else
			{
				res.Value = Input.TempCond;
			}

			res.Text = Dbl2Str(res.Value, -1, true);
			res.Unit = Units(enUnits.temp_C);

			Input.TempCond = res.Value;

			return res;
		}


		public override EditResult GetTempLiquidEdit(bool reset = true)
		{
			var res = new EditResult();

			// Range, enabled state, value, text and unit are set only in subcooling mode; in any
			// other mode res stays as constructed and its Value is still copied into
			// Input.TempLiquid.
			if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
			{
				// Unterkühlung
				res.Min = 0;
				res.Max = 100;
				// The field is locked while the subcooler flag is set, matching the reset to 0 in
				// Input_Flags_SubcoolerChanged.
				res.Enabled = !Input.Flags_Subcooler;

				GetEdit_CheckMinMax(res, ref reset, Input.TempLiquid);

				if (reset)
				{
					GetEdit_Fill(res, GetTempLiquidEdit_relSI(), GetTempLiquidEdit_relIP());
				}
				else
				{
					res.Value = Input.TempLiquid;
				}

				res.Text = Dbl2Str(res.Value, -1, true);
				res.Unit = Units(enUnits.temp_K_R);
			}

			Input.TempLiquid = res.Value;

			return res;
		}


		/// <summary>
		/// Maps the design's numeric mode code to enOpMode. R744 with ORBIT gives transcritical for
		/// 5 and subcritical otherwise. Code 1 with R22 gives Standard_2HE if the compressor's data
		/// lists Standard_IPH, else Standard_NCH. Otherwise codes 1 to 4 and 6 map as listed, and
		/// any other code gives Standard_NCH.
		/// </summary>
		public override enOpMode OpModeFromDLL(int i, string type)
		{
			enOpMode om = enOpMode.Standard_NCH;

			if (Input.Refrigerant == enRef.R744 && Input.ComprKind == enComprKind.ORBIT)
			{
				om = i == 5 ? enOpMode.HHK_CO2transcr : enOpMode.HHK_CO2subcr;
			}
			else if (i == 1 && Input.Refrigerant == enRef.R22)
			{
				if (GetComprData(type).OpModes.Contains(enOpMode.Standard_IPH))
				{
					om = enOpMode.Standard_2HE;
				}
				else
				{
					om = enOpMode.Standard_NCH;
				}
			}
			else
			{
				switch (i)
				{
					case (1):
						{
							om = enOpMode.Standard_NCH;
							break;
						}
					case (2):
						{
							om = enOpMode.Standard_IPH;
							break;
						}
					case (3):
						{
							om = enOpMode.Low_Temp_NCH;
							break;
						}
					case (4):
						{
							om = enOpMode.Low_Temp_2HE;
							break;
						}
					case (6):
						{
							om = enOpMode.LOWESTTEMP_NCH;
							break;
						}
					default:
						{
							om = enOpMode.Standard_NCH;
							break;
						}
				}
			}

			return om;
		}


		/// <summary>
		/// Only BIM users see and may edit the expanded-limits flag; for every other group it is
		/// forced to false in Input.
		/// </summary>
		public override CheckResult GetExpandedLimitsCheck(bool reset = true)
		{
			var res = new CheckResult();

			if (Options.UserGroup == enUserGroup.BIM)
			{
				res.Visible = true;
				res.Enabled = true;
				res.Value = Input.Flags_ExpLimits;
			}
			else
			{
				res.Visible = false;
				res.Enabled = false;
				res.Value = false;
			}

			Input.Flags_ExpLimits = res.Value;

			return res;
		}


		/// <summary>
		/// In subcooling mode the liquid temperature is the bubble temperature at TempCond minus
		/// the subcooling, e.g. 45 - 5 = 40; otherwise TempLiquid is used directly. A value of -200
		/// or lower gives "n/a".
		/// </summary>
		public override string GetSchemaDrawing_T7()
		{
			double tl = -200;

			if (Input.LiqTempMode == enLiqTempMode.LiquidSubcooling)
			{
				tl = GetTCBubble(Input.TempCond) - Input.TempLiquid;
			}
			else
			{
				tl = Input.TempLiquid;
			}

			if (tl > -200)
			{
				return GetSchemaDrawing_Temp(7, tl, enUnits.temp_C);
			}
			else
			{
				return "n/a";
			}
		}


		/// <summary>
		/// Uses the liquid temperature of the first calculated result, so it shows "n/a" until a
		/// result with a value above -200 exists.
		/// </summary>
		public override string GetSchemaDrawing_T8()
		{
			double tl = -200;

			if (Output != null && Output.CalcResList.Count > 0)
			{
				var res = Output.CalcResList[0] as OpPointResult;

				double tmp = res.TempLiquid;

				if (tmp > -200)
				{
					tl = tmp;
				}
			}

			if (tl > -200)
			{
				return GetSchemaDrawing_Temp(8, tl, enUnits.temp_C);
			}
			else
			{
				return "n/a";
			}
		}


		/// <summary>
		/// Picks the drawing file by the subcooler flag and places the labelled points at fixed
		/// coordinates; T7 is placed only in the subcooler drawing.
		/// </summary>
		public override SchemaDrawingDataResult GetSchemaDrawing_Points()
		{
			var res = new SchemaDrawingDataResult();

			// Saugg-Temp vom Evaporator (Eintritt)
			res.AddPoint(enSchemaPoint.T1, "", 2, 216);

			if (!Input.Flags_Subcooler)
			{
				res.FileName = "schema_shk_stnd";

				// Vereisg-Temp Lueftergitter
				res.AddPoint(enSchemaPoint.T6, "", 2, 128);
			}
			else
			{
				res.FileName = "schema_shk_subc";

				// Vereisg-Temp Lueftergitter
				res.AddPoint(enSchemaPoint.T6, "", 2, 128);

				// Fluessigk-Temp am SubCooler-Austritt
				res.AddPoint(enSchemaPoint.T7, "", 117, 185);
			}

			// Druckgas-Temp am Kond-Eintritt
			res.AddPoint(enSchemaPoint.T2, "", 352, 158);

			// Temp Aussenluft
			res.AddPoint(enSchemaPoint.T4, "", 58, 20);

			// Saug-Eintritts-Temp am Kompr
			res.AddPoint(enSchemaPoint.T8, "", 250, 216);

			// Fluessigkeitstemp am Kond-Austritt
			res.AddPoint(enSchemaPoint.T9, "", 352, 197);

			// Titel
			res.AddPoint(enSchemaPoint.Title, "", 280, 120);

			return res;
		}


		public override UILogicBase GetUILogic()
		{
			return new UILogicSHK(this);
		}


		/// <summary>
		/// Resets to defaults only when the stored unit system, the "OTHER" tag or the
		/// condensing-temperature lists don't match or are empty; otherwise the user's previous
		/// table settings are kept.
		/// </summary>
		public override void GetCapTabRange()
		{
			string tableSearch = "OTHER";

			if (Input.CapTab_UnitSystem == ""
				 || Input.CapTab_UnitSystem != Options.UnitSystem.ToString()
				 || Input.CapTab_Extra != tableSearch
				 || Input.CapTab_TempCond == null
				 || Input.CapTab_TempCond.Count == 0
				 || Input.CapTab_TempCond_List == null
				 || Input.CapTab_TempCond_List.Count == 0
			   )
			{
				GetCapTabRange_Default();

				if (Options.UnitSystem == enUnitSystem.SI)
				{
					// Eight steps of 5 from -25 cover -25 to 10 in SI; the IP branch covers -15 to
					// 20.
					Input.CapTab_Temp0_Start = -25;
					Input.CapTab_Temp0_Step = 5;
					Input.CapTab_Temp0_Count = 8;
				}
				else
				{
					Input.CapTab_Temp0_Start = -15;
					Input.CapTab_Temp0_Step = 5;
					Input.CapTab_Temp0_Count = 8;
				}

				Input.CapTab_UnitSystem = Options.UnitSystem.ToString();
				Input.CapTab_Extra = tableSearch;

				Input.CapTab_Results.Clear();
				Input.CapTab_Results.Add("Q");
				// QN and COPN are added only for the cooling method, and QH replaces QC when heat
				// loss is included.
				if (Input.Method == enMethod.cooling) Input.CapTab_Results.Add("QN");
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
				if (Input.Method == enMethod.cooling) Input.CapTab_Results.Add("COPN");
				Input.CapTab_Results.Add("MLP");
				Input.CapTab_Results.Add("PM");
			}
		}


		/// <summary>
		/// Only LeadControl and CRStepless are offered; every other control type is hidden.
		/// </summary>
		public override bool IsPowerControlTypeVisible(enPowCtrlType pctype)
		{
			bool res = false;

			switch (pctype)
			{
				case enPowCtrlType.LeadControl:
					{
						res = true;
						break;
					}
				case enPowCtrlType.CRStepless:
					{
						res = true;
						break;
					}
			}

			return res;
		}


		/// <summary>
		/// Enabled by default; once a compressor is chosen manually, it stays enabled only if that
		/// compressor's data has positive FCMin and FCMax.
		/// </summary>
		public override EditResult GetPowerControlVaripack()
		{
			var res = new EditResult();

			res.Enabled = true;

			if (!Input.Flags_PreselCapa && !string.IsNullOrEmpty(Input.ComprType))
			{
				var cres = GetComprData(Input.ComprType);
				res.Enabled = cres.FCMin > 0 && cres.FCMax > 0;
			}

			return res;
		}


		/// <summary>
		/// Offers the frequency-inverter accessory kind only and also makes it the selected kind in
		/// Input.
		/// </summary>
		public override Dictionary<string, string> GetAccKindList()
		{
			var dict = new Dictionary<string, string>();

			// default
			dict.Add(enAccKind.AccFC.ToString(), Converter.AccKindToken(enAccKind.AccFC, Options.Lang));
			Input.Acc_Kind = enAccKind.AccFC;

			return dict;
		}


		/// <summary>
		/// Keeps the base decision, except that the inverter accessory is hidden unless control is
		/// stepless.
		/// </summary>
		public override bool IsAccModulVisible(enAccKind acckind)
		{
			bool visible = base.IsAccModulVisible(acckind);

			if (acckind == enAccKind.AccFC)
			{
				if (Input.PowerCtrlType != enPowCtrlType.CRStepless)
				{
					visible = false;
				}
			}

			return visible;
		}


		public override bool IsAccModulEnabled(enAccKind acckind)
		{
			bool enabled = true;

			return enabled;
		}


		/// <summary>
		/// The compatibility table icon stays enabled only when the base allows it and control is
		/// stepless; other icons follow the base.
		/// </summary>
		public override bool GetIconEnabledStatus(enIcon ico, UserData myUser)
		{
			bool visible = base.GetIconEnabledStatus(ico, myUser);

			if (ico == enIcon.CompatibilityTable)
			{
				if (visible)
				{
					if (Input.PowerCtrlType != enPowCtrlType.CRStepless)
					{
						visible = false;
					}
				}
			}

			return visible;
		}


		/// <summary>
		/// Requires a manually chosen compressor outside PAR mode, and then either the IQ module or
		/// stepless control.
		/// </summary>
		public override bool ShowIQIcon()
		{
			if (!Input.Flags_PreselCapa
				 && !string.IsNullOrEmpty(Input.ComprType)
				 && !Input.ModePAR
			   )
			{
				if (ShowIQModul()
					 || Input.PowerCtrlType == enPowCtrlType.CRStepless
				   )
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
		/// Hides the base static method and uses CalculationHHK's template, so SHK PDF names follow
		/// that module's pattern; the instance override above calls this one.
		/// </summary>
		public static new string GetPdfFilenameTemplate(CalculationInput input)
		{
			return CalculationHHK.GetPdfFilenameTemplate(input);
		}
	}

}

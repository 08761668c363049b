/*
 * Runs the OHF compressor selection for one set of inputs and turns the engine's answer into
 * output records, preset lines, a result matrix and UI edit-field settings. Defaults are seeded
 * into the shared Input object: R717, capacity 28, 0/50 °C operating points, 0 K subcooling and 20
 * K superheat. Changes to Input are then handled through subscribed events. CalculateSingle and
 * CalculateCapTab_myres both build an OHF_Design from Input and Options, call Invoke(false) and
 * copy up to two result slots (suffix 1 and 2) into OpPointResult objects. The Get…Edit and
 * Get…List methods clamp values to ranges and choose defaults, then write the chosen value back
 * into Input so the input matches what the UI shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tordalio {
	/// <summary>
	/// OHF
	/// </summary>
	/// <remarks></remarks>
	public class CalculationOHF : CalculationBase {

		//Constructor.
		public CalculationOHF(UserData user = null) : base(user) {

			// Sets the module ID on the input right after the base constructor has run;
			// InitInputData assigns the same value again.
			Input.ModulID = enModulID.OHF;

		}


#region "Values for Calculation"

		// Client version (when calculation is executed) ----------------------------
	public override enModulID InheritedModule {
			get {
				// Always reports OHF, whatever Input.ModulID holds at the time.
				return enModulID.OHF;
			}
		}

		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override void InitInputData() {

			// Sub InitInputData()
			// Initilise relevant InputData

			base.InitInputData();

			//Module
			Input.ModulID = enModulID.OHF;

			//Refrigerant
			Input.Refrigerant = enRef.R717;

			//Series
			Input.Series = enSeries.Standard;

			//Input/Output type
			Input.Flags_PreselCapa = true; //Capacity Output

			//Target Capacity
			Input.Capacity = 28;

			//Operating Points
			Input.Temp0 = 0;
			// These defaults are the same numbers passed first to GetEdit_Fill in GetTemp0Edit (0)
			// and GetTempCondEdit (50).
			Input.TempCond = 50;

			//Superheat
			Input.LiqTempMode = enLiqTempMode.LiquidSubcooling;
			// The liquid temperature is entered as a subcooling difference, so 0 means no
			// subcooling.
			Input.TempLiquid = 0;  //SubCooling 0°K

			//Suction Gas Temp
			Input.SucTempMode = enSucTempMode.SuctionSuperheat;
			// Superheat of 20 K matches the SuctionSuperheat reset value in GetTempSuctionEdit;
			// Input_RefrigerantChanged keeps this mode for every refrigerant except R12.
			Input.TempSuction = 20; //Superheat 20°K

			//Frequency Converter
			Input.FCType = enFCType.None;
			// With no frequency converter all converter values stay zero; GetPresetList adds the
			// "CR" line and GetCapacityRegulationList shows its list only while FCType is None.
			Input.FCMaxVoltage = 0;
			Input.FCMotorFrequence = 0;
			Input.FCPowerFrequence = 0;
			Input.FCVoltage = 0;

		}

		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override void RegisterInputEvents() {

			// Base subscriptions are made first, then the module's own handlers are added to the
			// same Input events.
			base.RegisterInputEvents();

			//Input/Output type
			Input.Flags_PreselCapaChanged += Input_Flags_PreselCapaChanged;

			//Refrigerant
			Input.RefrigerantChanged += Input_RefrigerantChanged;

			//Volume Flow
			Input.Flags_UsefulSuperheatChanged += Input_Flags_UsefulSuperheatChanged;

			//Type
			Input.SeriesChanged += Input_SeriesChanged;

			//Compressor
			Input.ComprKindChanged += Input_ComprKindChanged;

			//Capacity Regulation
			Input.CapRegChanged += Input_CapRegChanged;

			//Drive Type
			Input.DriveTypeChanged += Input_DriveTypeChanged;

		}

		//DriveTypeChanged
		private void Input_DriveTypeChanged(object sender, System.EventArgs e) {

		}

		//CapRegChanged
		private void Input_CapRegChanged(object sender, System.EventArgs e) {
			//undocumented properties for Online Calculator
			Input.LimitTrigger_CapReg = Input.CapReg;
		}

		//ComprKindChanged
		private void Input_ComprKindChanged(object sender, System.EventArgs e) {

		}

		//SeriesChanged
		private void Input_SeriesChanged(object sender, System.EventArgs e) {

		}


		//Volume Flow
		private void Input_Flags_UsefulSuperheatChanged(object sender, System.EventArgs e) {

		}


		//Refrigerant
		private void Input_RefrigerantChanged(object sender, System.EventArgs e) {

			// R12 switches suction input to IncludeSubcool and every other refrigerant to
			// SuctionSuperheat. GetTempSuctionEdit(true) then resets TempSuction to the new mode's
			// range and default, because a value entered under the old mode would have the wrong
			// meaning. For example, choosing R12 gives IncludeSubcool, range 0..100 and the fill
			// values 5, 5.
			if (Input.Refrigerant == enRef.R12) {
				Input.SucTempMode = enSucTempMode.IncludeSubcool;
				GetTempSuctionEdit(true);
			}
			else {
				Input.SucTempMode = enSucTempMode.SuctionSuperheat;
				GetTempSuctionEdit(true);
			}

		}


		//Input/Output type
		//'Capacity'
		//'Power demand'
		private void Input_Flags_PreselCapaChanged(object sender, System.EventArgs e) {

		}

		//Create Accessories
		protected override void CreateAccessories() {

			//Activate Base class
			base.CreateAccessories();

		}

#endregion "Values for Calculation"


#region "Calculation"


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override void CalculateSingle() {

			// Output is emptied before anything else so no result from an earlier run survives a
			// failed or partial calculation.
			Output.Clear();

			//Set internal Options
			Input.Flags_BIM = (Options.UserGroup == enUserGroup.BIM);
			// These flags are recomputed from Options on each run so OHF_Design sees the current
			// user group and subcooler setting.
			Input.Flags_OEM = (Options.UserGroup == enUserGroup.OEM);
			Input.Flags_IncludeSubcooler = Options.IncludeSubcooler;


			// The design engine reads Input and Options. Invoke returns a status code, where a
			// negative value means failure, and fills hhkDesign.Output with up to two result
			// slots.
			OHF_Design hhkDesign = new OHF_Design(Input, Options);

			Int32 Result = 0;
			String ResText = "";

			try {
				Result = hhkDesign.Invoke(false);
					if (Result < 0) {
						// Error text is looked up by the positive code. For example, Result -12
						// gives token "Err_12", then ": " plus the engine's ErrorText if it has
						// one, then " [12]".
						ResText = DataBase.Token("Err_" + (Result * -1).ToString(), Options.Lang);
						if (hhkDesign.ErrorText != "") {
							ResText = ResText + ": " + hhkDesign.ErrorText;
						}
						ResText = ResText + " [" + (Result * -1).ToString() + "]";
					}

			} catch (Exception ex) {
				// Any exception from the engine is mapped to a fixed negative code, so the failure
				// branch below handles it like an engine error.
				Result = -999964;
				ResText = "Internal Error [" + ex.Message + "]";
			}

			//Prepare Preset Output
			GetPresetList();

			//Write to History
			WriteUserHistory(enLoggingEvents.Calc);

			// Presets and the history entry above are written on both success and failure; only
			// the output filling below depends on Result.
			if (Result < 0) {

				//Calculation results

				Output.FatalErrorNr = Result;
				Output.FatalErrorTxt = ResText;

				// In the non-capacity mode a failed run replaces the matrix with two navigation
				// rows. Row one links to the next compressor in ComprList and row two to the
				// previous one. At either end of the list a blank cell is added instead.
				if (Input.Flags_PreselCapa == false) {

					Output.ResMatrix.Mx.Clear();

					//Designation
					List<ResultMatrixCell> l_Row = new List<ResultMatrixCell>();

					ResultMatrixCell Cell = new ResultMatrixCell();
					Cell.Text1 = "";
					Cell.Style = "";

					// FindIndex returns -1 when ComprType is not in the list. Then -1 < Count-1
					// holds whenever the list is not empty, so row one links ComprList[0], and row
					// two stays blank. Example: list [A,B,C] with type B gives next C and previous
					// A.
					if (Input.ComprList.Count > 0) {
						Int32 comprIndex = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
						if (comprIndex < (Input.ComprList.Count - 1)) {
							Cell = new ResultMatrixCell();
							Cell.Special = "TYPVORG_GR";
							Cell.Link = Input.ComprList[comprIndex + 1];
						}
					}

					l_Row.Add(Cell);
					Output.ResMatrix.Mx.Add(l_Row);

					l_Row = new List<ResultMatrixCell>();

					Cell = new ResultMatrixCell();
					Cell.Text1 = "";
					Cell.Style = "";

					if (Input.ComprList.Count > 0) {
						Int32 comprIndex = Input.ComprList.FindIndex(typ => typ == Input.ComprType);
						// This mirrors the step above with the preceding entry: index 0 or -1
						// leaves the cell blank.
						if (comprIndex > 0) {
							Cell = new ResultMatrixCell();
							Cell.Special = "TYPVORG_KL";
							Cell.Link = Input.ComprList[comprIndex - 1];
						}
					}

					l_Row.Add(Cell);
					Output.ResMatrix.Mx.Add(l_Row);

				}


			} else {

				//Calculation results
				if (hhkDesign.Output.o_T1.Trim() != "") {

					// Slot 1 is used only when the engine put a compressor type into o_T1; an
					// empty type means no result for that slot.
					OpPointResult current_op_res = new OpPointResult();

					// Step text is the capacity regulation value with a percent sign, e.g. CapReg
					// 50 gives "50%".
					current_op_res.CRStep = Input.CapReg.ToString() + "%"; ;
					current_op_res.CRStepNo = 1;

					current_op_res.ComprType = hhkDesign.Output.o_T1.Trim();
					current_op_res.Capacity = hhkDesign.Output.o_Q1;
					current_op_res.CapacityEvap = hhkDesign.Output.o_QU1;
					current_op_res.CapacityStnd = hhkDesign.Output.o_QN1;
					current_op_res.CapacityCond = hhkDesign.Output.o_QC1;
					current_op_res.CapacityCondH = hhkDesign.Output.o_QH1;
					current_op_res.OpMode = enOpMode.Mode2;
					current_op_res.PowerConsum = hhkDesign.Output.o_P1;
					current_op_res.COP = hhkDesign.Output.o_E1;
					current_op_res.COPStnd = hhkDesign.Output.o_EN1;
					current_op_res.DisplaceVol = hhkDesign.Output.o_VG1;
					current_op_res.MassFlow = hhkDesign.Output.o_M1;
					current_op_res.TempHotGas = hhkDesign.Output.o_TH1;
					current_op_res.CylinderVolume = hhkDesign.Output.o_CV1;
					current_op_res.ComprTypeMC = current_op_res.ComprType;
					current_op_res.ComprTypeInt = Converter.InternalComprName(current_op_res.ComprType, "OHF");
					// The internal name from slot 1 is written back into Input.ComprType. Later
					// reads, such as the ComprList lookup on a failed run and
					// GetCapacityRegulationList, then use this compressor.
					Input.ComprType = current_op_res.ComprTypeInt;
					current_op_res.Hint1 = hhkDesign.Output.o_Hint1;
					current_op_res.Hint2 = hhkDesign.Output.o_Hint2;
					current_op_res.GetHintTxt(Options.Lang);
					current_op_res.NormTxt = GetNormen();
					// Bit 0x10000 of Hint1 alone decides whether the certificate mark is shown.
					current_op_res.ShowAsercomCert = ((current_op_res.Hint1 & 0x10000) != 0);

					//Compressor data (for additional printouts)
					String str_comp = current_op_res.ComprType;
					ComprDataResult cmpRes = new ComprDataResult();
					cmpRes = GetComprData(str_comp);

					// Only slot 1 records the operating mode back into Input.
					Input.LastOpMode = current_op_res.OpMode;

					current_op_res.OppointNo = 1;
					current_op_res.CircleNo = 1;
					current_op_res.ComprNo = 1;
					current_op_res.CapStepNo = 1;

					Output.CalcResList.Add(current_op_res);

				}
				// Slot 2 is filled the same way as slot 1, but it neither changes Input.ComprType
				// nor LastOpMode. Its Hint1/Hint2 come from the same o_Hint fields as slot 1, and
				// its numbering is also 1.
				if (hhkDesign.Output.o_T2.Trim() != "") {

					OpPointResult current_op_res = new OpPointResult();
					current_op_res.CRStep = Input.CapReg.ToString() + "%"; ;
					current_op_res.CRStepNo = 1;
					current_op_res.ComprType = hhkDesign.Output.o_T2.Trim();
					current_op_res.Capacity = hhkDesign.Output.o_Q2;
					current_op_res.CapacityEvap = hhkDesign.Output.o_QU2;
					current_op_res.CapacityStnd = hhkDesign.Output.o_QN2;
					current_op_res.CapacityCond = hhkDesign.Output.o_QC2;
					current_op_res.CapacityCondH = hhkDesign.Output.o_QH2;
					current_op_res.OpMode = enOpMode.Mode2;
					current_op_res.PowerConsum = hhkDesign.Output.o_P2;
					current_op_res.COP = hhkDesign.Output.o_E2;
					current_op_res.COPStnd = hhkDesign.Output.o_EN2;
					current_op_res.DisplaceVol = hhkDesign.Output.o_VG2;
					current_op_res.MassFlow = hhkDesign.Output.o_M2;
					current_op_res.TempHotGas = hhkDesign.Output.o_TH2;
					current_op_res.CylinderVolume = hhkDesign.Output.o_CV2;
					current_op_res.ComprTypeMC = current_op_res.ComprType;
					current_op_res.ComprTypeInt = Converter.InternalComprName(current_op_res.ComprType, "OHF");
					current_op_res.Hint1 = hhkDesign.Output.o_Hint1;
					current_op_res.Hint2 = hhkDesign.Output.o_Hint2;
					current_op_res.GetHintTxt(Options.Lang);
					current_op_res.NormTxt = GetNormen();
					current_op_res.ShowAsercomCert = ((current_op_res.Hint1 & 0x10000) != 0);


					//Compressor data (for additional printouts)
					String str_comp = current_op_res.ComprType;
					ComprDataResult cmpRes = new ComprDataResult();
					cmpRes = GetComprData(str_comp);

					current_op_res.OppointNo = 1;
					current_op_res.CircleNo = 1;
					current_op_res.ComprNo = 1;
					current_op_res.CapStepNo = 1;

					Output.CalcResList.Add(current_op_res);

				}

				//Materix
				GetResultMatrix();

			}

		}


		/// <summary>
		///
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public override OpPointResult CalculateCapTab_myres() {

		// Gives one capacity-table point from slot 1 only. It does not touch Output, presets or
		// history, and reports failure through ErrorNr on the returned object instead of throwing.
		OpPointResult OpPoint = new OpPointResult();

		OHF_Design hhkDesign = new OHF_Design(Input, Options);

			Int32 Result = 0;

			try {
				// Invoke(false) is called with the same argument as in CalculateSingle.
				Result = hhkDesign.Invoke(false);
			} catch (Exception) {
				// Exceptions become a fixed code distinct from the one used by CalculateSingle.
				Result = -999963;
			}

			if (Result < 0) {

				//Combined
				OpPoint.ErrorNr = Result;


			} else {

				if (hhkDesign.Output.o_T1.Trim() != "") {

					//Operating point
					OpPoint.CRStep = Input.CapReg.ToString() + "%";
					OpPoint.ComprType = hhkDesign.Output.o_T1.Trim();
					OpPoint.Capacity = hhkDesign.Output.o_Q1;
					OpPoint.CapacityEvap = hhkDesign.Output.o_QU1;
					OpPoint.CapacityStnd = hhkDesign.Output.o_QN1;
					OpPoint.CapacityCond = hhkDesign.Output.o_QC1;
					OpPoint.CapacityCondH = hhkDesign.Output.o_QH1;
					OpPoint.OpMode = enOpMode.Mode2;
					OpPoint.PowerConsum = hhkDesign.Output.o_P1;
					OpPoint.COP = hhkDesign.Output.o_E1;
					OpPoint.COPStnd = hhkDesign.Output.o_EN1;
					OpPoint.DisplaceVol = hhkDesign.Output.o_VG1;
					OpPoint.MassFlow = hhkDesign.Output.o_M1;
					OpPoint.TempHotGas = hhkDesign.Output.o_TH1;
					OpPoint.CylinderVolume = hhkDesign.Output.o_CV1;
					OpPoint.ComprTypeMC = OpPoint.ComprType;
					OpPoint.ComprTypeInt = Converter.InternalComprName(OpPoint.ComprType, "OHF");
					OpPoint.Hint1 = hhkDesign.Output.o_Hint1;
					OpPoint.Hint2 = hhkDesign.Output.o_Hint2;
					OpPoint.GetHintTxt(Options.Lang);
					OpPoint.NormTxt = GetNormen();
					OpPoint.ShowAsercomCert = ((OpPoint.Hint1 & 0x10000) != 0);

				} else {

					// A successful status with an empty slot-1 type is still reported as an error,
					// so callers only need to check ErrorNr.
					OpPoint.ErrorNr = -999941;

				}

			}

			return OpPoint;

		}


		/// <summary>
		///
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public override List<string> GetNormen() {

			//For Output-Cosmetics

			List<String> Res = new List<String>();

			// Norm text is added only when Output.FatalErrorNr is 0, so the result depends on what
			// was stored there before this call. IP units select the US token and all other unit
			// systems the standard token.
			if (Output.FatalErrorNr == 0) {

				if (Options.UnitSystem == enUnitSystem.IP) {
					Res.Add(DataBase.Token("FOHK_NormNH3US", Options.Lang));
				} else {
					Res.Add(DataBase.Token("FOHK_NormNH3", Options.Lang));
				}

			}

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override void GetPresetList() {

			//Output.PresetList
			Output.PresetLegend = new List<String>();
			// Both lists are recreated on each call, so calling it twice does not duplicate
			// entries.
			Output.PresetValues = new List<String>();

			//General
			GetPresetList_Fill("LEIST");
			GetPresetList_Fill("REF");
			GetPresetList_Fill("BEZTEMP");

			// The three conditions use non-short-circuit &, which evaluates all of them but gives
			// the same boolean result. Evaporating and condensing temperatures are left out in the
			// capacity table view and in PAR or EER mode.
			if (Input.CurrTabView != enTabView.CapTab
				& Input.ModePAR == false
				& Input.ModeEER == false) {
				GetPresetList_Fill("TEMP0");
				GetPresetList_Fill("TEMPC");
			}

			GetPresetList_Fill("TEMPL");
			GetPresetList_Fill("TEMPS");
			GetPresetList_Fill("TEMPN");
			GetPresetList_Fill("DRIVE");

			// Capacity regulation appears only without a frequency converter, matching the
			// visibility rule in GetCapacityRegulationList.
			if (Input.FCType == enFCType.None) {
				GetPresetList_Fill("CR");
			}

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override void GetResultMatrix() {

			//Output.ResMatrix
			Output.ResMatrix.Mx.Clear();

			//Header
			GetResultMatrix_Head();

			//Cooling capacity (N2)
			GetResultMatrix_Row("GLOB_KLeis","");

			//Cooling capacity (DIN/ISO)
			GetResultMatrix_Row("GLOB_KLeisN","");

			//Volumen flow rate (FAD)
			GetResultMatrix_Row("GLOB_VdpfL","");

			//Driving force (N2)
			GetResultMatrix_Row("FOHK_LAufn","");

			//Heat rejection rate (incl. power)
			if (Options.CalcWithHeatLoss) {
				// The heat rejection row depends on CalcWithHeatLoss, the same switch that picks
				// "QH" or "QC" in GetCapTabRange.
				GetResultMatrix_Row("GLOB_QH2","");
			} else {
				GetResultMatrix_Row("GLOB_QC2","");
			}

			//Cooling power factor
			GetResultMatrix_Row("GLOB_LZ","");

			//Cooling power factor (DIN/ISO)
			GetResultMatrix_Row("GLOB_LZN","");

			//Massflow
			GetResultMatrix_Row("GLOB_Mass","");

			//Displacement
			GetResultMatrix_Row("FOHF_Hubvol","");

			//Discharge gas temperature (p-h)
			GetResultMatrix_Row("GLOB_HGTemp","");

			//Logo
			GetResultMatrix_Logo();

		}

#endregion "Calculation"

#region "Properties get-List"


		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override GetRefrigerantsListResult GetRefrigerantsList(Boolean reset=false) {

			// R717 is the only refrigerant offered in this module.
			GetRefrigerantsListResult Res = new GetRefrigerantsListResult();
			Int32 l_Index1 = -1;
			Int32 l_Index2 = -1;

			Res.ErrorCode = 0;
			Res.ErrorText = "";
			Res.WarningAutoChange = false;

			//R717
			GetRefrigerantsList_Fill(Res,enRef.R717, ref l_Index1);
			// The single R717 entry is also the fallback selection.
			l_Index2 = l_Index1;

			//getBestSelectedItem
			if (reset || Res.NewItemIndex < 0) {
				// When a reset is requested or no entry was marked selected (NewItemIndex
				// negative), R717's index is chosen and the auto-change warning is raised.
				Res.NewItemIndex = l_Index2;
				Res.WarningAutoChange = true;
			}

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override Boolean GetComprList_OilMarker(String type = "") {

			// The oil marker is shown for every country group except US.
			if (Options.CountryGroup != enCountryGroup.US) {
				return true;
			} else {
				return false;
			}

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override String GetComprList_Sql() {


			// Edition filter text comes from the base class and is appended as is.
			String l_Temp = GetSql_EditionNotEdition();

			String l_SeriesList = "";

			// The query returns product rows for this module whose refrigerant column holds 'X'
			// and whose software flag is '1', ordered by comprid. l_SeriesList is empty, so no
			// series filter is added.
			return " select * from product "
				 + " where modul like '" + Input.ModulID.ToString() + "' "
				 + " and " + Ref(Input.Refrigerant,false) + " like 'X' "
				 + l_SeriesList
				 + l_Temp
				 + " and software like '1' "
				 + " order by comprid ";

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override Boolean GetComprList_IsDefCompr(String type) {

			// Only type "6PFC" counts as the default compressor; the comparison is exact and
			// case-sensitive.
			if (type == "6PFC") {
				return true;
			}

			return false;

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		protected override enSeries GetComprData_Series(String sr) {

			//Series
			enSeries l_Series = enSeries.Standard;
			// Every series code, known or not, maps to Standard.
			if (sr == "STD") {
				l_Series = enSeries.Standard;
			}

			return l_Series;

		}


		/// <summary>
		///
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public override GetSucTempModeListResult GetSucTempModeList(Boolean reset = true) {

		GetSucTempModeListResult Res = new GetSucTempModeListResult();

			Int32 l_Index1 = -1;
			Int32 l_Index2 = -1;

			Res.ErrorCode = 0;
			Res.ErrorText = "";
			Res.WarningAutoChange = false;

			//SC, please
			GetSucTempModeList_Fill(Res, enSucTempMode.IncludeSubcool, ref l_Index1);
			// Both suction modes are always listed; the fallback is IncludeSubcool for R12 and
			// SuctionSuperheat otherwise, the same rule as Input_RefrigerantChanged.
			if (Input.Refrigerant == enRef.R12) {
				l_Index2 = l_Index1;
			}

			//Suction gas temp or overheating
			GetSucTempModeList_Fill(Res, enSucTempMode.SuctionSuperheat, ref l_Index1);
			if (Input.Refrigerant != enRef.R12) {
				l_Index2 = l_Index1;
			}

			//getBestSelectedItem
			if (Res.NewItemIndex < 0) {
				// The fallback is used only when the fill calls left no selected index.
				Res.NewItemIndex = l_Index2;
				Res.WarningAutoChange = true;
			}

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override GetCapacityRegulationListResult GetCapacityRegulationList() {

		GetCapacityRegulationListResult Res = new GetCapacityRegulationListResult();

			Int32 l_Index1 = -1;
			Int32 l_Index2 = -1;

			Res.ErrorCode = 0;
			Res.ErrorText = "";
			Res.WarningAutoChange = false;
			// The list is hidden whenever a frequency converter is set.
			Res.Visible = Input.FCType == enFCType.None;

			//100% - speed
			GetCapacityRegulationList_Fill(Res, 100, ref l_Index1);
			l_Index2 = l_Index1;

			// Extra steps are offered only to BIM users, outside capacity preselection and without
			// a converter. The &s are non-short-circuit, so all three terms are evaluated.
			if (Options.UserGroup == enUserGroup.BIM & Input.Flags_PreselCapa == false & Input.FCType == enFCType.None) {

				//Capacity control-steps
				//problems with non-standard compressors
				String l_CP = Input.ComprType;
				ComprDataResult cmpRes = new ComprDataResult();
				cmpRes = GetComprData(l_CP);

				// CRCount selects the step percentages added after 100. For example, 4 gives 100,
				// 75, 50, 25; 33 gives 100, 75, 50; 6 gives 100, 83, 66, 50, 33, 17. Any other
				// count leaves 100 only.
				switch (cmpRes.CRCount) {
					case 2:
						GetCapacityRegulationList_Fill(Res, 50, ref l_Index1);
						break;
					case 3:
						GetCapacityRegulationList_Fill(Res, 66, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 33, ref l_Index1);
						break;
					case 33:
						GetCapacityRegulationList_Fill(Res, 75, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 50, ref l_Index1);
						break;
					case 4:
						GetCapacityRegulationList_Fill(Res, 75, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 50, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 25, ref l_Index1);
						break;
					case 6:
						GetCapacityRegulationList_Fill(Res, 83, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 66, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 50, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 33, ref l_Index1);
						GetCapacityRegulationList_Fill(Res, 17, ref l_Index1);
						break;
				}

			}

			//getBestSelectedItem
			if (Res.NewItemIndex < 0) {
				// Without a marked selection the 100% entry is chosen.
				Res.NewItemIndex = l_Index2;
				Res.WarningAutoChange = true;
			}

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override Double GetCapacityEdit_CapaSI() {
			// SI capacity default equals the 28 set in InitInputData.
			return 28;
		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override Double GetCapacityEdit_CapaIP() {
			// IP capacity default is a separate fixed number, not converted from the SI value.
			return 95;
		}


		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override EditResult GetTemp0Edit(Boolean reset = true) {

		EditResult Res = new EditResult();

			Res.Min = -200;
			Res.Max = 200;
			// GetEdit_CheckMinMax takes reset by ref, so it can force a reset for the current
			// value. The final value is always copied back into Input.Temp0.
			GetEdit_CheckMinMax(Res, ref reset, Input.Temp0);
			if (reset) {
				GetEdit_Fill(Res, 0, 30);
			} else {
				Res.Value = Input.Temp0;
			}
			// Text is formatted from the value held in Res.Value.
			Res.Text = Dbl2Str(Res.Value,-1,true);
			Res.Unit = Units(enUnits.Temp);
			Input.Temp0 = Res.Value;

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override EditResult GetTempCondEdit(Boolean reset = true) {

		EditResult Res = new EditResult();

			Res.Min = -200;
			Res.Max = 200;
			GetEdit_CheckMinMax(Res, ref reset, Input.TempCond);
			if (reset) {
				// Same pattern as GetTemp0Edit with reset fill values 50 and 120.
				GetEdit_Fill(Res, 50, 120);
			} else {
				Res.Value = Input.TempCond;
			}
			Res.Text = Dbl2Str(Res.Value,-1,true);
			Res.Unit = Units(enUnits.Temp);
			Input.TempCond = Res.Value;

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override EditResult GetTempSuctionEdit(Boolean reset = true) {

		EditResult Res = new EditResult();

			//SucTempMode.IncludeSubcool
			if (Input.SucTempMode == enSucTempMode.IncludeSubcool) {
				// The subcool mode allows 0..100 and uses the superheat unit; R12 resets with 5, 5
				// and other refrigerants with 10, 20.
				Res.Min = 0;
				Res.Max = 100;
				GetEdit_CheckMinMax(Res, ref reset, Input.TempSuction);
				if (reset) {
					if (Input.Refrigerant == enRef.R12) {
						GetEdit_Fill(Res, 5, 5);
					} else {
						GetEdit_Fill(Res, 10, 20);
					}
				} else {
					Res.Value = Input.TempSuction;
				}
				Res.Text = Dbl2Str(Res.Value,-1,true);
				Res.Unit = Units(enUnits.SuperHeat);
			}

			//SucTempMode.Superheat
			if (Input.SucTempMode == enSucTempMode.SuctionSuperheat) {
				// Superheat mode allows -200..200 in the temperature unit and resets with 20, 65.
				Res.Min = -200;
				Res.Max = 200;
				GetEdit_CheckMinMax(Res, ref reset, Input.TempSuction);
				if (reset) {
					GetEdit_Fill(Res, 20, 65);
				} else {
					Res.Value = Input.TempSuction;
				}
				Res.Text = Dbl2Str(Res.Value,-1,true);
				Res.Unit = Units(enUnits.Temp);
			}

			// The value from whichever mode branch ran is written back into Input.
			Input.TempSuction = Res.Value;

			return Res;

		}


		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override EditResult GetComprRpmEdit(Boolean reset = true) {

		EditResult Res = new EditResult();

			//Compressor operating speed is only editable in "Drive", Euro/German
			Input.DriveIndiv = true; //undocumented

			//Special module: edit field always activated.
			Res.Min = 0;
			// Speed is accepted from 0 to 10000; a reset fills 1450 for both arguments.
			Res.Max = 10000;
			GetEdit_CheckMinMax(Res, ref reset, Input.ComprRPM);
			if (reset) {
				GetEdit_Fill(Res, 1450, 1450); //50 Hz Drive
			} else {
				Res.Value = Input.ComprRPM;
			}

			Res.Text = Dbl2Str(Res.Value,-1,true);
			Res.Unit = Units(enUnits.SpeedC);
			Input.ComprRPM = Res.Value;

			return Res;

		}

		/// <summary>
		///
		/// </summary>
		/// <param name="reset"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public override CheckResult GetExpandedLimitsCheck(Boolean reset = true) {

		CheckResult Res = new CheckResult();

			// Only BIM users see and can change the expanded-limits box. For everyone else it is
			// forced off, and that off value is also stored in Input.
			if (Options.UserGroup == enUserGroup.BIM) {
				Res.Visible = true;
				Res.Enabled = true;
				Res.Value = Input.Flags_ExpLimits;
			} else {
				Res.Visible = false;
				Res.Enabled = false;
				Res.Value = false;
			}

			Input.Flags_ExpLimits = Res.Value;

			return Res;

		}


#endregion "Properties get-List"

#region "Diagrams and Graphics"

		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override SchemaDrawingDataResult GetSchemaDrawing_Points() {

			SchemaDrawingDataResult Res = new SchemaDrawingDataResult();

				// Standard schema points are added first. Mode11 then switches the file and places
				// points 6 and 8 differently without point 4, while other modes add points 4, 6
				// and 8.
				Res.FileName = "schema_hhk_stnd";
				Res.AddPoint(enSchemaPoint.Point1, "", 2, 216);
				Res.AddPoint(enSchemaPoint.Point2, "", 352, 144);
				Res.AddPoint(enSchemaPoint.Point3, "", 352, 80);
				Res.AddPoint(enSchemaPoint.Point9, "", 352, 197);

				if (Input.OpMode == enOpMode.Mode11) {
					Res.FileName = "schema_hhk_co2trans";
					Res.AddPoint(enSchemaPoint.Point6, "", 60, 28);
					Res.AddPoint(enSchemaPoint.Point8, "", 120, 216);
				} else {
					Res.AddPoint(enSchemaPoint.Point4, "", 115, 64);
					Res.AddPoint(enSchemaPoint.Point6, "", 2, 128);
					Res.AddPoint(enSchemaPoint.Point8, "", 250, 216);
				}

			return Res;

		}


#endregion "Diagrams and Graphics"

#region "User Interface"

		/// <summary>
		///
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public override UILogicBase GetUILogic() {
			// A new UI logic object is created on each call, wrapping this calculation.
			return new UILogicOHF(this);
		}


		/// <summary>
		///
		/// </summary>
		/// <remarks></remarks>
		public override void GetCapTabRange() {

			// Table defaults are rebuilt when the unit system changed, the extra marker differs
			// from "OTHER", or either condensing-temperature list is null or empty.
			String l_Extra = "OTHER";

			//Check if new initialisation is necessary
			if (Input.CapTab_UnitSystem == ""
				|| Input.CapTab_UnitSystem != Options.UnitSystem.ToString()
				|| Input.CapTab_Extra != l_Extra
				|| Input.CapTab_TempCond == null || Input.CapTab_TempCond.Count == 0
				|| Input.CapTab_TempCond_List == null || Input.CapTab_TempCond_List.Count == 0

			) {

				//Fill default values
				GetCapTabRange_Default();
				// The "OTHER" marker is stored so the next call skips the rebuild while the unit
				// system stays the same.
				Input.CapTab_Extra = "OTHER";

				//Delete Results
				Input.CapTab_Results.Clear();

				//Set new results - selectable by checkboxes in WEB, PAR_IP/SI
				Input.CapTab_Results.Add("Q");
				// Result columns are cleared and refilled in a fixed order.
				Input.CapTab_Results.Add("QN");
				Input.CapTab_Results.Add("P");
				// Heat-rejection column follows CalcWithHeatLoss, matching GetResultMatrix.
				if (Options.CalcWithHeatLoss) {
					Input.CapTab_Results.Add("QH");
				} else {
					Input.CapTab_Results.Add("QC");
				}
				Input.CapTab_Results.Add("COP");
				Input.CapTab_Results.Add("COPN");
				Input.CapTab_Results.Add("M");

			}

		}

#endregion "User Interface"

#region "File handling"
		/// <summary>
		/// filename for pdf output
		/// </summary>
		/// <remarks></remarks>
		protected override String GetPdfFilenameTemplate() {

			//Filename
			return GetPdfFilenameTemplate(Input);

		}
		/// <summary>
		/// Static version used by CalculationStorage
		/// </summary>
	public static string GetPdfFilenameTemplate(CalculationInput input) {

			//call common subroutine to keep old values
			return CalculationHHK.GetPdfFilenameTemplate(input);

		}

#endregion

	}
}

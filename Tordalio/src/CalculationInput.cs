/*
 * Holds every input of a refrigeration compressor calculation as one serializable object: module
 * and tab, calculation modes, temperatures, compressor choices per circle, CO2 stage data,
 * Tornevan settings and accessory choices. Most properties keep a private field and raise their
 * own ...Changed event only when the new value differs, always through FireChangeEvent. Array
 * properties hand out copies and several getters repair null or short arrays when first read.
 * Flags packs many booleans and mode enums into one enFlags integer and unpacks it again. When the
 * object is read back, SetValuesOnDeserialized upgrades older data step by step using
 * serializedVersion, then rebuilds the per-circle compressor lists.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
	[Serializable]
	public class CalculationInput
	{
		// SOME CONSTANTS
		private const int SERIALIZE_VERSION_ACCESSORY_ADDED = 1;
		private const int SERIALIZE_VERSION_ACCESSORY_WCC_ADDED = 2;
		private const int SERIALIZE_VERSION_TORNEVAN_ADDED = 3;
		private const int SERIALIZE_VERSION_CO2_ADDED = 3;
		private const int SERIALIZE_VERSION_GEN_OPT_ADDED = 4;
		private const int SERIALIZE_VERSION_CO2PARALLEL_ADDED = 5;
		private const int SERIALIZE_VERSION_CO2_HEAT_RECOVERY_ADDED = 6;
		private const int SERIALIZE_VERSION_CO2_STAGE_MODE_CHANGED = 7;
		private const int SERIALIZE_VERSION_EFI_PROT_CLASS = 8;
		private const int SERIALIZE_VERSION_EXT_OIL_COOLING = 9;
		private const int SERIALIZE_VERSION_EXT_FREQ_INV_ENH = 10;
		private const int SERIALIZE_VERSION_TORNEVAN_2021 = 11;
		private const int SERIALIZE_VERSION_CO2_EJECTOR = 12;
		private const int CURRENT_SERIALIZE_VERSION = 12;

		/// <summary>
		/// Saved together with the object. A new instance starts at the current format; a
		/// deserialized one holds the number it was saved with until SetValuesOnDeserialized raises
		/// it to CURRENT_SERIALIZE_VERSION after its migration blocks have run.
		/// </summary>
		private int serializedVersion = CURRENT_SERIALIZE_VERSION;

		/// <summary>
		/// Every event in this class is marked [field: NonSerialized], so subscribers are neither
		/// written nor restored, and after deserialization each event is null until code subscribes
		/// again. ModuleIdChanged, like the other change events, fires only when the assigned value
		/// differs from the stored one; assigning the current value is silent.
		/// </summary>
		[field: NonSerialized] public event EventHandler ModuleIdChanged; private Tordalio.enModulID modulID = Tordalio.enModulID.HHK;
		public enModulID ModulID
		{
			get { return this.modulID; }
			set
			{
				if (this.modulID != value)
				{
					this.modulID = value;
					this.FireChangeEvent(this.ModuleIdChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CurrTabViewChanged; private enTabView currTabView;
		public enTabView CurrTabView
		{
			get { return this.currTabView; }
			set
			{
				if (this.currTabView != value)
				{
					this.currTabView = value;
					this.FireChangeEvent(this.CurrTabViewChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ModePARChanged; private bool modePAR;
		public bool ModePAR
		{
			get { return this.modePAR; }
			set
			{
				if (this.modePAR != value)
				{
					this.modePAR = value;
					this.FireChangeEvent(this.ModePARChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ModeEERChanged; private bool modeEER;
		public bool ModeEER
		{
			get { return this.modeEER; }
			set
			{
				if (this.modeEER != value)
				{
					this.modeEER = value;
					this.FireChangeEvent(this.ModeEERChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ModeACCChanged; private bool modeACC;
		public bool ModeACC
		{
			get { return this.modeACC; }
			set
			{
				if (this.modeACC != value)
				{
					this.modeACC = value;
					this.FireChangeEvent(this.ModeACCChanged);
				}
			}
		}
		/// <summary>
		/// ModeTORNEVAN and ModeCO2 are plain stored switches without a change event, so assigning
		/// them notifies no subscriber.
		/// </summary>
		private bool modeTORNEVAN;
		public bool ModeTORNEVAN
		{
			get { return this.modeTORNEVAN; }
			set { this.modeTORNEVAN = value; }
		}
		private bool modeCO2;
		public bool ModeCO2
		{
			get { return this.modeCO2; }
			set { this.modeCO2 = value; }
		}
		/// <summary>
		/// The calculation method starts at Points2 for a new instance; the setter follows the
		/// usual compare-then-notify pattern.
		/// </summary>
		[field: NonSerialized] public event EventHandler CalcMethodChanged; private Tordalio.enCalcMethod calcMethod = Tordalio.enCalcMethod.Points2;
		public enCalcMethod CalcMethod
		{
			get { return this.calcMethod; }
			set
			{
				if (this.calcMethod != value)
				{
					this.calcMethod = value;
					this.FireChangeEvent(this.CalcMethodChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler UsageTypeChanged; private Tordalio.enUsageType usageType;
		public enUsageType UsageType
		{
			get { return this.usageType; }
			set
			{
				if (this.usageType != value)
				{
					this.usageType = value;
					this.FireChangeEvent(this.UsageTypeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler InputErrorCodeChanged; private int inputErrorCode;
		public int InputErrorCode
		{
			get { return this.inputErrorCode; }
			set
			{
				if (this.inputErrorCode != value)
				{
					this.inputErrorCode = value;
					this.FireChangeEvent(this.InputErrorCodeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler InputErrorTextChanged; private string inputErrorText = "";
		public string InputErrorText
		{
			get { return this.inputErrorText; }
			set
			{
				if (this.inputErrorText != value)
				{
					this.inputErrorText = value;
					this.FireChangeEvent(this.InputErrorTextChanged);
				}
			}
		}
		/// <summary>
		/// Flags_IPUnits also steers SetValuesOnDeserialized, which picks the IP or SI oil-cooler
		/// defaults for Tornevan data older than SERIALIZE_VERSION_TORNEVAN_2021 according to this
		/// flag.
		/// </summary>
		[field: NonSerialized] public event EventHandler Flags_IPUnitsChanged; private bool flags_IPUnits = false;
		public bool Flags_IPUnits
		{
			get { return this.flags_IPUnits; }
			set
			{
				if (this.flags_IPUnits != value)
				{
					this.flags_IPUnits = value;
					this.FireChangeEvent(this.Flags_IPUnitsChanged);
				}
			}
		}
		/// <summary>
		/// Flags_PreselCapa starts true. While it is set, DiffComprTypes stays empty and
		/// GetCO2EjektorTyp answers "Auto" instead of reading the stored ejector types.
		/// </summary>
		[field: NonSerialized] public event EventHandler Flags_PreselCapaChanged; private bool flags_PreselCapa = true;
		public bool Flags_PreselCapa
		{
			get { return this.flags_PreselCapa; }
			set
			{
				if (this.flags_PreselCapa != value)
				{
					this.flags_PreselCapa = value;
					this.FireChangeEvent(this.Flags_PreselCapaChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_UsefulSuperheatChanged; private bool flags_UsefulSuperheat = false;
		public bool Flags_UsefulSuperheat
		{
			get { return this.flags_UsefulSuperheat; }
			set
			{
				if (this.flags_UsefulSuperheat != value)
				{
					this.flags_UsefulSuperheat = value;
					this.FireChangeEvent(this.Flags_UsefulSuperheatChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_SubcoolerChanged; private bool flags_Subcooler = false;
		public bool Flags_Subcooler
		{
			get { return this.flags_Subcooler; }
			set
			{
				if (this.flags_Subcooler != value)
				{
					this.flags_Subcooler = value;
					this.FireChangeEvent(this.Flags_SubcoolerChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_SeawaterChanged; private bool flags_Seawater = false;
		public bool Flags_Seawater
		{
			get { return this.flags_Seawater; }
			set
			{
				if (this.flags_Seawater != value)
				{
					this.flags_Seawater = value;
					this.FireChangeEvent(this.Flags_SeawaterChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_FanChanged; private bool flags_Fan = false;
		public bool Flags_Fan
		{
			get { return this.flags_Fan; }
			set
			{
				if (this.flags_Fan != value)
				{
					this.flags_Fan = value;
					this.FireChangeEvent(this.Flags_FanChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_ExpLimitsChanged; private bool flags_ExpLimits = false;
		public bool Flags_ExpLimits
		{
			get { return this.flags_ExpLimits; }
			set
			{
				if (this.flags_ExpLimits != value)
				{
					this.flags_ExpLimits = value;
					this.FireChangeEvent(this.Flags_ExpLimitsChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_LPDropChanged; private bool flags_LPDrop = false;
		public bool Flags_LPDrop
		{
			get { return this.flags_LPDrop; }
			set
			{
				if (this.flags_LPDrop != value)
				{
					this.flags_LPDrop = value;
					this.FireChangeEvent(this.Flags_LPDropChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_HPDropChanged; private bool flags_HPDrop = false;
		public bool Flags_HPDrop
		{
			get { return this.flags_HPDrop; }
			set
			{
				if (this.flags_HPDrop != value)
				{
					this.flags_HPDrop = value;
					this.FireChangeEvent(this.Flags_HPDropChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_PIEcoStarChanged; private bool flags_PIEcoStar = false;
		public bool Flags_PIEcoStar
		{
			get { return this.flags_PIEcoStar; }
			set
			{
				if (this.flags_PIEcoStar != value)
				{
					this.flags_PIEcoStar = value;
					this.FireChangeEvent(this.Flags_PIEcoStarChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_IncludeSubcoolerChanged; private bool flags_IncludeSubcooler = false;
		public bool Flags_IncludeSubcooler
		{
			get { return this.flags_IncludeSubcooler; }
			set
			{
				if (this.flags_IncludeSubcooler != value)
				{
					this.flags_IncludeSubcooler = value;
					this.FireChangeEvent(this.Flags_IncludeSubcoolerChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_SkipNormCalcChanged; private bool flags_SkipNormCalc = false;
		public bool Flags_SkipNormCalc
		{
			get { return this.flags_SkipNormCalc; }
			set
			{
				if (this.flags_SkipNormCalc != value)
				{
					this.flags_SkipNormCalc = value;
					this.FireChangeEvent(this.Flags_SkipNormCalcChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_OEMChanged; private bool flags_OEM = false;
		public bool Flags_OEM
		{
			get { return this.flags_OEM; }
			set
			{
				if (this.flags_OEM != value)
				{
					this.flags_OEM = value;
					this.FireChangeEvent(this.Flags_OEMChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_BIMChanged; private bool flags_BIM = false;
		public bool Flags_BIM
		{
			get { return this.flags_BIM; }
			set
			{
				if (this.flags_BIM != value)
				{
					this.flags_BIM = value;
					this.FireChangeEvent(this.Flags_BIMChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_CO2SideloadChanged; private bool flags_CO2Sideload = false;
		public bool Flags_CO2Sideload
		{
			get { return this.flags_CO2Sideload; }
			set
			{
				if (this.flags_CO2Sideload != value)
				{
					this.flags_CO2Sideload = value;
					this.FireChangeEvent(this.Flags_CO2SideloadChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_CO2IwtChanged; private bool flags_CO2Iwt = false;
		public bool Flags_CO2Iwt
		{
			get { return this.flags_CO2Iwt; }
			set
			{
				if (this.flags_CO2Iwt != value)
				{
					this.flags_CO2Iwt = value;
					this.FireChangeEvent(this.Flags_CO2IwtChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_CO2HighPressureChanged; private bool flags_CO2HighPressure = false;
		public bool Flags_CO2HighPressure
		{
			get { return this.flags_CO2HighPressure; }
			set
			{
				if (this.flags_CO2HighPressure != value)
				{
					this.flags_CO2HighPressure = value;
					this.FireChangeEvent(this.Flags_CO2HighPressureChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_CO2DeheaterChanged; private bool flags_CO2Deheater = false;
		public bool Flags_CO2Deheater
		{
			get { return this.flags_CO2Deheater; }
			set
			{
				if (this.flags_CO2Deheater != value)
				{
					this.flags_CO2Deheater = value;
					this.FireChangeEvent(this.Flags_CO2DeheaterChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Flags_CO2ParallelSideloadChanged; private bool flags_CO2ParallelSideload = false;
		public bool Flags_CO2ParallelSideload
		{
			get { return this.flags_CO2ParallelSideload; }
			set
			{
				if (this.flags_CO2ParallelSideload != value)
				{
					this.flags_CO2ParallelSideload = value;
					this.FireChangeEvent(this.Flags_CO2ParallelSideloadChanged);
				}
			}
		}
		/// <summary>
		/// Default of 10 for a new instance; SetValuesOnDeserialized writes the same 10.0 for data
		/// saved before SERIALIZE_VERSION_CO2PARALLEL_ADDED.
		/// </summary>
		[field: NonSerialized] public event EventHandler Co2ParallelSideloadCapacityChanged; private double co2ParallelSideloadCapacity = 10;
		public double Co2ParallelSideloadCapacity
		{
			get { return this.co2ParallelSideloadCapacity; }
			set
			{
				if (this.co2ParallelSideloadCapacity != value)
				{
					this.co2ParallelSideloadCapacity = value;
					this.FireChangeEvent(this.Co2ParallelSideloadCapacityChanged);
				}
			}
		}

		[field: NonSerialized]
		public event EventHandler Flags_CO2IHXParallelChanged;
		/// <summary>
		/// A new instance starts with this flag true, but SetValuesOnDeserialized sets it false,
		/// with capacity 10.0, for data older than SERIALIZE_VERSION_CO2PARALLEL_ADDED, so an old
		/// project keeps behaving as if the parallel internal heat exchanger was off.
		/// </summary>
		private bool flags_CO2IHXParallel = true;
		public bool Flags_CO2IHXParallel
		{
			get { return this.flags_CO2IHXParallel; }
			set
			{
				if (this.flags_CO2IHXParallel != value)
				{
					this.flags_CO2IHXParallel = value;
					this.FireChangeEvent(this.Flags_CO2IHXParallelChanged);
				}
			}
		}

		[field: NonSerialized]
		public event EventHandler Co2IHXParallelCapacityChanged;
		private double co2IHXParallelCapacity = 10;
		public double Co2IHXParallelCapacity
		{
			get { return this.co2IHXParallelCapacity; }
			set
			{
				if (this.co2IHXParallelCapacity != value)
				{
					this.co2IHXParallelCapacity = value;
					this.FireChangeEvent(this.Co2IHXParallelCapacityChanged);
				}
			}
		}

		/// <summary>
		/// Heat-recovery settings per CO2 stage, held in six parallel arrays of three slots each,
		/// indexed 0 to 2 by the stage argument of the Get/Set methods. Each getter answers false
		/// or 0.0 for an index outside its array and each setter ignores such an index, so a wrong
		/// stage neither throws nor changes anything. None of these setters raises an event.
		/// </summary>
		private bool[] co2HeatRecoveryEnabled = new bool[3] { false, false, false };
		private double[] co2HcFluidInTemperature = new double[3] { 20, 40, 60 };
		private double[] co2HcFluidOutTemperature = new double[3] { 40, 60, 80 };
		private double[] co2HcCapacity = new double[3] { 10, 10, 10 };
		private double[] co2HcFluidSpecificHeatCapacity = new double[3] { 4.186, 4.186, 4.186 };
		private double[] co2HcMinPinchPoint = new double[3] { 2, 2, 2 };

		/// <summary>
		/// Creates a fresh array of three entries, all false by the default of bool. It and the
		/// other Init methods are called only from SetValuesOnDeserialized for data older than
		/// SERIALIZE_VERSION_CO2_HEAT_RECOVERY_ADDED.
		/// </summary>
		private void InitCo2HeatRecoveryEnabled()
		{
			this.co2HeatRecoveryEnabled = new bool[3];
		}

		/// <summary>
		/// Range-checked read: for example stage 3 or -1 returns false rather than throwing, so
		/// callers may probe stages freely.
		/// </summary>
		public bool GetCo2HeatRecovery(int stage)
		{
			if (stage < 0 || stage >= this.co2HeatRecoveryEnabled.Length)
			{
				return false;
			}
			return this.co2HeatRecoveryEnabled[stage];
		}

		/// <summary>
		/// Stores the flag only for a stage inside the array; an out-of-range stage is dropped
		/// without notice.
		/// </summary>
		public void SetCo2HeatRecovery(int stage, bool enable)
		{
			if (stage >= 0 && stage < this.co2HeatRecoveryEnabled.Length)
			{
				this.co2HeatRecoveryEnabled[stage] = enable;
			}
		}

		private void InitCo2HcFluidInTemperature()
		{
			this.co2HcFluidInTemperature = new double[3] { 20, 40, 60 };
		}

		/// <summary>
		/// Returns 0.0 for a stage outside the array, which a caller cannot tell apart from a
		/// stored 0.0.
		/// </summary>
		public double GetCo2HcFluidInTemperature(int stage)
		{
			if (stage < 0 || stage >= this.co2HcFluidInTemperature.Length)
			{
				return 0.0;
			}
			return this.co2HcFluidInTemperature[stage];
		}

		public void SetCo2HcFluidInTemperature(int stage, double temp)
		{
			if (stage >= 0 && stage < this.co2HcFluidInTemperature.Length)
			{
				this.co2HcFluidInTemperature[stage] = temp;
			}
		}

		private void InitCo2HcFluidOutTemperature()
		{
			this.co2HcFluidOutTemperature = new double[3] { 40, 60, 80 };
		}

		public double GetCo2HcFluidOutTemperature(int stage)
		{
			if (stage < 0 || stage >= this.co2HcFluidOutTemperature.Length)
			{
				return 0.0;
			}
			return this.co2HcFluidOutTemperature[stage];
		}

		public void SetCo2HcFluidOutTemperature(int stage, double temp)
		{
			if (stage >= 0 && stage < this.co2HcFluidOutTemperature.Length)
			{
				this.co2HcFluidOutTemperature[stage] = temp;
			}
		}

		private void InitCo2HcCapacity()
		{
			// Fills all three stages with TornevanOilCoolerCoolantVolumeFlowDefaultSi, whose value
			// is 10.0, the same number the field initializer above uses.
			this.co2HcCapacity = new double[3] { TornevanOilCoolerCoolantVolumeFlowDefaultSi, TornevanOilCoolerCoolantVolumeFlowDefaultSi, TornevanOilCoolerCoolantVolumeFlowDefaultSi };
		}

		public double GetCo2HcCapacity(int stage)
		{
			if (stage < 0 || stage >= this.co2HcCapacity.Length)
			{
				return 0.0;
			}
			return this.co2HcCapacity[stage];
		}

		public void SetCo2HcCapacity(int stage, double value)
		{
			if (stage >= 0 && stage < this.co2HcCapacity.Length)
			{
				this.co2HcCapacity[stage] = value;
			}
		}

		private void InitCo2HcFluidSpecificHeatCapacity()
		{
			this.co2HcFluidSpecificHeatCapacity = new double[3] { 4.186, 4.186, 4.186 };
		}

		public double GetCo2HcFluidSpecificHeatCapacity(int stage)
		{
			if (stage < 0 || stage >= this.co2HcFluidSpecificHeatCapacity.Length)
			{
				return 0.0;
			}
			return this.co2HcFluidSpecificHeatCapacity[stage];
		}

		public void SetCo2HcFluidSpecificHeatCapacity(int stage, double value)
		{
			if (stage >= 0 && stage < this.co2HcFluidSpecificHeatCapacity.Length)
			{
				this.co2HcFluidSpecificHeatCapacity[stage] = value;
			}
		}

		private void InitCo2HcMinPinchPoint()
		{
			this.co2HcMinPinchPoint = new double[3] { 2, 2, 2 };
		}

		public double GetCo2HcMinPinchPoint(int stage)
		{
			if (stage < 0 || stage >= this.co2HcMinPinchPoint.Length)
			{
				return 0.0;
			}
			return this.co2HcMinPinchPoint[stage];
		}

		public void SetCo2HcMinPinchPoint(int stage, double value)
		{
			if (stage >= 0 && stage < this.co2HcMinPinchPoint.Length)
			{
				this.co2HcMinPinchPoint[stage] = value;
			}
		}

		/// <summary>
		/// Stored as part of the object; SetValuesOnDeserialized sets it false for data older than
		/// SERIALIZE_VERSION_CO2_EJECTOR.
		/// </summary>
		public bool CO2EjectorEnabled { get; set; }
		
		/// <summary>
		/// Ejector types live in row 3 of comprTypeArray, one slot per index 0 to 9.
		/// AllocComprTypeArray runs first so that row exists even for data whose array had only
		/// three rows. With Flags_PreselCapa set the answer is "Auto" whatever is stored; an index
		/// outside 0..9 gives an empty string, while an unset slot inside the range gives null.
		/// </summary>
		public string GetCO2EjektorTyp(int index)
		{
			this.AllocComprTypeArray();
			if (this.Flags_PreselCapa)
				return "Auto";
			string comprTyp = "";
			if (index >= 0 && index < this.comprTypeArray.GetLength(1))
				comprTyp = this.comprTypeArray[3, index];
			return comprTyp;
		}

		/// <summary>
		/// Writes straight into row 3 of comprTypeArray without comparing, and raises neither
		/// ComprTypeArrayChanged nor any other event. An index outside 0..9 is ignored.
		/// </summary>
		public void SetCO2EjectorTyp(int index, string typ)
		{
			this.AllocComprTypeArray();
			if (index >= 0 && index < this.comprTypeArray.GetLength(1))
				this.comprTypeArray[3, index] = typ;
		}

		public const string DefaultCO2Ejektor = "HDV-E30";

		/// <summary>
		/// Packs the calculation switches into one enFlags value as an int. Most bits mirror a
		/// Flags_ property, but several come from other state: superheat from SucTempMode,
		/// subcooling from LiqTempMode, middle temperature from BaseTemp, tandem from ComprKind,
		/// heat pump from Method, and seawater from Series rather than from Flags_Seawater.
		/// Example: a new instance has Flags_PreselCapa true, SucTempMode SuctionSuperheat and
		/// LiqTempMode LiquidSubcooling, so the result holds CalcWithCapacity, CalcWithSuperheat
		/// and CalcWithSubcooling plus whatever BaseTemp, ComprKind and Method contribute.
		/// </summary>
		public int Flags
		{
			get
			{
				// Starts from Standard and ORs in one bit per active switch, so the order of the
				// tests below does not matter.
				enFlags flags = enFlags.Standard;
				if (this.Flags_IPUnits)
					flags |= enFlags.CalcWithIPUnits;
				if (this.Flags_PreselCapa)
					flags |= enFlags.CalcWithCapacity;
				if (this.SucTempMode == enSucTempMode.SuctionSuperheat)
					flags |= enFlags.CalcWithSuperheat;
				if (this.Flags_UsefulSuperheat)
					flags |= enFlags.CalcWithUsefulSuperheat;
				if (this.LiqTempMode == enLiqTempMode.LiquidSubcooling)
					flags |= enFlags.CalcWithSubcooling;
				if (this.Flags_Subcooler)
					flags |= enFlags.CalcWithSubcooler;
				// The seawater bit depends only on Series being WV_Seawater or WV_P_Seawater;
				// Flags_Seawater is not consulted here.
				if (this.Series == enSeries.WV_Seawater || this.Series == enSeries.WV_P_Seawater)
					flags |= enFlags.CalcWithSeaWater;
				if (this.BaseTemp == enBaseTemp.MiddleTemp)
					flags |= enFlags.CalcWithMiddleTemp;
				if (this.Flags_Fan)
					flags |= enFlags.CalcWithFan;
				if (this.ComprKind == enComprKind.Tandem)
					flags |= enFlags.CalcWithTandem;
				if (this.Flags_CO2HighPressure)
					flags |= enFlags.CO2HighPressure;
				if (this.Flags_CO2Sideload)
					flags |= enFlags.CO2Sideload;
				if (this.Flags_CO2Iwt)
					flags |= enFlags.CO2Iwt;
				if (this.Flags_ExpLimits)
					flags |= enFlags.CalcWithExpansion;
				if (this.Flags_LPDrop)
					flags |= enFlags.CalcWithLPDrop;
				if (this.Flags_HPDrop)
					flags |= enFlags.CalcWithHPDrop;
				if (this.Flags_PIEcoStar)
					flags |= enFlags.CalcWithEcoStar;
				if (this.Method == enMethod.heatpump)
					flags |= enFlags.CalcWithHeatPump;
				if (this.Flags_IncludeSubcooler)
					flags |= enFlags.IncludeSubcooler;
				if (this.Flags_SkipNormCalc)
					flags |= enFlags.SkipNormCalc;
				if (this.Flags_OEM)
					flags |= enFlags.CalcWithOEM;
				if (this.Flags_BIM)
					flags |= enFlags.CalcWithBIM;
				return (int)flags;
			}
			// Unpacks the bits through the public setters, so each property whose value actually
			// changes raises its own event, one after another in the order written. Mode
			// properties get both branches: a missing superheat bit sets SuctionTemp, a missing
			// middle-temperature bit sets DewPoint, a missing heat-pump bit sets cooling.
			set
			{
				this.Flags_IPUnits = ((int)value & (int)enFlags.CalcWithIPUnits) != 0;
				this.Flags_PreselCapa = ((int)value & (int)enFlags.CalcWithCapacity) != 0;
				if (((int)value & (int)enFlags.CalcWithSuperheat) != 0)
					this.SucTempMode = enSucTempMode.SuctionSuperheat;
				else
					this.SucTempMode = enSucTempMode.SuctionTemp;
				this.Flags_UsefulSuperheat = ((int)value & (int)enFlags.CalcWithUsefulSuperheat) != 0;
				if (((int)value & (int)enFlags.CalcWithSubcooling) != 0)
					this.LiqTempMode = enLiqTempMode.LiquidSubcooling;
				else
					this.LiqTempMode = enLiqTempMode.LiquidTemp;
				this.Flags_Subcooler = ((int)value & (int)enFlags.CalcWithSubcooler) != 0;
				// Flags_Seawater is recomputed from Series and ignores the seawater bit in the
				// incoming value.
				this.Flags_Seawater = this.Series == enSeries.WV_Seawater || this.Series == enSeries.WV_P_Seawater;
				if (((int)value & (int)enFlags.CalcWithMiddleTemp) != 0)
					this.BaseTemp = enBaseTemp.MiddleTemp;
				else
					this.BaseTemp = enBaseTemp.DewPoint;
				this.Flags_Fan = ((int)value & (int)enFlags.CalcWithFan) != 0;
				// The tandem bit can only switch ComprKind to Tandem; when the bit is absent
				// ComprKind keeps whatever it held.
				if (((int)value & (int)enFlags.CalcWithTandem) != 0)
					this.ComprKind = enComprKind.Tandem;
				this.Flags_CO2HighPressure = ((int)value & (int)enFlags.CO2HighPressure) != 0;
				this.Flags_CO2Sideload = ((int)value & (int)enFlags.CO2Sideload) != 0;
				this.Flags_CO2Iwt = ((int)value & (int)enFlags.CO2Iwt) != 0;
				this.Flags_ExpLimits = ((int)value & (int)enFlags.CalcWithExpansion) != 0;
				// Flags_LPDrop and Flags_HPDrop are read by the getter but are not among the
				// properties this setter assigns, so they keep their current values. The CO2 flags
				// for parallel sideload, deheater and IHX have no bit at all.
				this.Flags_PIEcoStar = ((int)value & (int)enFlags.CalcWithEcoStar) != 0;
				if (((int)value & (int)enFlags.CalcWithHeatPump) != 0)
					this.Method = enMethod.heatpump;
				else
					this.Method = enMethod.cooling;
				this.Flags_IncludeSubcooler = ((int)value & (int)enFlags.IncludeSubcooler) != 0;
				this.Flags_SkipNormCalc = ((int)value & (int)enFlags.SkipNormCalc) != 0;
				this.Flags_OEM = ((int)value & (int)enFlags.CalcWithOEM) != 0;
				this.Flags_BIM = ((int)value & (int)enFlags.CalcWithBIM) != 0;
			}
		}

		[field: NonSerialized] public event EventHandler SeriesChanged; private enSeries series;
		public enSeries Series
		{
			get { return this.series; }
			set
			{
				if (this.series != value)
				{
					this.series = value;
					this.FireChangeEvent(this.SeriesChanged);
				}
			}
		}
		/// <summary>
		/// Four series slots by default: Standard three times and HDV in the last slot.
		/// </summary>
		[field: NonSerialized] public event EventHandler SeriesArrayChanged; private enSeries[] seriesArray = new enSeries[4] { enSeries.Standard, enSeries.Standard, enSeries.Standard, enSeries.HDV };
		public enSeries[] SeriesArray
		{
			// Repairs the stored array before handing out a copy: null becomes the four-entry
			// default, and a shorter array, such as the three-entry one SetValuesOnDeserialized
			// creates for legacy data, is padded. Example: a stored {A, B, C} becomes {A, B, C,
			// HDV}. The clone keeps callers from changing the stored array in place.
			get
			{
				if (this.seriesArray == null)
				{
					this.seriesArray = new enSeries[4] { enSeries.Standard, enSeries.Standard, enSeries.Standard, enSeries.HDV };
				}
				if (this.seriesArray.Length < 4)
				{
					enSeries[] newArray = new enSeries[4] { enSeries.Standard, enSeries.Standard, enSeries.Standard, enSeries.HDV };
					for (int i = 0; i < this.seriesArray.Length; i++)
					{
						newArray[i] = this.seriesArray[i];
					}
					this.seriesArray = newArray;
				}
				return (enSeries[])this.seriesArray.Clone();
			}
			// A change is detected either by a different length or by the first differing entry.
			// Only then is a copy of the value stored and SeriesArrayChanged raised, so passing an
			// equal array is silent.
			set
			{
				bool changed = value.Length != this.seriesArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.seriesArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.seriesArray = (enSeries[])value.Clone();
					this.FireChangeEvent(this.SeriesArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ComprKindChanged; private enComprKind comprKind;
		public enComprKind ComprKind
		{
			get { return this.comprKind; }
			set
			{
				if (this.comprKind != value)
				{
					this.comprKind = value;
					this.FireChangeEvent(this.ComprKindChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MotorSeriesChanged; private enMotorSeries motorSeries;
		public enMotorSeries MotorSeries
		{
			get { return this.motorSeries; }
			set
			{
				if (this.motorSeries != value)
				{
					this.motorSeries = value;
					this.FireChangeEvent(this.MotorSeriesChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MethodChanged; private enMethod method;
		public enMethod Method
		{
			get { return this.method; }
			set
			{
				if (this.method != value)
				{
					this.method = value;
					this.FireChangeEvent(this.MethodChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler SystemDesignChanged; private enSystemDesign sysdesign;
		public enSystemDesign SystemDesign
		{
			get { return this.sysdesign; }
			set
			{
				if (this.sysdesign != value)
				{
					this.sysdesign = value;
					this.FireChangeEvent(this.SystemDesignChanged);
				}
			}
		}
		/// <summary>
		/// New instances have the LT and MT stages enabled; data saved before
		/// SERIALIZE_VERSION_CO2_STAGE_MODE_CHANGED is reset to the same pair on load.
		/// </summary>
		[field: NonSerialized] public event EventHandler Co2EnabledStagesChanged; private enCo2StageEnable co2enabledStages = enCo2StageEnable.LT | enCo2StageEnable.MT;
		public enCo2StageEnable Co2EnabledStage
		{
			get { return this.co2enabledStages; }
			set
			{
				if (this.co2enabledStages != value)
				{
					this.co2enabledStages = value;
					this.FireChangeEvent(this.Co2EnabledStagesChanged);
				}
			}
		}
		/// <summary>
		/// True as soon as the PA bit is present, regardless of which other stage bits are set.
		/// </summary>
		public bool IsCo2ParallelMode { get { return this.Co2EnabledStage.HasFlag(enCo2StageEnable.PA); } }
		[field: NonSerialized] public event EventHandler BaseTempChanged; private enBaseTemp baseTemp;
		public enBaseTemp BaseTemp
		{
			get { return this.baseTemp; }
			set
			{
				if (this.baseTemp != value)
				{
					this.baseTemp = value;
					this.FireChangeEvent(this.BaseTempChanged);
				}
			}
		}

		/// <summary>
		/// ComprType neither reads nor writes this field. It only matters in
		/// SetValuesOnDeserialized, which copies a non-empty stored value into the first circle-1
		/// compressor entry.
		/// </summary>
		private string comprType = "";

		[field: NonSerialized] public event EventHandler ComprTypeChanged;
		/// <summary>
		/// Backed by the Ctype of the first entry in selPerCompr1, not by a field of its own. That
		/// list always has at least ten entries after the constructor or deserialization has called
		/// InitCompressorData, so index 0 exists.
		/// </summary>
		public string ComprType
		{
			get { return this.selPerCompr1[0].Ctype; }
			set
			{
				if (this.selPerCompr1[0].Ctype != value)
				{
					this.selPerCompr1[0].Ctype = value;
					this.FireChangeEvent(this.ComprTypeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ComprTypeTxtChanged;
		/// <summary>
		/// Like ComprType, reads and writes the first circle-1 entry directly, here its Ctext.
		/// </summary>
		public string ComprTypeTxt
		{
			get { return this.selPerCompr1[0].Ctext; }
			set
			{
				if (this.selPerCompr1[0].Ctext != value)
				{
					this.selPerCompr1[0].Ctext = value;
					this.FireChangeEvent(this.ComprTypeTxtChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler LastComprTypeChanged;
		/// <summary>
		/// Kept in the first circle-1 entry's LastCtype. selpercomprdata.IsNotEqual ignores that
		/// field, so a change made only to LastCtype through SetSelPerCompr would not be detected;
		/// this property writes it directly instead.
		/// </summary>
		public string LastComprType
		{
			get { return this.selPerCompr1[0].LastCtype; }
			set
			{
				if (this.selPerCompr1[0].LastCtype != value)
				{
					this.selPerCompr1[0].LastCtype = value;
					this.FireChangeEvent(this.LastComprTypeChanged);
				}
			}
		}

		/// <summary>
		/// Fills both compressor lists to ten entries so that ComprType, ComprTypeTxt and the
		/// indexed accessors find entries from the start.
		/// </summary>
		public CalculationInput()
		{
			this.InitCompressorData();
		}

		/// <summary>
		/// An empty value after loading marks data written before this stamp existed;
		/// SetValuesOnDeserialized then runs its legacy series and type conversion.
		/// </summary>
		private string _saveVersion = "";

		/// <summary>
		/// Runs just before the object is serialized and stamps the current program version from
		/// GlobalOptions.ProjectVersion into SaveVersion, so every saved file carries a non-empty
		/// stamp.
		/// </summary>
		[System.Runtime.Serialization.OnSerializing]
		private void UpdateSaveVersion(System.Runtime.Serialization.StreamingContext context)
		{
			this.SaveVersion = GlobalOptions.ProjectVersion.ToString();
		}

		public string SaveVersion
		{
			get { return this._saveVersion; }
			set { this._saveVersion = value; }
		}

		/// <summary>
		/// Anwendung.
		/// </summary>
		public const enTornevanApplication TornevanApplicationDefault = enTornevanApplication.All;
		/// <summary>
		/// Has no initializer, so a new instance starts at the enum's zero value; only data older
		/// than SERIALIZE_VERSION_TORNEVAN_2021 is set to All on load.
		/// </summary>
		public enTornevanApplication TornevanApplication { get; set; }

		/// <summary>
		/// VSD-Modus.
		/// </summary>
		public const enTornevanVsdMode TornevanVsdModeDefault = enTornevanVsdMode.Auto;
		public enTornevanVsdMode TornevanVsdMode { get; set; } = enTornevanVsdMode.Auto;

		/// <summary>
		/// Anzahl der Verdichter.
		/// </summary>
		public const int TornevanCompressorCountMin = 2;
		public const int TornevanCompressorCountMax = 3;
		public const int TornevanCompressorCountDefault = 2;
		/// <summary>
		/// Starts at two. The setter does not check the value against TornevanCompressorCountMin
		/// and TornevanCompressorCountMax.
		/// </summary>
		public int TornevanCompressorCount { get; set; } = TornevanCompressorCountDefault;

		/// <summary>
		/// Motoreinstellung.
		/// </summary>
		public const enTornevanMotorSetting TornevanMotorSettingDefault1 = enTornevanMotorSetting.VSD_20_70;
		public const enTornevanMotorSetting TornevanMotorSettingDefault2 = enTornevanMotorSetting.FixedPowerFrequence;
		public const enTornevanMotorSetting TornevanMotorSettingDefault3 = enTornevanMotorSetting.FixedPowerFrequence;
		/// <summary>
		/// One motor setting per compressor slot, three slots matching TornevanCompressorCountMax.
		/// The property hands out and accepts the array itself, so changes made through a reference
		/// to it affect this object directly.
		/// </summary>
		public enTornevanMotorSetting[] TornevanMotorSetting { get; set; } = new enTornevanMotorSetting[3] { TornevanMotorSettingDefault1, TornevanMotorSettingDefault2, TornevanMotorSettingDefault3 };

		/// <summary>
		/// Motordrehzahl (max. Drehzahl bei Default).
		/// </summary>
		public double[] TornevanCompressorFrequency { get; set; } = new double[3] { 50.0, 50.0, 50.0 };

		/// <summary>
		/// Anzahl Arbeitspunkte.
		/// </summary>
		public const int TornevanOpPointCountT0Min = 1;
		public const int TornevanOpPointCountT0Max = 2;
		public const int TornevanOpPointCountTCMin = 1;
		public const int TornevanOpPointCountTCMax = 2;
		/// <summary>
		/// Counts of evaporating (T0) and condensing (TC) temperatures in use. Each must stay
		/// between 1 and 2, because _tornevanT0 and _tornevanTC hold two values and
		/// GetTornevanOpPoints indexes them up to the count minus one.
		/// </summary>
		private int mTornevanOpPointCountT0 = 1;
		private int mTornevanOpPointCountTC = 1;
		/// <summary>
		/// Assigning a different count rebuilds the operating point list at once through
		/// GetTornevanOpPoints; assigning the same count does nothing.
		/// </summary>
		public int TornevanOpPointCountT0
		{
			get
			{
				return this.mTornevanOpPointCountT0;
			}
			set
			{
				if (value != this.mTornevanOpPointCountT0)
				{
					this.mTornevanOpPointCountT0 = value;
					this.GetTornevanOpPoints();
				}
			}
		}
		public int TornevanOpPointCountTC
		{
			get
			{
				return this.mTornevanOpPointCountTC;
			}
			set
			{
				if (value != this.mTornevanOpPointCountTC)
				{
					this.mTornevanOpPointCountTC = value;
					this.GetTornevanOpPoints();
				}
			}
		}
		/// <summary>
		/// Number of T0/TC combinations. Example: counts 2 and 2 give 4 points, counts 1 and 2 give
		/// 2.
		/// </summary>
		public int TornevanOpPointCount
		{
			get { return this.TornevanOpPointCountT0 * this.TornevanOpPointCountTC; }
		}

		/// <summary>
		/// Betriebstemperaturen.
		/// </summary>
		private double[] _tornevanT0 = new double[2] { -10.0, -30.0 };
		/// <summary>
		/// Reads without a range check; valid indices are 0 and 1.
		/// </summary>
		public double GetTornevanT0(int index)
		{
			return this._tornevanT0[index];
		}
		/// <summary>
		/// Stores the temperature and rebuilds the operating point list on every call, even when
		/// the value is unchanged, which resets the Load and Wght of every point to 0.0.
		/// </summary>
		public void SetTornevanT0(int index, double value)
		{
			this._tornevanT0[index] = value;
			this.GetTornevanOpPoints();
		}
		private double[] _tornevanTC = new double[2] { 40.0, 50.0 };
		public double GetTornevanTC(int index)
		{
			return this._tornevanTC[index];
		}
		public void SetTornevanTC(int index, double value)
		{
			this._tornevanTC[index] = value;
			this.GetTornevanOpPoints();
		}
		/// <summary>
		/// Builds the full cross product of the active T0 and TC values, T0 in the outer loop. With
		/// the defaults and both counts at 2 the rows are (-10, 40), (-10, 50), (-30, 40), (-30,
		/// 50). Each pass also replaces selPerOpPoints with matching entries whose Load and Wght
		/// are 0.0, so any weights entered earlier are lost. The list is cleared through the field,
		/// so SelPerOpPointsChanged is not raised; NumbOfOpPoints is updated and raises its own
		/// event if the count changed.
		/// </summary>
		public double[,] GetTornevanOpPoints()
		{
			double[,] oppnts = new double[this.TornevanOpPointCountT0 * this.TornevanOpPointCountTC, 2];
			this.selPerOpPoints.Clear();
			int i = 0;
			for (int j = 0; j < this.TornevanOpPointCountT0; j++)
			{
				for (int k = 0; k < this.TornevanOpPointCountTC; k++)
				{
					oppnts[i, 0] = this.GetTornevanT0(j);
					oppnts[i, 1] = this.GetTornevanTC(k);
					// The struct is local and every one of its four fields is assigned before it
					// is added, which C# requires before a struct value can be used.
					CalculationInput.selperoppointdata opp;
					opp.Load = 0.0;
					opp.Temp0 = oppnts[i, 0];
					opp.TempCA = oppnts[i, 1];
					opp.Wght = 0.0;
					this.selPerOpPoints.Add(opp);
					i++;
				}
			}
			this.NumbOfOpPoints = this.selPerOpPoints.Count;
			return oppnts;
		}
		/// <summary>
		/// Produces labels in the same order as GetTornevanOpPoints: a digit for the T0 index
		/// starting at '1' and a letter for the TC index starting at 'A'. With both counts at 2 the
		/// names are "1A", "1B", "2A", "2B", so label i belongs to row i of the points array.
		/// </summary>
		public string[] GetTornevanOpPointNames()
		{
			string[] names = new string[this.TornevanOpPointCountT0 * this.TornevanOpPointCountTC];
			int i = 0;
			for (int j = 0; j < this.TornevanOpPointCountT0; j++)
			{
				char ja = (char)('1' + j);
				for (int k = 0; k < this.TornevanOpPointCountTC; k++)
				{
					char kb = (char)('A' + k);
					names[i] = string.Format("{0}{1}", ja, kb);
					i++;
				}
			}
			return names;
		}

		/// <summary>
		/// Ölfilter (Typ-Id)
		/// </summary>
		public const string TornevanOilSeparatorDefault = "Auto";
		public string TornevanOilSeparator { get; set; } = TornevanOilSeparatorDefault;

		/// <summary>
		/// Subcooling-Methode.
		/// </summary>
		public const enSubcMethod TornevanSubcoolingMethodDefault = enSubcMethod.openECO;
		public enSubcMethod TornevanSubcoolingMethod { get; set; } = TornevanSubcoolingMethodDefault;

		/// <summary>
		/// Ölkühler.
		/// </summary>
		public const string TornevanOilCoolerDefault = "Auto";
		public string TornevanOilCooler { get; set; } = TornevanOilCoolerDefault;
		public const enCoolant TornevanOilCoolerCoolantDefault = enCoolant.Water;
		/// <summary>
		/// Has no initializer, so a new instance starts at the enum's zero value;
		/// TornevanOilCoolerCoolantDefault is applied only by the migration for data older than
		/// SERIALIZE_VERSION_TORNEVAN_2021.
		/// </summary>
		public enCoolant TornevanOilCoolerCoolant { get; set; }

		/// <summary>
		/// Ölkühler Wasser-Werte.
		/// </summary>
		public const double TornevanOilCoolerCoolantInletTempDefaultSi = 30.0;
		/// <summary>
		/// The IP inlet and outlet defaults are the SI ones in degrees Fahrenheit: 30 °C is 86 °F
		/// and 35 °C is 95 °F.
		/// </summary>
		public const double TornevanOilCoolerCoolantInletTempDefaultIp = 86.0;
		public double TornevanOilCoolerCoolantInletTemp { get; set; } = TornevanOilCoolerCoolantInletTempDefaultSi;
		public const double TornevanOilCoolerCoolantOutletTempDefaultSi = 35.0;
		public const double TornevanOilCoolerCoolantOutletTempDefaultIp = 95.0;
		public double TornevanOilCoolerCoolantOutletTemp { get; set; } = TornevanOilCoolerCoolantOutletTempDefaultSi;
		public const double TornevanOilCoolerCoolantVolumeFlowDefaultSi = 10.0;
		public const double TornevanOilCoolerCoolantVolumeFlowDefaultIp = 6.0;
		public double TornevanOilCoolerCoolantVolumeFlow { get; set; } = TornevanOilCoolerCoolantVolumeFlowDefaultIp;
		public const enTornevanOilCoolerFlag TornevanOilCoolerCoolantFlagDefault = enTornevanOilCoolerFlag.OutletTemp;
		public enTornevanOilCoolerFlag TornevanOilCoolerCoolantFlag { get; set; }

		/// <summary>
		/// Motorengröße (max. Motorenanzahl pro Verdichter)
		/// </summary>
		public double[] TornevanMotorSize { get; set; } = new double[3] { 0.0, 0.0, 0.0 };

		/// <summary>
		/// Runs after the formatter has filled the fields. Non-serialized fields such as comprList
		/// come back null, and lists absent from older data may be null too, so they are recreated
		/// first. Then the migration blocks bring older data to the current format, legacy data
		/// without SaveVersion gets its series and type fields converted, the compressor lists are
		/// padded, and a stored legacy compressor type is moved into the first circle-1 entry.
		/// </summary>
		[System.Runtime.Serialization.OnDeserialized]
		private void SetValuesOnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			if (this.comprList == null) { this.comprList = new List<string>(); }
			if (this.capTab_TempCond_List == null) { this.capTab_TempCond_List = new List<double>(); }
			if (this.capTab_TempCond == null) { this.capTab_TempCond = new List<double>(); }

			// Each block below tests the stored version on its own, so an old file passes through
			// every later block in turn. Example: data saved at version 9 runs the blocks for 10,
			// 11 and 12 and skips all earlier ones; data at version 2 also runs the blocks for 3
			// through 9.
			if (serializedVersion != CURRENT_SERIALIZE_VERSION)
			{
				// Felder wurden ergänzt!!!!!!!!!!!!

				if (this.serializedVersion < SERIALIZE_VERSION_GEN_OPT_ADDED)
				{
					// neue Felder
					this.generalOptionsEnabled = true;

					if (this.generalAccessoryOptions == null)
					{
						this.generalAccessoryOptions = new Dictionary<int, int>();
					}
				}

				if (this.serializedVersion < SERIALIZE_VERSION_ACCESSORY_ADDED)
				{
					// neue Felder
					this.liquidReceiverEnabled = true;
					this.liquidReceiverSelectedOpPoint = enAccOpPoints.Auto;
					this.liquidReceiverType = enAccKind.LiqReceiverHoriz;
					this.liquidReceiverCoolingPower = 6.78d;
					this.liquidReceiverRefrigerantMass = 100.0;
					this.liquidReceiverSelectedOption = enLiquidReceiverOption.Auto;
					this.liquidReceiverSelectedType = new string[10];
					this.motorCouplingEnabled = true;
					this.motorCouplingSelectedOpPoint = enAccOpPoints.Auto;
					this.motorCouplingProtectionClass = enAccIP.IP55;
					this.motorCouplingSelectedType = new string[10];
					this.oilCoolerEnabled = true;
					this.oilCoolerSelectedOpPoint = enAccOpPoints.Auto;
					this.oilCoolerType = enAccKind.OilCoolerAir;
					this.oilCoolerEnvrionmentTemperature = 32.0;
					this.oilCoolerWaterInletTemperature = 27.0;
					this.oilCoolerSelectedType = new string[10];
					this.oilSeparatorEnabled = true;
					this.oilSeparatorSelectedOpPoint = enAccOpPoints.Auto;
					this.oilSeparatorSelectedType = new string[10];
				}

				if (this.serializedVersion < SERIALIZE_VERSION_ACCESSORY_WCC_ADDED)
				{
					// neue Felder
					this.waterCooledCondenserEnabled = true;
					this.waterCooledCondenserCombiUse = true;
					this.waterCooledCondenserSelectedOpPoint = enAccOpPoints.Auto;
					this.waterCooledCondenserSelectedType = new string[10];
				}

				if (this.serializedVersion < SERIALIZE_VERSION_TORNEVAN_ADDED)
				{
					// neue Felder
					this.usesFrequencyConverter = enOptWithOrWithout.IncludeAll;
					this.operatingTemperatureRange = enUsageType.MediumTemp;
					this.compressorCountSelection = 0;
				}

				// Uses the literal 3, the same threshold as SERIALIZE_VERSION_TORNEVAN_ADDED. The
				// arrays created here are smaller than the current defaults and are grown later by
				// their accessors: comprCountArray {3, 3, 1} is padded by ComprCountArray to {3,
				// 3, 1, 1}, and the three-row comprTypeArray is grown to four rows by
				// AllocComprTypeArray. capacityArray copies the single stored capacity into both
				// entries.
				if (this.serializedVersion < 3)
				{
					this.capacityArray = new double[2] { capacity, capacity };
					this.comprCountArray = new int[3] { 3, 3, 1 };
					this.comprTypeArray = new string[3, 10];
					this.tempSuctionArray = new double[2] { 1, 1 };
					this.tempUsefSuperhArray = new double[2] { 1, 1 };
					this.tempIWTArray = new double[2] { 1, 1 };
					this.highPressure = 0.0;
					this.mediumPressure = 0.0;
					this.powerCtrlType = enPowCtrlType.None;
					this.extFrequInverterEnabled = true;
					this.extFrequInverterSelectedOpPoint = enAccOpPoints.Auto;
					this.flags_CO2HighPressure = false;
					this.flags_CO2Sideload = false;
					this.flags_CO2Iwt = false;
					this.co2SideloadCapacity = 10.0;
					this.co2SideloadTempUsefSuperh = 10.0;
					this.co2IwtTkStage = 10.0;
				}

				// Brings the parallel sideload and parallel IHX settings to off with a capacity of
				// 10.0 for data saved before they existed.
				if (this.serializedVersion < SERIALIZE_VERSION_CO2PARALLEL_ADDED)
				{
					this.flags_CO2ParallelSideload = false;
					this.co2ParallelSideloadCapacity = 10.0;

					this.flags_CO2IHXParallel = false;
					this.co2IHXParallelCapacity = 10.0;
				}

				// Resets all six CO2 heat-recovery arrays to their defaults, replacing whatever
				// the data held for them.
				if (this.serializedVersion < SERIALIZE_VERSION_CO2_HEAT_RECOVERY_ADDED)
				{
					this.InitCo2HeatRecoveryEnabled();
					this.InitCo2HcFluidInTemperature();
					this.InitCo2HcFluidOutTemperature();
					this.InitCo2HcCapacity();
					this.InitCo2HcFluidSpecificHeatCapacity();
					this.InitCo2HcMinPinchPoint();
				}

				// Assigned through the property, which raises no event here because the
				// NonSerialized event has no subscriber during deserialization.
				if (this.serializedVersion < SERIALIZE_VERSION_CO2_STAGE_MODE_CHANGED)
				{
					this.Co2EnabledStage = enCo2StageEnable.LT | enCo2StageEnable.MT;
				}

				if (this.serializedVersion < SERIALIZE_VERSION_EFI_PROT_CLASS)
				{
					this.ExtFIProtectionClass = enAccIP.IP55_66;
				}

				if (this.serializedVersion < SERIALIZE_VERSION_EXT_OIL_COOLING)
				{
					this.externalOilCoolingMethod = enExternalOilCooling.Auto;
					this.extOilCoolingMaxGasTemp = 80.0;
					this.extOilCoolingOilInjectionTemp = 60.0;
				}

				if (this.serializedVersion < SERIALIZE_VERSION_EXT_FREQ_INV_ENH)
				{
					this.extFrequInverterIncOldTypes = false;
				}

				// Applies every Tornevan default at once. The last four assignments write the
				// backing fields directly, so GetTornevanOpPoints does not run during loading and
				// selPerOpPoints keeps the content that was stored.
				if (this.serializedVersion < SERIALIZE_VERSION_TORNEVAN_2021)
				{
					this.TornevanApplication = enTornevanApplication.All;
					this.TornevanVsdMode = enTornevanVsdMode.Auto;
					this.TornevanCompressorCount = TornevanCompressorCountDefault;
					this.TornevanMotorSetting = new enTornevanMotorSetting[3] { TornevanMotorSettingDefault1, TornevanMotorSettingDefault2, TornevanMotorSettingDefault3 };
					this.TornevanCompressorFrequency = new double[3] { 50.0, 50.0, 50.0 };
					this.TornevanMotorSize = new double[3] { 0.0, 0.0, 0.0 };
					this.TornevanOilSeparator = TornevanOilSeparatorDefault;
					this.TornevanSubcoolingMethod = TornevanSubcoolingMethodDefault;
					this.TornevanOilCooler = TornevanOilCoolerDefault;
					this.TornevanOilCoolerCoolant = TornevanOilCoolerCoolantDefault;
					// The unit system stored in Flags_IPUnits decides whether the Fahrenheit-based
					// IP defaults or the Celsius-based SI defaults are used, so the oil-cooler
					// values match the units the project is shown in.
					if (this.Flags_IPUnits)
					{
						this.TornevanOilCoolerCoolantInletTemp = TornevanOilCoolerCoolantInletTempDefaultIp;
						this.TornevanOilCoolerCoolantOutletTemp = TornevanOilCoolerCoolantOutletTempDefaultIp;
						this.TornevanOilCoolerCoolantVolumeFlow = TornevanOilCoolerCoolantVolumeFlowDefaultIp;
					}
					else
					{
						this.TornevanOilCoolerCoolantInletTemp = TornevanOilCoolerCoolantInletTempDefaultSi;
						this.TornevanOilCoolerCoolantOutletTemp = TornevanOilCoolerCoolantOutletTempDefaultSi;
						this.TornevanOilCoolerCoolantVolumeFlow = TornevanOilCoolerCoolantVolumeFlowDefaultSi;
					}
					this.TornevanOilCoolerCoolantFlag = TornevanOilCoolerCoolantFlagDefault;
					this._tornevanT0 = new double[2] { -10.0, -30.0 };
					this._tornevanTC = new double[2] { 40.0, 50.0 };
					this.mTornevanOpPointCountT0 = TornevanOpPointCountT0Min;
					this.mTornevanOpPointCountTC = TornevanOpPointCountTCMin;
				}

				if (this.serializedVersion < SERIALIZE_VERSION_CO2_EJECTOR)
				{
					this.CO2EjectorEnabled = false;
				}

				// Marks the object as current, so a later save writes the new format and a second
				// migration does not happen.
				this.serializedVersion = CURRENT_SERIALIZE_VERSION;
			}


			// Legacy conversion for data that carries no SaveVersion stamp, as written before
			// UpdateSaveVersion existed.
			if (string.IsNullOrEmpty(this.SaveVersion))
			{
				// alte version, will copy series switch to array
				if ((int)this.Series > 2 && this.seriesArray == null)
				{
					// Only when no series array is present, an old series value above 2 is shifted
					// by 4 places in enSeries. Example: a stored 3 becomes 7.
					this.Series = (enSeries)((int)this.Series + 4);
				}

				if (this.seriesArray == null)
				{
					// Creates a three-entry array holding the enum's zero value; the SeriesArray
					// getter later pads it to four entries with HDV in the last slot.
					this.seriesArray = new enSeries[3];
				}

				if (this.techData_SelectedType2 == null)
				{
					this.techData_SelectedType2 = "";
				}
			}

			// Ensures both compressor lists have at least ten entries before ComprType is used on
			// the next line.
			this.InitCompressorData();

			// Moves a legacy compressor type into selPerCompr1[0]. On an unchanged value the
			// ComprType setter stays silent.
			if (!string.IsNullOrEmpty(this.comprType))
			{
				this.ComprType = this.comprType;
			}
		}

		/// <summary>
		/// Data for Compressors
		/// </summary>
		public enCO2Step DiffComprTypes_CO2Step { get; set; }

		/// <summary>
		/// Replaced by a new dictionary on every read of DiffComprTypes, so it holds only the
		/// result of the last read.
		/// </summary>
		private SortedDictionary<string, string> diffComprTypes = new SortedDictionary<string, string>();
		/// <summary>
		/// Collects the distinct compressor types currently chosen, keyed and sorted by type
		/// string. With Flags_PreselCapa set the result is empty. For the CO2 module it scans rows
		/// 0, 1 and 2 of comprTypeArray for the LT, MT and PA stages; otherwise it reads the
		/// per-circle compressor lists, or just ComprType when ModePAR is off.
		/// </summary>
		public SortedDictionary<string, string> DiffComprTypes
		{
			get
			{
				this.diffComprTypes = new SortedDictionary<string, string>();
				if (!this.Flags_PreselCapa)
				{
					if (this.modulID == enModulID.CO2)
					{
						// HP/LT stage
						if (this.Co2EnabledStage.HasFlag(enCo2StageEnable.LT))
						{
							// A stage is scanned when it is enabled and either no step filter is
							// set (undefined) or the filter names this stage, so
							// DiffComprTypes_CO2Step narrows the result to one stage.
							if (this.DiffComprTypes_CO2Step == enCO2Step.undefined || enCO2Step.LT == this.DiffComprTypes_CO2Step)
							{
								// Row 0 is fixed by j while k walks the first comprCountArray[0]
								// slots. Empty slots are skipped and a repeated type is added only
								// once. Example: a count of 3 with row 0 holding "A", "A" and null
								// yields the single entry "A" -> "A".
								for (int j = 0, k = 0; k < this.comprCountArray[j]; k++)
								{
									string ctyp = this.comprTypeArray[j, k];
									if (ctyp != null)
									{
										if (!this.diffComprTypes.ContainsKey(ctyp))
										{
											diffComprTypes.Add(ctyp, ctyp);
										}
									}
								}
							}
						}

						// MD stage
						if (this.Co2EnabledStage.HasFlag(enCo2StageEnable.MT))
						{
							if (this.DiffComprTypes_CO2Step == enCO2Step.undefined || enCO2Step.MT == this.DiffComprTypes_CO2Step)
							{
								for (int j = 1, k = 0; k < this.comprCountArray[j]; k++)
								{
									string ctyp = this.comprTypeArray[j, k];
									if (ctyp != null)
									{
										if (!this.diffComprTypes.ContainsKey(ctyp))
										{
											diffComprTypes.Add(ctyp, ctyp);
										}
									}
								}
							}
						}

						// PA stage
						if (this.Co2EnabledStage.HasFlag(enCo2StageEnable.PA))
						{
							if (this.DiffComprTypes_CO2Step == enCO2Step.undefined || enCO2Step.PA == this.DiffComprTypes_CO2Step)
							{
								for (int j = 2, k = 0; k < this.comprCountArray[j]; k++)
								{
									string ctyp = this.comprTypeArray[j, k];
									if (ctyp != null)
									{
										if (!this.diffComprTypes.ContainsKey(ctyp))
										{
											diffComprTypes.Add(ctyp, ctyp);
										}
									}
								}
							}
						}
					}
					else
					{
						// In parallel mode both circles contribute: the first NumbOfCompr1 entries
						// of circle 1, then the first NumbOfCompr2 of circle 2. Keys are types and
						// values their display text; when a type appears twice, the text of its
						// first occurrence wins.
						if (this.ModePAR)
						{
							for (int j = 0; j < this.NumbOfCompr1; j++)
							{
								selpercomprdata selCompr = this.selPerCompr1[j];
								if (selCompr.Ctype != null)
								{
									if (!this.diffComprTypes.ContainsKey(selCompr.Ctype))
										this.diffComprTypes.Add(selCompr.Ctype, selCompr.Ctext);
								}
							}
							for (int j = 0; j < this.NumbOfCompr2; j++)
							{
								selpercomprdata selCompr = this.selPerCompr2[j];
								if (selCompr.Ctype != null)
								{
									if (!this.diffComprTypes.ContainsKey(selCompr.Ctype))
										this.diffComprTypes.Add(selCompr.Ctype, selCompr.Ctext);
								}
							}
						}
						else
						{
							// Without parallel mode only the first circle-1 compressor counts, so
							// the result holds at most one entry.
							if (this.ComprType != null)
								this.diffComprTypes.Add(this.ComprType, this.ComprTypeTxt);
						}
					}
				}
				return this.diffComprTypes;
			}
		}

		/// <summary>
		/// Not saved; SetValuesOnDeserialized recreates it empty after loading, so its contents
		/// always come from the current session.
		/// </summary>
		[NonSerialized]
		private List<string> comprList = new List<string>();
		public List<string> ComprList
		{
			get
			{
				return this.comprList;
			}
			set
			{
				this.comprList = value;
			}
		}

		[field: NonSerialized] public event EventHandler NumbOfCompr1Changed;
		/// <summary>
		/// Read-only here; the count changes only through SetNumbOfCompr, which also redistributes
		/// the percentage shares.
		/// </summary>
		public int NumbOfCompr1 { get { return this.numbOfCompr1; } }
		private int numbOfCompr1;

		[field: NonSerialized] public event EventHandler NumbOfCompr2Changed;
		public int NumbOfCompr2 { get { return this.numbOfCompr2; } }
		private int numbOfCompr2;

		/// <summary>
		/// Any circle number other than 2, including 0 or 3, is treated as circle 1.
		/// </summary>
		public int GetNumbOfCompr(int circle)
		{
			if (circle == 2)
				return this.NumbOfCompr2;
			else
				return this.NumbOfCompr1;
		}

		/// <summary>
		/// Stores a new compressor count for circle 1 or 2 and, when the count really changed,
		/// splits 100 percent evenly over the first count entries of that circle and sets the rest
		/// to 0. An unchanged count or a circle other than 1 or 2 leaves oldCount at 0, so nothing
		/// is redistributed. The count event fires before the shares are rewritten.
		/// </summary>
		public void SetNumbOfCompr(int circle, int count)
		{
			int oldCount = 0;
			if (circle == 1 && this.NumbOfCompr1 != count)
			{
				this.numbOfCompr1 = count;
				this.FireChangeEvent(this.NumbOfCompr1Changed);
				oldCount = this.selPerCompr1.Count;
			}
			if (circle == 2 && this.NumbOfCompr2 != count)
			{
				this.numbOfCompr2 = count;
				this.FireChangeEvent(this.NumbOfCompr2Changed);
				oldCount = this.selPerCompr2.Count;
			}
			// Walks the whole list, not just the old count, so entries beyond the new count are
			// reset to 0 as well.
			if (oldCount > 0)
			{
				// Example: a count of 3 gives Math.Round(33.333..., 1) = 33.3 for entries 0 to 2
				// and 0.0 for entries 3 to 9, a total of 99.9. A count of 0 leaves no index below
				// the count, so every entry gets 0.0.
				double part = Math.Round(100.0 / count, 1);
				for (int i = 0; i < oldCount; i++)
				{
					// Each entry is read as a copy, changed and written back through
					// SetSelPerCompr, so SelPerCompr1Changed or SelPerCompr2Changed fires once for
					// each entry whose share actually changes.
					selpercomprdata selcompr = this.GetSelPerCompr(i, circle);
					if (i < count)
					{
						selcompr.Part = part;
					}
					else
					{
						selcompr.Part = 0.0;
					}
					this.SetSelPerCompr(selcompr, i, circle);
				}
			}
		}

		/// <summary>
		/// One compressor slot of a circle: type, display text, previous type, an item index, a
		/// percentage share and a flag. The class is serializable because both per-circle lists are
		/// saved with the calculation input.
		/// </summary>
		[Serializable]
		public class selpercomprdata
		{
			private string ctext;
			private string ctype;
			private string lastctype;
			private int newItemIndex;
			private double part;
			private bool inclCR;

			public string Ctext
			{
				get
				{
					return this.ctext;
				}
				set
				{
					this.ctext = value;
				}
			}
			public string Ctype
			{
				get
				{
					return this.ctype;
				}
				set
				{
					this.ctype = value;
				}
			}
			public string LastCtype
			{
				get
				{
					return this.lastctype;
				}
				set
				{
					this.lastctype = value;
				}
			}
			public int NewItemIndex
			{
				get
				{
					return this.newItemIndex;
				}
				set
				{
					this.newItemIndex = value;
				}
			}
			public double Part
			{
				get
				{
					return this.part;
				}
				set
				{
					this.part = value;
				}
			}
			public bool InclCR
			{
				get
				{
					return this.inclCR;
				}
				set
				{
					this.inclCR = value;
				}
			}

			/// <summary>
			/// A memberwise copy; all fields are strings, numbers or a bool, so the copy shares
			/// nothing that can be changed in place.
			/// </summary>
			public selpercomprdata Clone()
			{
				return (selpercomprdata)this.MemberwiseClone();
			}

			/// <summary>
			/// Compares every field except LastCtype. SetSelPerCompr relies on it, so a change made
			/// only to LastCtype is not seen as a change.
			/// </summary>
			public bool IsNotEqual(selpercomprdata rhs)
			{
				return this.Ctext != rhs.Ctext || this.Ctype != rhs.Ctype || this.InclCR != rhs.InclCR || this.NewItemIndex != rhs.NewItemIndex || this.Part != rhs.Part;
			}
		}
		/// <summary>
		/// Per-circle compressor slots, circle 1 and circle 2. InitCompressorData keeps each at ten
		/// entries or more, and NumbOfCompr1 and NumbOfCompr2 say how many of them are in use.
		/// </summary>
		private List<selpercomprdata> selPerCompr1 = new List<selpercomprdata>();
		private List<selpercomprdata> selPerCompr2 = new List<selpercomprdata>();

		/// <summary>
		/// Creates a missing list and appends empty entries until there are ten; longer lists are
		/// kept as they are. Called by the constructor and again after deserialization.
		/// </summary>
		private void InitCompressorData()
		{
			if (this.selPerCompr1 == null)
				this.selPerCompr1 = new List<selpercomprdata>();
			for (; this.selPerCompr1.Count < 10; )
				this.selPerCompr1.Add(new selpercomprdata());
			if (this.selPerCompr2 == null)
				this.selPerCompr2 = new List<selpercomprdata>();
			for (; this.selPerCompr2.Count < 10; )
				this.selPerCompr2.Add(new selpercomprdata());
		}

		[field: NonSerialized] public event EventHandler SelPerCompr1Changed;
		[field: NonSerialized] public event EventHandler SelPerCompr2Changed;

		/// <summary>
		/// Returns a copy, so changing the result alters nothing until it is passed to
		/// SetSelPerCompr. Circle 2 selects the second list and any other number the first; the
		/// index must be below the list count, at least 10.
		/// </summary>
		public selpercomprdata GetSelPerCompr(int index = 0, int circle = 1)
		{
			if (circle == 2)
				return this.selPerCompr2[index].Clone();
			else
				return this.selPerCompr1[index].Clone();
		}

		/// <summary>
		/// Stores the given instance itself rather than a copy and raises the circle's change
		/// event, but only when IsNotEqual reports a difference. Later changes to the passed object
		/// therefore show through without an event.
		/// </summary>
		public void SetSelPerCompr(selpercomprdata data, int index = 0, int circle = 1)
		{
			if (circle == 2)
			{
				if (this.selPerCompr2[index].IsNotEqual(data))
				{
					this.selPerCompr2[index] = data;
					this.FireChangeEvent(this.SelPerCompr2Changed);
				}
			}
			else
			{
				if (this.selPerCompr1[index].IsNotEqual(data))
				{
					this.selPerCompr1[index] = data;
					this.FireChangeEvent(this.SelPerCompr1Changed);
				}
			}
		}

		/// <summary>
		/// Reports the list length, at least 10 after initialization, not the number of compressors
		/// in use; for that use GetNumbOfCompr.
		/// </summary>
		public int GetSelPerComprArrayCount(int circle = 1)
		{
			if (circle == 2)
			{
				return this.selPerCompr2.Count;
			}
			else
			{
				return this.selPerCompr1.Count;
			}
		}

		[field: NonSerialized] public event EventHandler techData_SelectedTypeChanged;
		public string TechData_SelectedType
		{
			get
			{
				return this.techData_SelectedType;
			}
			set
			{
				if (this.techData_SelectedType != value)
				{
					this.techData_SelectedType = value;
					this.FireChangeEvent(this.techData_SelectedTypeChanged);
				}
			}
		}
		private string techData_SelectedType = "";
		[field: NonSerialized] public event EventHandler techData_SelectedType2Changed;
		public string TechData_SelectedType2
		{
			get
			{
				return this.techData_SelectedType2;
			}
			set
			{
				if (this.techData_SelectedType2 != value)
				{
					this.techData_SelectedType2 = value;
					this.FireChangeEvent(this.techData_SelectedType2Changed);
				}
			}
		}
		private string techData_SelectedType2 = "";
		[field: NonSerialized] public event EventHandler techData_SelectedType3Changed;
		public string TechData_SelectedType3
		{
			get
			{
				return this.techData_SelectedType3;
			}
			set
			{
				if (this.techData_SelectedType3 != value)
				{
					this.techData_SelectedType3 = value;
					this.FireChangeEvent(this.techData_SelectedType3Changed);
				}
			}
		}
		private string techData_SelectedType3 = "";
		/// <summary>
		/// The backing field is not serialized and therefore null after loading; the getter turns
		/// null into an empty string. This property has no change event.
		/// </summary>
		public string TechData_SelectedType4
		{
			get
			{
				if (techData_SelectedType4 == null)
					techData_SelectedType4 = "";
				return this.techData_SelectedType4;
			}
			set
			{
				if (this.techData_SelectedType4 != value)
				{
					this.techData_SelectedType4 = value;
				}
			}
		}
		[NonSerialized]
		private string techData_SelectedType4 = "";
		[field: NonSerialized] public event EventHandler techData_SelectedDrawChanged;
		public string TechData_SelectedDraw
		{
			get
			{
				return this.techData_SelectedDraw;
			}
			set
			{
				if (this.techData_SelectedDraw != value)
				{
					this.techData_SelectedDraw = value;
					this.FireChangeEvent(this.techData_SelectedDrawChanged);
				}
			}
		}
		private string techData_SelectedDraw = "";

		[field: NonSerialized] public event EventHandler limits_SelectedDiagrChanged;
		public string Limits_SelectedDiagr
		{
			get
			{
				return this.limits_SelectedDiagr;
			}
			set
			{
				if (this.limits_SelectedDiagr != value)
				{
					this.limits_SelectedDiagr = value;
					this.FireChangeEvent(this.limits_SelectedDiagrChanged);
				}
			}
		}
		private string limits_SelectedDiagr = "";

		[field: NonSerialized] public event EventHandler schema_SelectedOpPointChanged;
		public int Schema_SelectedOpPoint
		{
			get
			{
				return this.schema_SelectedOpPoint;
			}
			set
			{
				if (this.schema_SelectedOpPoint != value)
				{
					this.schema_SelectedOpPoint = value;
					this.FireChangeEvent(this.schema_SelectedOpPointChanged);
				}
			}
		}
		/// <summary>
		/// Operating point and circle shown in the schema both start at 1.
		/// </summary>
		private int schema_SelectedOpPoint = 1;
		[field: NonSerialized] public event EventHandler schema_SelectedCircleChanged;
		public int Schema_SelectedCircle
		{
			get
			{
				return this.schema_SelectedCircle;
			}
			set
			{
				if (this.schema_SelectedCircle != value)
				{
					this.schema_SelectedCircle = value;
					this.FireChangeEvent(this.schema_SelectedCircleChanged);
				}
			}
		}
		private int schema_SelectedCircle = 1;

		[field: NonSerialized] public event EventHandler InclOldTypesChanged;
		public bool InclOldTypes
		{
			get
			{
				return this.inclOldTypes;
			}
			set
			{
				if (this.inclOldTypes != value)
				{
					this.inclOldTypes = value;
					this.FireChangeEvent(this.InclOldTypesChanged);
				}
			}
		}
		private bool inclOldTypes;

		[field: NonSerialized] public event EventHandler RefrigerantChanged;
		private enRef refrigerant;
		/// <summary>
		/// Before storing a new refrigerant the setter copies the old one into lastRefrigerant
		/// directly, so LastRefrigerant always holds the previous choice and LastRefrigerantChanged
		/// is not raised by this path; only RefrigerantChanged fires.
		/// </summary>
		public enRef Refrigerant
		{
			get { return this.refrigerant; }
			set
			{
				if (this.refrigerant != value)
				{
					this.lastRefrigerant = this.refrigerant;
					this.refrigerant = value;
					this.FireChangeEvent(this.RefrigerantChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler LastRefrigerantChanged;
		private enRef lastRefrigerant;
		public enRef LastRefrigerant
		{
			get { return this.lastRefrigerant; }
			set
			{
				if (this.lastRefrigerant != value)
				{
					this.lastRefrigerant = value;
					this.FireChangeEvent(this.LastRefrigerantChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CoolingMediumChanged;
		private enCoolMedium coolingMedium;
		public enCoolMedium CoolingMedium
		{
			get { return this.coolingMedium; }
			set
			{
				if (this.coolingMedium != value)
				{
					this.coolingMedium = value;
					this.FireChangeEvent(this.CoolingMediumChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler WaterConcChanged;
		private double waterConc;
		public double WaterConc
		{
			get { return this.waterConc; }
			set
			{
				if (this.waterConc != value)
				{
					this.waterConc = value;
					this.FireChangeEvent(this.WaterConcChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapacityChanged;
		/// <summary>
		/// Also read by SetValuesOnDeserialized, which for data older than format 3 seeds both
		/// entries of capacityArray with this single value.
		/// </summary>
		private double capacity;
		public double Capacity
		{
			get { return this.capacity; }
			set
			{
				if (this.capacity != value)
				{
					this.capacity = value;
					this.FireChangeEvent(this.CapacityChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler Co2SideloadCapacityChanged;
		private double co2SideloadCapacity = 10;
		public double Co2SideloadCapacity
		{
			get { return this.co2SideloadCapacity; }
			set
			{
				if (this.co2SideloadCapacity != value)
				{
					this.co2SideloadCapacity = value;
					this.FireChangeEvent(this.Co2SideloadCapacityChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler Co2IwtTkStageChanged;
		private double co2IwtTkStage = 10;
		public double Co2IwtTkStage
		{
			get { return this.co2IwtTkStage; }
			set
			{
				if (this.co2IwtTkStage != value)
				{
					this.co2IwtTkStage = value;
					this.FireChangeEvent(this.Co2IwtTkStageChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler CapacityArrayChanged;
		/// <summary>
		/// Two capacity entries, starting at 100 each. This getter and setter follow the pattern
		/// the other array properties share: the getter recreates a null array and returns a clone,
		/// so callers cannot change the stored array in place.
		/// </summary>
		private double[] capacityArray = new double[2] { 100, 100 };
		public double[] CapacityArray
		{
			get
			{
				if (this.capacityArray == null)
				{
					this.capacityArray = new double[2] { 100, 100 };
				}
				return (double[])this.capacityArray.Clone();
			}
			// Treats a different length as a change, otherwise stops at the first differing entry.
			// The value is cloned before it is stored, so the caller may go on using its own
			// array.
			set
			{
				bool changed = value.Length != this.capacityArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.capacityArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.capacityArray = (double[])value.Clone();
					this.FireChangeEvent(this.CapacityArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ComprCountArrayChanged;
		/// <summary>
		/// Compressor counts per stage: DiffComprTypes reads index 0 for LT, 1 for MT and 2 for PA
		/// to bound its scan of comprTypeArray. New instances start with {3, 3, 1, 1}.
		/// </summary>
		private int[] comprCountArray = new int[4] { 3, 3, 1, 1 };
		public int[] ComprCountArray
		{
			// Repairs before copying: null becomes the four-entry default, and a shorter array
			// keeps its entries and takes the remaining defaults. Example: {3, 3, 1} from migrated
			// data becomes {3, 3, 1, 1}.
			get
			{
				if (this.comprCountArray == null)
				{
					this.comprCountArray = new int[4] { 3, 3, 1, 1 };
				}
				if (this.comprCountArray.Length < 4)
				{
					int[] newArray = new int[4] { 3, 3, 1, 1 };
					for (int i = 0; i < this.comprCountArray.Length; i++)
					{
						newArray[i] = this.comprCountArray[i];
					}
					this.comprCountArray = newArray;
				}
				return (int[])this.comprCountArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.comprCountArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.comprCountArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.comprCountArray = (int[])value.Clone();
					this.FireChangeEvent(this.ComprCountArrayChanged);
				}
			}
		}

		/// <summary>
		/// Guarantees at least 4 rows and 10 columns. A smaller array is copied into a new 4 x 10
		/// array, keeping the overlapping entries and leaving the new ones null; a larger array is
		/// kept unchanged. The getter, the setter and the CO2 ejector methods call this first, so
		/// row 3 is always there for them.
		/// </summary>
		private void AllocComprTypeArray()
		{
			if (this.comprTypeArray == null)
			{
				this.comprTypeArray = new string[4, 10];
			}
			int dim1 = this.comprTypeArray.GetLength(0);
			int dim2 = this.comprTypeArray.GetLength(1);
			// Achtung: dim1 < 4 falls ein Dump von der alten TordalioCalc geladen wird. Dort war dim1 nur 3.
			if (dim1 < 4 || dim2 < 10)
			{
				string[,] newArray = new string[4, 10];
				for (int i = 0; i < 4 && i < dim1; i++)
				{
					for (int j = 0; j < 10 && j < dim2; j++)
					{
						newArray[i, j] = this.comprTypeArray[i, j];
					}
				}
				this.comprTypeArray = newArray;
			}
		}

		[field: NonSerialized] public event EventHandler ComprTypeArrayChanged;
		/// <summary>
		/// Compressor types by stage row and slot column; rows 0 to 2 serve the LT, MT and PA
		/// stages in DiffComprTypes and row 3 holds the CO2 ejector types.
		/// </summary>
		private string[,] comprTypeArray = new string[4, 10];
		public string[,] ComprTypeArray
		{
			get
			{
				this.AllocComprTypeArray();
				return (string[,])this.comprTypeArray.Clone();
			}
			// Copies element by element only where value and the stored array overlap, writing
			// into the stored array in place. A value with fewer rows or columns updates just that
			// part, and ComprTypeArrayChanged fires once if any element differed.
			set
			{
				bool changed = false;
				this.AllocComprTypeArray();
				for (int i = 0; i < value.GetLength(0) && i < this.comprTypeArray.GetLength(0); i++)
				{
					for (int j = 0; j < value.GetLength(1) && j < this.comprTypeArray.GetLength(1); j++)
					{
						if (this.comprTypeArray[i, j] != value[i, j])
						{
							changed = true;
							this.comprTypeArray[i, j] = value[i, j];
						}
					}
				}
				if (changed)
				{
					this.FireChangeEvent(this.ComprTypeArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ComprRatioArrayChanged;
		/// <summary>
		/// A 3 x 10 table of floats. The getter recreates a null table and returns a clone; the
		/// setter compares the first three rows and ten columns and, on a difference, stores a
		/// clone of the whole value.
		/// </summary>
		private float[,] comprRatioArray = new float[3, 10];
		public float[,] ComprRatioArray
		{
			get
			{
				if (this.comprRatioArray == null)
				{
					this.comprRatioArray = new float[3, 10];
				}
				return (float[,])this.comprRatioArray.Clone();
			}
			set
			{
				bool changed = false;
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 10; j++)
					{
						if (this.comprRatioArray[i, j] != value[i, j])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.comprRatioArray = (float[,])value.Clone();
					this.FireChangeEvent(this.ComprRatioArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler NumbOfOpPointsChanged;
		/// <summary>
		/// Starts at 1 and is also written by GetTornevanOpPoints with the number of operating
		/// points it produced.
		/// </summary>
		private int numbOfOpPoints = 1;
		public int NumbOfOpPoints
		{
			get { return this.numbOfOpPoints; }
			set
			{
				if (this.numbOfOpPoints != value)
				{
					this.numbOfOpPoints = value;
					this.FireChangeEvent(this.NumbOfOpPointsChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler SelPerOpPointsChanged;
		/// <summary>
		/// One operating point: load, evaporating temperature Temp0, condensing temperature TempCA
		/// and weight. Equality compares all four doubles exactly.
		/// </summary>
		[Serializable]
		public struct selperoppointdata
		{
			public double Load;
			public double Temp0;
			public double TempCA;
			public double Wght;

			public bool IsEqual(selperoppointdata rhs)
			{
				return this.Load == rhs.Load && this.Temp0 == rhs.Temp0 && this.TempCA == rhs.TempCA && this.Wght == rhs.Wght;
			}

			public bool IsNotEqual(selperoppointdata rhs)
			{
				return !this.IsEqual(rhs);
			}
		}
		/// <summary>
		/// Filled by GetTornevanOpPoints for the Tornevan module and otherwise by callers through
		/// the property or SetSelPerOpPoints.
		/// </summary>
		private List<selperoppointdata> selPerOpPoints = new List<selperoppointdata>();
		public List<selperoppointdata> SelPerOpPoints
		{
			get
			{
				if (this.selPerOpPoints == null)
				{
					this.selPerOpPoints = new List<selperoppointdata>();
				}
				return this.selPerOpPoints;
			}
			// Compares list references, not contents, so assigning the same list after changing
			// its items raises no event.
			set
			{
				if (this.selPerOpPoints != value)
				{
					this.selPerOpPoints = value;
					this.FireChangeEvent(this.SelPerOpPointsChanged);
				}
			}
		}
		/// <summary>
		/// No range check: the index must be below the current count of the list.
		/// </summary>
		public selperoppointdata GetSelPerOpPoints(int index)
		{
			return this.selPerOpPoints[index];
		}
		/// <summary>
		/// Replaces one point and raises SelPerOpPointsChanged only when one of the four fields
		/// differs; the index must already exist.
		/// </summary>
		public void SetSelPerOpPoints(int index, selperoppointdata oppnt)
		{
			if (!this.selPerOpPoints[index].IsEqual(oppnt))
			{
				this.selPerOpPoints[index] = oppnt;
				this.FireChangeEvent(this.SelPerOpPointsChanged);
			}
		}

		[field: NonSerialized] public event EventHandler PassCountChanged;
		private int passCount = 2;
		public int PassCount
		{
			get { return this.passCount; }
			set
			{
				if (this.passCount != value)
				{
					this.passCount = value;
					this.FireChangeEvent(this.PassCountChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler Temp0Changed;
		private double temp0;
		public double Temp0
		{
			get { return this.temp0; }
			set
			{
				if (this.temp0 != value)
				{
					this.temp0 = value;
					this.FireChangeEvent(this.Temp0Changed);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Temp0ArrayChanged;
		/// <summary>
		/// Two evaporating-temperature entries, starting at 1 each; data older than format 3 is
		/// given no other value for them.
		/// </summary>
		private double[] temp0Array = new double[2] { 1, 1 };
		public double[] Temp0Array
		{
			get
			{
				if (this.temp0Array == null)
				{
					this.temp0Array = new double[2] { 1, 1 };
				}
				return (double[])this.temp0Array.Clone();
			}
			set
			{
				bool changed = value.Length != this.temp0Array.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.temp0Array[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.temp0Array = (double[])value.Clone();
					this.FireChangeEvent(this.Temp0ArrayChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler TempCondChanged;
		private double tempCond;
		public double TempCond
		{
			get { return this.tempCond; }
			set
			{
				if (this.tempCond != value)
				{
					this.tempCond = value;
					this.FireChangeEvent(this.TempCondChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempCondArrayChanged;
		private double[] tempCondArray = new double[2] { 1, 1 };
		public double[] TempCondArray
		{
			get
			{
				if (this.tempCondArray == null)
				{
					this.tempCondArray = new double[2] { 1, 1 };
				}
				return (double[])this.tempCondArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempCondArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempCondArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempCondArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempCondArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempDeheatArrayChanged;
		/// <summary>
		/// Two entries, both 0.0 by default; the getter recreates the array with zeros when it is
		/// null.
		/// </summary>
		private double[] tempDeheatArray = new double[2];
		public double[] TempDeheatArray
		{
			get
			{
				if (this.tempDeheatArray == null)
				{
					this.tempDeheatArray = new double[2];
				}
				return (double[])this.tempDeheatArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempDeheatArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempDeheatArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempDeheatArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempDeheatArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempSubCoolIntChanged;
		private double[] tempSubCoolIntArray = new double[2];
		public double[] TempSubCoolIntArray
		{
			get
			{
				if (this.tempSubCoolIntArray == null)
				{
					this.tempSubCoolIntArray = new double[2];
				}
				return (double[])this.tempSubCoolIntArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempSubCoolIntArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempSubCoolIntArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempSubCoolIntArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempSubCoolIntChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempSubCoolExtChanged;
		private double[] tempSubCoolExtArray = new double[2];
		public double[] TempSubCoolExtArray
		{
			get
			{
				if (this.tempSubCoolExtArray == null)
				{
					this.tempSubCoolExtArray = new double[2];
				}
				return (double[])this.tempSubCoolExtArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempSubCoolExtArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempSubCoolExtArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempSubCoolExtArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempSubCoolExtChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempAmbientChanged;
		private double tempAmbient;
		public double TempAmbient
		{
			get { return this.tempAmbient; }
			set
			{
				if (this.tempAmbient != value)
				{
					this.tempAmbient = value;
					this.FireChangeEvent(this.TempAmbientChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler WaterOutTempVolChanged;
		private double waterOutTempVol;
		public double WaterOutTempVol
		{
			get { return this.waterOutTempVol; }
			set
			{
				if (this.waterOutTempVol != value)
				{
					this.waterOutTempVol = value;
					this.FireChangeEvent(this.WaterOutTempVolChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler WaterOutTempVol2Changed;
		private double waterOutTempVol2;
		public double WaterOutTempVol2
		{
			get { return this.waterOutTempVol2; }
			set
			{
				if (this.waterOutTempVol2 != value)
				{
					this.waterOutTempVol2 = value;
					this.FireChangeEvent(this.WaterOutTempVol2Changed);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CondPressChanged;
		private double condPress;
		public double CondPress
		{
			get { return this.condPress; }
			set
			{
				if (this.condPress != value)
				{
					this.condPress = value;
					this.FireChangeEvent(this.CondPressChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CondPressManuChanged;
		private bool condPressManu;
		public bool CondPressManu
		{
			get { return this.condPressManu; }
			set
			{
				if (this.condPressManu != value)
				{
					this.condPressManu = value;
					this.FireChangeEvent(this.CondPressManuChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler TempSuctionChanged;
		private double tempSuction;
		public double TempSuction
		{
			get { return this.tempSuction; }
			set
			{
				if (this.tempSuction != value)
				{
					this.tempSuction = value;
					this.FireChangeEvent(this.TempSuctionChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempSuctionArrayChanged;
		private double[] tempSuctionArray = new double[2] { 1, 1 };
		public double[] TempSuctionArray
		{
			get
			{
				if (this.tempSuctionArray == null)
				{
					this.tempSuctionArray = new double[2] { 1, 1 };
				}
				return (double[])this.tempSuctionArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempSuctionArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempSuctionArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempSuctionArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempSuctionArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler SucTempModeChanged;
		/// <summary>
		/// Starts at SuctionSuperheat, so a new instance's Flags includes CalcWithSuperheat.
		/// </summary>
		private enSucTempMode sucTempMode = enSucTempMode.SuctionSuperheat;
		public enSucTempMode SucTempMode
		{
			get { return this.sucTempMode; }
			set
			{
				if (this.sucTempMode != value)
				{
					this.sucTempMode = value;
					this.FireChangeEvent(this.SucTempModeChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler TempLiquidChanged;
		private double tempLiquid;
		public double TempLiquid
		{
			get { return this.tempLiquid; }
			set
			{
				if (this.tempLiquid != value)
				{
					this.tempLiquid = value;
					this.FireChangeEvent(this.TempLiquidChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler LiqTempModeChanged;
		/// <summary>
		/// Starts at LiquidSubcooling, so a new instance's Flags includes CalcWithSubcooling.
		/// </summary>
		private enLiqTempMode liqTempMode = enLiqTempMode.LiquidSubcooling;
		public enLiqTempMode LiqTempMode
		{
			get { return this.liqTempMode; }
			set
			{
				if (this.liqTempMode != value)
				{
					this.liqTempMode = value;
					this.FireChangeEvent(this.LiqTempModeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempLiquidSubcChanged;
		private double tempLiquidSubc;
		public double TempLiquidSubc
		{
			get { return this.tempLiquidSubc; }
			set
			{
				if (this.tempLiquidSubc != value)
				{
					this.tempLiquidSubc = value;
					this.FireChangeEvent(this.TempLiquidSubcChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler LiqTempSubcModeChanged;
		private enLiqTempSubcMode liqTempSubcMode = enLiqTempSubcMode.LiquidSubcSC;
		public enLiqTempSubcMode LiqTempSubcMode
		{
			get { return this.liqTempSubcMode; }
			set
			{
				if (this.liqTempSubcMode != value)
				{
					this.liqTempSubcMode = value;
					this.FireChangeEvent(this.LiqTempSubcModeChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler WaterInTempChanged;
		private double waterInTemp;
		public double WaterInTemp
		{
			get { return this.waterInTemp; }
			set
			{
				if (this.waterInTemp != value)
				{
					this.waterInTemp = value;
					this.FireChangeEvent(this.WaterInTempChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler WaterOutTempVolModeChanged;
		private enWaterOutTempVolMode waterOutTempVolMode;
		public enWaterOutTempVolMode WaterOutTempVolMode
		{
			get { return this.waterOutTempVolMode; }
			set
			{
				if (this.waterOutTempVolMode != value)
				{
					this.waterOutTempVolMode = value;
					this.FireChangeEvent(this.WaterOutTempVolModeChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler FoulingChanged;
		private double fouling;
		public double Fouling
		{
			get { return this.fouling; }
			set
			{
				if (this.fouling != value)
				{
					this.fouling = value;
					this.FireChangeEvent(this.FoulingChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler CondTempCapModeChanged;
		private enCondTempCapMode condTempCapMode;
		public enCondTempCapMode CondTempCapMode
		{
			get { return this.condTempCapMode; }
			set
			{
				if (this.condTempCapMode != value)
				{
					this.condTempCapMode = value;
					this.FireChangeEvent(this.CondTempCapModeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempDiffCondChanged;
		private double tempDiffCond;
		public double TempDiffCond
		{
			get { return this.tempDiffCond; }
			set
			{
				if (this.tempDiffCond != value)
				{
					this.tempDiffCond = value;
					this.FireChangeEvent(this.TempDiffCondChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempDiffCondModeChanged;
		private enTempDiffCondMode tempDiffCondMode = enTempDiffCondMode.variabel;
		public enTempDiffCondMode TempDiffCondMode
		{
			get { return this.tempDiffCondMode; }
			set
			{
				if (this.tempDiffCondMode != value)
				{
					this.tempDiffCondMode = value;
					this.FireChangeEvent(this.TempDiffCondModeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempDiffSubcChanged;
		private double tempDiffSubc;
		public double TempDiffSubc
		{
			get { return this.tempDiffSubc; }
			set
			{
				if (this.tempDiffSubc != value)
				{
					this.tempDiffSubc = value;
					this.FireChangeEvent(this.TempDiffSubcChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempGasCoolerChanged;
		private double tempGasCooler;
		public double TempGasCooler
		{
			get { return this.tempGasCooler; }
			set
			{
				if (this.tempGasCooler != value)
				{
					this.tempGasCooler = value;
					this.FireChangeEvent(this.TempGasCoolerChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempUsefSuperhChanged;
		private double tempUsefSuperh;
		public double TempUsefSuperh
		{
			get { return this.tempUsefSuperh; }
			set
			{
				if (this.tempUsefSuperh != value)
				{
					this.tempUsefSuperh = value;
					this.FireChangeEvent(this.TempUsefSuperhChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Co2SideloadTempUsefSuperhChanged;
		private double co2SideloadTempUsefSuperh = 10;
		public double Co2SideloadTempUsefSuperh
		{
			get { return this.co2SideloadTempUsefSuperh; }
			set
			{
				if (this.co2SideloadTempUsefSuperh != value)
				{
					this.co2SideloadTempUsefSuperh = value;
					this.FireChangeEvent(this.Co2SideloadTempUsefSuperhChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler TempUsefSuperhArrayChanged;
		/// <summary>
		/// Unlike the other arrays this one is kept at exactly three entries. A null array becomes
		/// {1, 1, 1}; any other length is rebuilt with the first three stored entries and 1 for the
		/// missing ones. Example: the two-entry {1, 1} written by migration for data older than
		/// format 3 becomes {1, 1, 1}, and a four-entry array loses its last entry.
		/// </summary>
		private double[] tempUsefSuperhArray = new double[3] { 1, 1, 1 };
		public double[] TempUsefSuperhArray
		{
			get
			{
				if (this.tempUsefSuperhArray == null)
				{
					this.tempUsefSuperhArray = new double[3] { 1, 1, 1 };
				}
				else if (this.tempUsefSuperhArray.Length != 3)
				{
					double[] newArray = new double[3] { 1, 1, 1 };
					if (this.tempUsefSuperhArray.Length > 0)
						newArray[0] = this.tempUsefSuperhArray[0];
					if (this.tempUsefSuperhArray.Length > 1)
						newArray[1] = this.tempUsefSuperhArray[1];
					if (this.tempUsefSuperhArray.Length > 2)
						newArray[2] = this.tempUsefSuperhArray[2];
					this.tempUsefSuperhArray = newArray;
				}
				return (double[])this.tempUsefSuperhArray.Clone();
			}
			// Compares and stores without the normalization of the getter, so a value of another
			// length is stored as it is and reshaped only on the next read.
			set
			{
				bool changed = value.Length != this.tempUsefSuperhArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempUsefSuperhArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempUsefSuperhArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempUsefSuperhArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler TempIWTArrayChanged;
		private double[] tempIWTArray = new double[2] { 1, 1 };
		public double[] TempIWTArray
		{
			get
			{
				if (this.tempIWTArray == null)
				{
					this.tempIWTArray = new double[2] { 1, 1 };
				}
				return (double[])this.tempIWTArray.Clone();
			}
			set
			{
				bool changed = value.Length != this.tempIWTArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.tempIWTArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.tempIWTArray = (double[])value.Clone();
					this.FireChangeEvent(this.TempIWTArrayChanged);
				}
			}
		}

		/// <summary>
		/// Set to 0.0 by the migration for data older than format 3; the setter raises
		/// HighPressureChanged on a real change.
		/// </summary>
		[field: NonSerialized] public event EventHandler HighPressureChanged;
		private double highPressure;
		public double HighPressure
		{
			get { return this.highPressure; }
			set
			{
				if (this.highPressure != value)
				{
					this.highPressure = value;
					this.FireChangeEvent(this.HighPressureChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MediumPressureChanged;
		private double mediumPressure;
		public double MediumPressure
		{
			get { return this.mediumPressure; }
			set
			{
				if (this.mediumPressure != value)
				{
					this.mediumPressure = value;
					this.FireChangeEvent(this.MediumPressureChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler MotorIDChanged;
		private int motorID;
		public int MotorID
		{
			get { return this.motorID; }
			set
			{
				if (this.motorID != value)
				{
					this.motorID = value;
					this.FireChangeEvent(this.MotorIDChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler PowerFrequenceChanged;
		private enPowerFrequence powerFrequence = enPowerFrequence.Hertz50;
		public enPowerFrequence PowerFrequence
		{
			get { return this.powerFrequence; }
			set
			{
				if (this.powerFrequence != value)
				{
					this.powerFrequence = value;
					this.FireChangeEvent(this.PowerFrequenceChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MotorDesignChanged;
		private enMotorWindingType motorDesign;
		public enMotorWindingType MotorDesign
		{
			get { return this.motorDesign; }
			set
			{
				if (this.motorDesign != value)
				{
					this.motorDesign = value;
					this.FireChangeEvent(this.MotorDesignChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MotorVoltageChanged;
		private int motorVoltage;
		public int MotorVoltage
		{
			get { return this.motorVoltage; }
			set
			{
				if (this.motorVoltage != value)
				{
					this.motorVoltage = value;
					this.FireChangeEvent(this.MotorVoltageChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FCTypeChanged;
		private enFCType fCType;
		/// <summary>
		/// FCType and PowerCtrlType keep each other consistent. Internal and External force the
		/// matching FI control type; any other converter type clears an FI control type to None but
		/// leaves CR control types alone. The two setters call each other, and the recursion stops
		/// because each only acts on a different value. FCTypeChanged fires after any PowerCtrlType
		/// change made here.
		/// </summary>
		public enFCType FCType
		{
			get { return this.fCType; }
			set
			{
				if (this.fCType != value)
				{
					this.fCType = value;
					switch (this.FCType)
					{
						case enFCType.Internal:
							this.PowerCtrlType = enPowCtrlType.FIInternal;
							break;
						case enFCType.External:
							this.PowerCtrlType = enPowCtrlType.FIExternal;
							break;
						default:
							// Example: with PowerCtrlType FIExternal, choosing a type other than
							// Internal or External sets PowerCtrlType to None, whose setter asks
							// for WithoutFC. If that equals the new FCType the nested call returns
							// at once.
							if (this.PowerCtrlType == enPowCtrlType.FIExternal || this.PowerCtrlType == enPowCtrlType.FIInternal)
							{
								this.PowerCtrlType = enPowCtrlType.None;
							}
							break;
					}
					this.FireChangeEvent(this.FCTypeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler PowerCtrlTypeChanged;
		private enPowCtrlType powerCtrlType;
		/// <summary>
		/// Maps the control type back onto FCType: None, CRSteps and CRStepless mean WithoutFC,
		/// FIInternal means Internal and FIExternal means External. Example: assigning FIInternal
		/// stores it, sets FCType to Internal, whose setter finds PowerCtrlType already FIInternal
		/// and only raises FCTypeChanged; PowerCtrlTypeChanged follows last.
		/// </summary>
		public enPowCtrlType PowerCtrlType
		{
			get { return this.powerCtrlType; }
			set
			{
				if (this.powerCtrlType != value)
				{
					this.powerCtrlType = value;
					switch (this.powerCtrlType)
					{
						case enPowCtrlType.None:
						case enPowCtrlType.CRSteps:
						case enPowCtrlType.CRStepless:
							this.FCType = enFCType.WithoutFC;
							break;
						case enPowCtrlType.FIInternal:
							this.FCType = enFCType.Internal;
							break;
						case enPowCtrlType.FIExternal:
							this.FCType = enFCType.External;
							break;
					}
					this.FireChangeEvent(this.PowerCtrlTypeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler PowerCtrlTypeAryChanged;
		/// <summary>
		/// Three entries, all FIExternal for a new instance, but the getter replaces a null array
		/// with three entries of the enum's zero value instead.
		/// </summary>
		private enPowCtrlType[] powerCtrlTypeAry = new enPowCtrlType[3] { enPowCtrlType.FIExternal, enPowCtrlType.FIExternal, enPowCtrlType.FIExternal };
		public enPowCtrlType[] PowerCtrlTypeAry
		{
			get
			{
				if (this.powerCtrlTypeAry == null)
				{
					this.powerCtrlTypeAry = new enPowCtrlType[3];
				}
				return (enPowCtrlType[])this.powerCtrlTypeAry.Clone();
			}
			// Compares only the first three entries, so the value must have at least three; on a
			// difference the whole value is cloned and stored.
			set
			{
				bool changed = false;
				for (int i = 0; i < 3; i++)
				{
					if (this.powerCtrlTypeAry[i] != value[i])
					{
						changed = true;
						break;
					}
				}
				if (changed)
				{
					this.powerCtrlTypeAry = (enPowCtrlType[])value.Clone();
					this.FireChangeEvent(this.PowerCtrlTypeAryChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler FCTypeLTChanged;
		private int fCTypeLT;
		public int FCTypeLT
		{
			get { return this.fCTypeLT; }
			set
			{
				if (this.fCTypeLT != value)
				{
					this.fCTypeLT = value;
					this.FireChangeEvent(this.FCTypeLTChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FCMotorFrequenceChanged;
		private int fCMotorFrequence;
		public int FCMotorFrequence
		{
			get { return this.fCMotorFrequence; }
			set
			{
				if (this.fCMotorFrequence != value)
				{
					this.fCMotorFrequence = value;
					this.FireChangeEvent(this.FCMotorFrequenceChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FMotorFrequAryChanged;
		/// <summary>
		/// Three motor frequencies, 0 by default. As with PowerCtrlTypeAry, the setter compares the
		/// first three entries and stores a clone of the whole value.
		/// </summary>
		private int[] fCMotorFrequAry = new int[3] { 0, 0, 0 };
		public int[] FCMotorFrequAry
		{
			get
			{
				if (this.fCMotorFrequAry == null)
				{
					this.fCMotorFrequAry = new int[3];
				}
				return (int[])this.fCMotorFrequAry.Clone();
			}
			set
			{
				bool changed = false;
				for (int i = 0; i < 3; i++)
				{
					if (this.fCMotorFrequAry[i] != value[i])
					{
						changed = true;
						break;
					}
				}
				if (changed)
				{
					this.fCMotorFrequAry = (int[])value.Clone();
					this.FireChangeEvent(this.FMotorFrequAryChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FCVoltageChanged;
		private int fCVoltage;
		public int FCVoltage
		{
			get { return this.fCVoltage; }
			set
			{
				if (this.fCVoltage != value)
				{
					this.fCVoltage = value;
					this.FireChangeEvent(this.FCVoltageChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FCPowerFrequenceChanged;
		private int fCPowerFrequence;
		public int FCPowerFrequence
		{
			get { return this.fCPowerFrequence; }
			set
			{
				if (this.fCPowerFrequence != value)
				{
					this.fCPowerFrequence = value;
					this.FireChangeEvent(this.FCPowerFrequenceChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler FCMaxVoltageChanged;
		private int fCMaxVoltage;
		public int FCMaxVoltage
		{
			get { return this.fCMaxVoltage; }
			set
			{
				if (this.fCMaxVoltage != value)
				{
					this.fCMaxVoltage = value;
					this.FireChangeEvent(this.FCMaxVoltageChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ComprRPMChanged;
		private double comprRPM;
		public double ComprRPM
		{
			get { return this.comprRPM; }
			set
			{
				if (this.comprRPM != value)
				{
					this.comprRPM = value;
					this.FireChangeEvent(this.ComprRPMChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler MotorRPMChanged;
		private float motorRPM;
		public float MotorRPM
		{
			get { return this.motorRPM; }
			set
			{
				if (this.motorRPM != value)
				{
					this.motorRPM = value;
					this.FireChangeEvent(this.MotorRPMChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler DriveIndivChanged;
		private bool driveIndiv;
		public bool DriveIndiv
		{
			get { return this.driveIndiv; }
			set
			{
				if (this.driveIndiv != value)
				{
					this.driveIndiv = value;
					this.FireChangeEvent(this.DriveIndivChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler DriveTypeChanged;
		private enDriveType driveType;
		public enDriveType DriveType
		{
			get { return this.driveType; }
			set
			{
				if (this.driveType != value)
				{
					this.driveType = value;
					this.FireChangeEvent(this.DriveTypeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler DriveDiameterChanged;
		private int driveDiameter;
		public int DriveDiameter
		{
			get { return this.driveDiameter; }
			set
			{
				if (this.driveDiameter != value)
				{
					this.driveDiameter = value;
					this.FireChangeEvent(this.DriveDiameterChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler OpModeChanged;
		private enOpMode opMode;
		public enOpMode OpMode
		{
			get { return this.opMode; }
			set
			{
				if (this.opMode != value)
				{
					this.opMode = value;
					this.FireChangeEvent(this.OpModeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler OpModeArrayChanged;
		/// <summary>
		/// Four operating modes. A null or short stored array is rebuilt with four entries, the
		/// first three undefined and the last Ejec_Control, and stored entries are copied over the
		/// front, as for SeriesArray.
		/// </summary>
		private enOpMode[] opModeArray = new enOpMode[4] { enOpMode.undefined, enOpMode.undefined, enOpMode.Ejec_Control, enOpMode.Ejec_Control };
		public enOpMode[] OpModeArray
		{
			get
			{
				if (this.opModeArray == null)
				{
					this.opModeArray = new enOpMode[4] { enOpMode.undefined, enOpMode.undefined, enOpMode.undefined, enOpMode.Ejec_Control };
				}
				if (this.opModeArray.Length < 4)
				{
					enOpMode[] newArray = new enOpMode[4] { enOpMode.undefined, enOpMode.undefined, enOpMode.undefined, enOpMode.Ejec_Control };
					for (int i = 0; i < this.opModeArray.Length; i++)
					{
						newArray[i] = this.opModeArray[i];
					}
					this.opModeArray = newArray;
				}
				return (enOpMode[])this.opModeArray.Clone();
			}
			// Same length-or-content comparison as the other array setters; the value is cloned
			// before it is stored.
			set
			{
				bool changed = value.Length != this.opModeArray.Length;
				if (!changed)
				{
					for (int i = 0; i < value.Length; i++)
					{
						if (this.opModeArray[i] != value[i])
						{
							changed = true;
							break;
						}
					}
				}
				if (changed)
				{
					this.opModeArray = (enOpMode[])value.Clone();
					this.FireChangeEvent(this.OpModeArrayChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler LastOpModeChanged;
		private enOpMode lastOpMode = enOpMode.Auto;
		public enOpMode LastOpMode
		{
			get { return this.lastOpMode; }
			set
			{
				if (this.lastOpMode != value)
				{
					this.lastOpMode = value;
					this.FireChangeEvent(this.LastOpModeChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler SubcMethodChanged;
		private enSubcMethod subcMethod;
		public enSubcMethod SubcMethod
		{
			get { return this.subcMethod; }
			set
			{
				if (this.subcMethod != value)
				{
					this.subcMethod = value;
					this.FireChangeEvent(this.SubcMethodChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapRegChanged;
		/// <summary>
		/// Starts at 100; the setter compares floats exactly.
		/// </summary>
		private float capReg = 100f;
		public float CapReg
		{
			get { return this.capReg; }
			set
			{
				if (this.capReg != value)
				{
					this.capReg = value;
					this.FireChangeEvent(this.CapRegChanged);
				}
			}
		}

		/// <summary>
		/// Central helper for all change events. A null delegate means no subscriber, which is the
		/// case for every event after deserialization until code subscribes again. Handlers receive
		/// this object as sender and null instead of an EventArgs, so they must not read the second
		/// argument. The delegate arrives as a parameter, so the test and the call use the same
		/// instance.
		/// </summary>
		private void FireChangeEvent(EventHandler ev)
		{
			if (ev != null)
			{
				ev(this, null);
			}
		}

		/// <summary>
		/// These trigger values have no change event; they are plain stored values read and written
		/// by callers.
		/// </summary>
		private float limitTrigger_CapReg;
		public float LimitTrigger_CapReg
		{
			get { return this.limitTrigger_CapReg; }
			set { this.limitTrigger_CapReg = value; }
		}
		private bool rpmtrigger_std;
		public bool Rpmtrigger_std
		{
			get { return this.rpmtrigger_std; }
			set { this.rpmtrigger_std = value; }
		}
		private bool rpmtrigger_par;
		public bool Rpmtrigger_par
		{
			get { return this.rpmtrigger_par; }
			set { this.rpmtrigger_par = value; }
		}

		[field: NonSerialized] public event EventHandler CoolingMethodChanged;
		private enAdditionalCooling coolingMethod;
		public enAdditionalCooling CoolingMethod
		{
			get { return this.coolingMethod; }
			set
			{
				if (this.coolingMethod != value)
				{
					this.coolingMethod = value;
					this.FireChangeEvent(this.CoolingMethodChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler ExternalOilCoolingMethodChanged;
		private enExternalOilCooling externalOilCoolingMethod;
		public enExternalOilCooling ExternalOilCoolingMethod
		{
			get { return this.externalOilCoolingMethod; }
			set
			{
				if (this.externalOilCoolingMethod != value)
				{
					this.externalOilCoolingMethod = value;
					this.FireChangeEvent(this.ExternalOilCoolingMethodChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ExternalOilCoolingMaxGasTempChanged;
		private double extOilCoolingMaxGasTemp = 80.0;
		public double ExternalOilCoolingMaxGasTemp
		{
			get { return this.extOilCoolingMaxGasTemp; }
			set
			{
				if (this.extOilCoolingMaxGasTemp != value)
				{
					this.extOilCoolingMaxGasTemp = value;
					this.FireChangeEvent(this.ExternalOilCoolingMaxGasTempChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler ExternaltOilCoolingOilInjectionTempChanged;
		private double extOilCoolingOilInjectionTemp = 60.0;
		public double ExternaltOilCoolingOilInjectionTemp
		{
			get { return this.extOilCoolingOilInjectionTemp; }
			set
			{
				if (this.extOilCoolingOilInjectionTemp != value)
				{
					this.extOilCoolingOilInjectionTemp = value;
					this.FireChangeEvent(this.ExternaltOilCoolingOilInjectionTempChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler TempMaxDischrgChanged;
		private double tempMaxDischrg;
		public double TempMaxDischrg
		{
			get { return this.tempMaxDischrg; }
			set
			{
				if (this.tempMaxDischrg != value)
				{
					this.tempMaxDischrg = value;
					this.FireChangeEvent(this.TempMaxDischrgChanged);
				}
			}
		}

		[field: NonSerialized] public event EventHandler CapTab_ResultsChanged;
		/// <summary>
		/// Result lines of the capacity table. The getter recreates a null list; the setter
		/// compares references only, so changing items of the current list raises no event.
		/// </summary>
		private List<string> capTab_Results = new List<string>();
		public List<string> CapTab_Results
		{
			get
			{
				if (this.capTab_Results == null)
				{
					this.capTab_Results = new List<string>();
				}
				return this.capTab_Results;
			}
			set
			{
				if (this.capTab_Results != value)
				{
					this.capTab_Results = value;
					this.FireChangeEvent(this.CapTab_ResultsChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapTab_Temp0_StartChanged;
		/// <summary>
		/// Table start, step and count for the evaporating temperature start at 10, 5 and 8. The
		/// lists that follow are recreated empty after loading when the stored data had none.
		/// </summary>
		private double capTab_Temp0_Start = 10.0;
		public double CapTab_Temp0_Start
		{
			get { return this.capTab_Temp0_Start; }
			set
			{
				if (this.capTab_Temp0_Start != value)
				{
					this.capTab_Temp0_Start = value;
					this.FireChangeEvent(this.CapTab_Temp0_StartChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapTab_Temp0_StepChanged;
		private double capTab_Temp0_Step = 5.0;
		public double CapTab_Temp0_Step
		{
			get { return this.capTab_Temp0_Step; }
			set
			{
				if (this.capTab_Temp0_Step != value)
				{
					this.capTab_Temp0_Step = value;
					this.FireChangeEvent(this.CapTab_Temp0_StepChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapTab_Temp0_CountChanged;
		private int capTab_Temp0_Count = 8;
		public int CapTab_Temp0_Count
		{
			get { return this.capTab_Temp0_Count; }
			set
			{
				if (this.capTab_Temp0_Count != value)
				{
					this.capTab_Temp0_Count = value;
					this.FireChangeEvent(this.CapTab_Temp0_CountChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapTab_TempCond_List_Changed;
		private List<double> capTab_TempCond_List = new List<double>();
		public List<double> CapTab_TempCond_List
		{
			get
			{
				if (this.capTab_TempCond_List == null)
				{
					this.capTab_TempCond_List = new List<double>();
				}
				return this.capTab_TempCond_List;
			}
			set
			{
				if (this.capTab_TempCond_List != value)
				{
					this.capTab_TempCond_List = value;
					this.FireChangeEvent(this.CapTab_TempCond_List_Changed);
				}
			}
		}
		[field: NonSerialized] public event EventHandler CapTab_TempCond_Changed;
		private List<double> capTab_TempCond = new List<double>();
		public List<double> CapTab_TempCond
		{
			get
			{
				if (this.capTab_TempCond == null)
				{
					this.capTab_TempCond = new List<double>();
				}
				return this.capTab_TempCond;
			}
			set
			{
				if (this.capTab_TempCond != value)
				{
					this.capTab_TempCond = value;
					this.FireChangeEvent(this.CapTab_TempCond_Changed);
				}
			}
		}
		private string capTab_UnitSystem = "";
		public string CapTab_UnitSystem
		{
			get { return this.capTab_UnitSystem; }
			set { this.capTab_UnitSystem = value; }
		}
		private string capTab_Extra = "";
		public string CapTab_Extra
		{
			get { return this.capTab_Extra; }
			set { this.capTab_Extra = value; }
		}

		/// <summary>
		/// Output page switches, headlines and project fields are plain values without change
		/// events.
		/// </summary>
		private bool output_Pages1 = true;
		private bool output_Pages2 = true;
		private bool output_Pages3 = true;
		private bool output_Pages4 = true;
		private bool output_Pages5 = true;
		private string output_Headline1 = "";
		private string output_Headline2 = "";
		private string output_Headline3 = "";
		private string project_Title = "";

		private int project_SelOpen = 0;

		public bool Output_Pages1
		{
			get { return this.output_Pages1; }
			set { this.output_Pages1 = value; }
		}
		public bool Output_Pages2
		{
			get { return this.output_Pages2; }
			set { this.output_Pages2 = value; }
		}
		public bool Output_Pages3
		{
			get { return this.output_Pages3; }
			set { this.output_Pages3 = value; }
		}
		public bool Output_Pages4
		{
			get { return this.output_Pages4; }
			set { this.output_Pages4 = value; }
		}
		public bool Output_Pages5
		{
			get { return this.output_Pages5; }
			set { this.output_Pages5 = value; }
		}
		public string Output_Headline1
		{
			get { return this.output_Headline1; }
			set { this.output_Headline1 = value; }
		}
		public string Output_Headline2
		{
			get { return this.output_Headline2; }
			set { this.output_Headline2 = value; }
		}
		public string Output_Headline3
		{
			get { return this.output_Headline3; }
			set { this.output_Headline3 = value; }
		}
		public int Project_SelOpen
		{
			get { return this.project_SelOpen; }
			set { this.project_SelOpen = value; }
		}
		public string Project_Title
		{
			get { return this.project_Title; }
			set { this.project_Title = value; }
		}

		[field: NonSerialized] public event EventHandler Acc_KindChanged;
		/// <summary>
		/// Settings of the single-accessory input; each of the properties below raises its own
		/// event on a real change.
		/// </summary>
		private int acc_CompCount = 1;
		[field: NonSerialized] public event EventHandler Acc_CompCountChanged;
		private string acc_Type = "";
		[field: NonSerialized] public event EventHandler Acc_TypeChanged;
		private enAccIP acc_IP = enAccIP.IP55;
		[field: NonSerialized] public event EventHandler Acc_IPChanged;
		private enAccKind acc_Kind;
		[field: NonSerialized] public event EventHandler Acc_TAmbChanged;
		private double acc_TAmb = 32.0;
		[field: NonSerialized] public event EventHandler Acc_TWaterChanged;
		private double acc_TWater = 27;

		public enAccKind Acc_Kind
		{
			get { return this.acc_Kind; }
			set
			{
				if (this.acc_Kind != value)
				{
					this.acc_Kind = value;
					this.FireChangeEvent(this.Acc_KindChanged);
				}
			}
		}
		public int Acc_CompCount
		{
			get { return this.acc_CompCount; }
			set
			{
				if (this.acc_CompCount != value)
				{
					this.acc_CompCount = value;
					this.FireChangeEvent(this.Acc_CompCountChanged);
				}
			}
		}
		public string Acc_Type
		{
			get { return this.acc_Type; }
			set
			{
				if (this.acc_Type != value)
				{
					this.acc_Type = value;
					this.FireChangeEvent(this.Acc_TypeChanged);
				}
			}
		}
		public enAccIP Acc_IP
		{
			get { return this.acc_IP; }
			set
			{
				if (this.acc_IP != value)
				{
					this.acc_IP = value;
					this.FireChangeEvent(this.Acc_IPChanged);
				}
			}
		}
		public double Acc_TAmb
		{
			get { return this.acc_TAmb; }
			set
			{
				if (this.acc_TAmb != value)
				{
					this.acc_TAmb = value;
					this.FireChangeEvent(this.Acc_TAmbChanged);
				}
			}
		}
		public double Acc_TWater
		{
			get { return this.acc_TWater; }
			set
			{
				if (this.acc_TWater != value)
				{
					this.acc_TWater = value;
					this.FireChangeEvent(this.Acc_TWaterChanged);
				}
			}
		}

		/// <summary>
		/// Rebuilt on every read and holds at most one entry: the current accessory type, used as
		/// key and value, when it is not empty.
		/// </summary>
		private SortedDictionary<string, string> diffAccTypes = new SortedDictionary<string, string>();
		public SortedDictionary<string, string> DiffAccTypes
		{
			get
			{
				this.diffAccTypes = new SortedDictionary<string, string>();
				if (this.acc_Type != "")
				{
					this.diffAccTypes.Add(acc_Type, acc_Type);
				}
				return this.diffAccTypes;
			}
		}

		[field: NonSerialized] public event EventHandler Acc_CapaVolChanged;
		private bool acc_CapaVol = true;
		public bool Acc_CapaVol
		{
			get { return this.acc_CapaVol; }
			set
			{
				if (this.acc_CapaVol != value)
				{
					this.acc_CapaVol = value;
					this.FireChangeEvent(this.Acc_CapaVolChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Acc_CapaChanged;
		private double acc_Capa = 100.0;
		public double Acc_Capa
		{
			get { return this.acc_Capa; }
			set
			{
				if (this.acc_Capa != value)
				{
					this.acc_Capa = value;
					this.FireChangeEvent(this.Acc_CapaChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Acc_VolChanged;
		private double acc_Vol = 100.0;
		public double Acc_Vol
		{
			get { return this.acc_Vol; }
			set
			{
				if (this.acc_Vol != value)
				{
					this.acc_Vol = value;
					this.FireChangeEvent(this.Acc_VolChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Acc_SecOSCountChanged;
		private int acc_SecOSCount = 1;
		public int Acc_SecOSCount
		{
			get { return this.acc_SecOSCount; }
			set
			{
				if (this.acc_SecOSCount != value)
				{
					this.acc_SecOSCount = value;
					this.FireChangeEvent(this.Acc_SecOSCountChanged);
				}
			}
		}
		[field: NonSerialized] public event EventHandler Acc_WorkCurrChanged;
		private double acc_WorkCurr;
		public double Acc_WorkCurr
		{
			get { return this.acc_WorkCurr; }
			set
			{
				if (this.acc_WorkCurr != value)
				{
					this.acc_WorkCurr = value;
					this.FireChangeEvent(this.Acc_WorkCurrChanged);
				}
			}
		}

		/// <summary>
		/// bool _liquidReceiverEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverEnabledChanged;
		/// <summary>
		/// The liquid receiver, motor coupling, oil cooler and oil separator defaults here are the
		/// same values SetValuesOnDeserialized writes for data older than
		/// SERIALIZE_VERSION_ACCESSORY_ADDED, so migrated and new projects start alike.
		/// </summary>
		private bool liquidReceiverEnabled = true;
		public bool LiquidReceiverEnabled
		{
			get { return this.liquidReceiverEnabled; }
			set
			{
				if (value != this.liquidReceiverEnabled)
				{
					this.liquidReceiverEnabled = value;
					this.FireChangeEvent(this.LiquidReceiverEnabledChanged);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _liquidReceiverSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverSelectedOpPointChanged;
		private enAccOpPoints liquidReceiverSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints LiquidReceiverSelectedOpPoint
		{
			get { return this.liquidReceiverSelectedOpPoint; }
			set
			{
				if (value != this.liquidReceiverSelectedOpPoint)
				{
					this.liquidReceiverSelectedOpPoint = value;
					this.FireChangeEvent(this.LiquidReceiverSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// enAccKind _liquidReceiverType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverTypeChanged;
		private enAccKind liquidReceiverType = enAccKind.LiqReceiverHoriz;
		public enAccKind LiquidReceiverType
		{
			get { return this.liquidReceiverType; }
			set
			{
				if (value != this.liquidReceiverType)
				{
					this.liquidReceiverType = value;
					this.FireChangeEvent(this.LiquidReceiverTypeChanged);
				}
			}
		}

		/// <summary>
		/// double _liquidReceiverCoolingPower.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverCoolingPowerChanged;
		private double liquidReceiverCoolingPower = 6.78;
		public double LiquidReceiverCoolingPower
		{
			get { return this.liquidReceiverCoolingPower; }
			set
			{
				if (value != this.liquidReceiverCoolingPower)
				{
					this.liquidReceiverCoolingPower = value;
					this.FireChangeEvent(this.LiquidReceiverCoolingPowerChanged);
				}
			}
		}

		/// <summary>
		/// double _liquidReceiverRefrigerantMass.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverRefrigerantMassChanged;
		private double liquidReceiverRefrigerantMass = 100.0;
		public double LiquidReceiverRefrigerantMass
		{
			get { return this.liquidReceiverRefrigerantMass; }
			set
			{
				if (value != this.liquidReceiverRefrigerantMass)
				{
					this.liquidReceiverRefrigerantMass = value;
					this.FireChangeEvent(this.LiquidReceiverRefrigerantMassChanged);
				}
			}
		}

		/// <summary>
		/// SelectOption _liquidReceiverSelectedOption.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverSelectedOptionChanged;
		private enLiquidReceiverOption liquidReceiverSelectedOption = enLiquidReceiverOption.Auto;
		public enLiquidReceiverOption LiquidReceiverSelectedOption
		{
			get { return this.liquidReceiverSelectedOption; }
			set
			{
				if (value != this.liquidReceiverSelectedOption)
				{
					this.liquidReceiverSelectedOption = value;
					this.FireChangeEvent(this.LiquidReceiverSelectedOptionChanged);
				}
			}
		}

		/// <summary>
		/// string[] _liquidReceiverSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LiquidReceiverSelectedTypeChanged;
		/// <summary>
		/// Selected receiver type per slot, ten slots; the other accessories below keep their
		/// selected types the same way.
		/// </summary>
		private string[] liquidReceiverSelectedType = new string[10];
		/// <summary>
		/// Recreates a null array before reading and returns an empty string both for an unset slot
		/// and for a negative index, so callers never receive null.
		/// </summary>
		public string GetLiquidReceiverSelectedType(int index)
		{
			if (this.liquidReceiverSelectedType == null)
			{
				this.liquidReceiverSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.liquidReceiverSelectedType.Length)
			{
				typ = this.liquidReceiverSelectedType[index] ?? "";
			}
			return typ;
		}
		/// <summary>
		/// Stores the type and raises LiquidReceiverSelectedTypeChanged only when it differs from
		/// the stored entry.
		/// </summary>
		public void SetLiquidReceiverSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.liquidReceiverSelectedType.Length && this.liquidReceiverSelectedType[index] != type)
			{
				this.liquidReceiverSelectedType[index] = type;
				this.FireChangeEvent(this.LiquidReceiverSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _motorCouplingEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MotorCouplingEnabledChanged;
		private bool motorCouplingEnabled = true;
		public bool MotorCouplingEnabled
		{
			get { return this.motorCouplingEnabled; }
			set
			{
				if (value != this.motorCouplingEnabled)
				{
					this.motorCouplingEnabled = value;
					this.FireChangeEvent(this.MotorCouplingEnabledChanged);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _motorCouplingSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MotorCouplingSelectedOpPointChanged;
		private enAccOpPoints motorCouplingSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints MotorCouplingSelectedOpPoint
		{
			get { return this.motorCouplingSelectedOpPoint; }
			set
			{
				if (value != this.motorCouplingSelectedOpPoint)
				{
					this.motorCouplingSelectedOpPoint = value;
					this.FireChangeEvent(this.MotorCouplingSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// IEC efficiency class (IE2_max / IE3_min / IE4_min)
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MC_EfficClassChanged;
		/// <summary>
		/// IE4_min for a new instance; no migration block sets it, so loaded data keeps what it
		/// stored.
		/// </summary>
		private enEfficClass mC_EfficClass = enEfficClass.IE4_min;
		public enEfficClass MC_EfficClass
		{
			get { return this.mC_EfficClass; }
			set
			{
				if (value != this.mC_EfficClass)
				{
					this.mC_EfficClass = value;
					this.FireChangeEvent(this.MC_EfficClassChanged);
				}
			}
		}

		/// <summary>
		/// enumIP _motorCouplingProtectionClass.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MotorCouplingProtectionClassChanged;
		private enAccIP motorCouplingProtectionClass = enAccIP.IP55;
		/// <summary>
		/// Unlike most setters here, this one does not compare and raises
		/// MotorCouplingProtectionClassChanged on every assignment, even of the current value.
		/// </summary>
		public enAccIP MotorCouplingProtectionClass
		{
			get
			{
				return motorCouplingProtectionClass;
			}
			set
			{
				this.motorCouplingProtectionClass = value;
				this.FireChangeEvent(this.MotorCouplingProtectionClassChanged);
			}
		}

		[field: NonSerialized]
		public event EventHandler ExtFIProtectionClassChanged;
		private enAccIP extFIProtectionClass = enAccIP.IP55_66;
		/// <summary>
		/// Also raises its event on every assignment. Data older than
		/// SERIALIZE_VERSION_EFI_PROT_CLASS is set to IP55_66 through this setter during loading,
		/// when no subscriber is attached.
		/// </summary>
		public enAccIP ExtFIProtectionClass
		{
			get
			{
				return extFIProtectionClass;
			}
			set
			{
				this.extFIProtectionClass = value;
				this.FireChangeEvent(this.ExtFIProtectionClassChanged);
			}
		}

		/// <summary>
		/// string[] _motorCouplingSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MotorCouplingSelectedTypeChanged;
		private string[] motorCouplingSelectedType = new string[10];
		/// <summary>
		/// Same slot pattern as GetLiquidReceiverSelectedType: a null array is recreated and an
		/// unset slot reads as an empty string.
		/// </summary>
		public string GetMotorCouplingSelectedType(int index)
		{
			if (this.motorCouplingSelectedType == null)
			{
				this.motorCouplingSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.motorCouplingSelectedType.Length)
			{
				typ = this.motorCouplingSelectedType[index] ?? "";
			}
			return typ;
		}
		public void SetMotorCouplingSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.motorCouplingSelectedType.Length && this.motorCouplingSelectedType[index] != type)
			{
				this.motorCouplingSelectedType[index] = type;
				this.FireChangeEvent(this.MotorCouplingSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _oilCoolerEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerEnabledChanged;
		private bool oilCoolerEnabled = true;
		public bool OilCoolerEnabled
		{
			get { return this.oilCoolerEnabled; }
			set
			{
				if (value != this.oilCoolerEnabled)
				{
					this.oilCoolerEnabled = value;
					this.FireChangeEvent(this.OilCoolerEnabledChanged);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _oilCoolerSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerSelectedOpPointChanged;
		private enAccOpPoints oilCoolerSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints OilCoolerSelectedOpPoint
		{
			get { return this.oilCoolerSelectedOpPoint; }
			set
			{
				if (value != this.oilCoolerSelectedOpPoint)
				{
					this.oilCoolerSelectedOpPoint = value;
					this.FireChangeEvent(this.OilCoolerSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// double _oilCoolerEnvrionmentTemperature.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerEnvrionmentChanged;
		private double oilCoolerEnvrionmentTemperature = 32.0;
		public double OilCoolerEnvrionmentTemperature
		{
			get { return this.oilCoolerEnvrionmentTemperature; }
			set
			{
				if (value != this.oilCoolerEnvrionmentTemperature)
				{
					this.oilCoolerEnvrionmentTemperature = value;
					this.FireChangeEvent(this.OilCoolerEnvrionmentChanged);
				}
			}
		}

		/// <summary>
		/// double _oilCoolerWaterInletTemperature.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerWaterInletChanged;
		private double oilCoolerWaterInletTemperature = 27.0;
		public double OilCoolerWaterInletTemperature
		{
			get { return this.oilCoolerWaterInletTemperature; }
			set
			{
				if (value != this.oilCoolerWaterInletTemperature)
				{
					this.oilCoolerWaterInletTemperature = value;
					this.FireChangeEvent(this.OilCoolerWaterInletChanged);
				}
			}
		}

		/// <summary>
		/// enAccKind _oilCoolerType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerTypeChanged;
		private enAccKind oilCoolerType = enAccKind.OilCoolerAir;
		public enAccKind OilCoolerType
		{
			get { return this.oilCoolerType; }
			set
			{
				if (value != this.oilCoolerType)
				{
					this.oilCoolerType = value;
					this.FireChangeEvent(this.OilCoolerTypeChanged);
				}
			}
		}

		/// <summary>
		/// string[] _oilCoolerSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilCoolerSelectedTypeChanged;
		private string[] oilCoolerSelectedType = new string[10];
		/// <summary>
		/// Same slot pattern as the receiver types; an unset slot reads as an empty string.
		/// </summary>
		public string GetOilCoolerSelectedType(int index)
		{
			if (this.oilCoolerSelectedType == null)
			{
				this.oilCoolerSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.oilCoolerSelectedType.Length)
			{
				typ = this.oilCoolerSelectedType[index] ?? "";
			}
			return typ;
		}
		public void SetOilCoolerSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.oilCoolerSelectedType.Length && this.oilCoolerSelectedType[index] != type)
			{
				this.oilCoolerSelectedType[index] = type;
				this.FireChangeEvent(this.OilCoolerSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _oilSeparatorEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilSeparatorEnabledChanged;
		private bool oilSeparatorEnabled = true;
		public bool OilSeparatorEnabled
		{
			get { return this.oilSeparatorEnabled; }
			set
			{
				if (value != this.oilSeparatorEnabled)
				{
					this.oilSeparatorEnabled = value;
					this.FireChangeEvent(this.OilSeparatorEnabledChanged);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _oilSeparatorSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilSeparatorSelectedOpPointChanged;
		private enAccOpPoints oilSeparatorSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints OilSeparatorSelectedOpPoint
		{
			get { return this.oilSeparatorSelectedOpPoint; }
			set
			{
				if (value != this.oilSeparatorSelectedOpPoint)
				{
					this.oilSeparatorSelectedOpPoint = value;
					this.FireChangeEvent(this.OilSeparatorSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// OilSeparatorDesign _oilSeparatorDesign.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilSeparatorDesignChanged;
		private enAccOSDesign oilSeparatorDesign;
		public enAccOSDesign OilSeparatorDesign
		{
			get { return this.oilSeparatorDesign; }
			set
			{
				if (value != this.oilSeparatorDesign)
				{
					this.oilSeparatorDesign = value;
					this.FireChangeEvent(this.OilSeparatorDesignChanged);
				}
			}
		}

		/// <summary>
		/// string[] _oilSeparatorSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OilSeparatorSelectedTypeChanged;
		private string[] oilSeparatorSelectedType = new string[10];
		/// <summary>
		/// Same slot pattern; the setter below raises OilSeparatorSelectedTypeChanged only on a
		/// real change.
		/// </summary>
		public string GetOilSeparatorSelectedType(int index)
		{
			if (this.oilSeparatorSelectedType == null)
			{
				this.oilSeparatorSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.oilSeparatorSelectedType.Length)
			{
				typ = this.oilSeparatorSelectedType[index] ?? "";
			}
			return typ;
		}
		public void SetOilSeparatorSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.oilSeparatorSelectedType.Length && this.oilSeparatorSelectedType[index] != type)
			{
				this.oilSeparatorSelectedType[index] = type;
				this.FireChangeEvent(this.OilSeparatorSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _waterCooledCondenserEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler WaterCooledCondenserEnabledChanged;
		private bool waterCooledCondenserEnabled = true;
		public bool WaterCooledCondenserEnabled
		{
			get { return this.waterCooledCondenserEnabled; }
			set
			{
				if (value != this.waterCooledCondenserEnabled)
				{
					this.waterCooledCondenserEnabled = value;
					this.FireChangeEvent(this.WaterCooledCondenserEnabledChanged);
				}
			}
		}

		/// <summary>
		/// bool _waterCooldedCondenserCombiUse.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler WaterCooledCondenserCombiUseChanged;
		/// <summary>
		/// False for a new instance, but SetValuesOnDeserialized sets it true for data older than
		/// SERIALIZE_VERSION_ACCESSORY_WCC_ADDED.
		/// </summary>
		private bool waterCooledCondenserCombiUse;
		public bool WaterCooledCondenserCombiUse
		{
			get { return this.waterCooledCondenserCombiUse; }
			set
			{
				if (value != this.waterCooledCondenserCombiUse)
				{
					this.waterCooledCondenserCombiUse = value;
					this.FireChangeEvent(this.WaterCooledCondenserCombiUseChanged);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _waterCooledCondenserSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler WaterCooledCondenserSelectedOpPointChanged;
		private enAccOpPoints waterCooledCondenserSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints WaterCooledCondenserSelectedOpPoint
		{
			get { return this.waterCooledCondenserSelectedOpPoint; }
			set
			{
				if (value != this.waterCooledCondenserSelectedOpPoint)
				{
					this.waterCooledCondenserSelectedOpPoint = value;
					this.FireChangeEvent(this.WaterCooledCondenserSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// string[] _waterCooledCondenserSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler WaterCooledCondenserSelectedTypeChanged;
		private string[] waterCooledCondenserSelectedType = new string[10];
		/// <summary>
		/// Same slot pattern as the other selected-type getters.
		/// </summary>
		public string GetWaterCooledCondenserSelectedType(int index)
		{
			if (this.waterCooledCondenserSelectedType == null)
			{
				this.waterCooledCondenserSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.waterCooledCondenserSelectedType.Length)
			{
				typ = this.waterCooledCondenserSelectedType[index] ?? "";
			}
			return typ;
		}
		public void SetWaterCooledCondenserSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.waterCooledCondenserSelectedType.Length && this.waterCooledCondenserSelectedType[index] != type)
			{
				this.waterCooledCondenserSelectedType[index] = type;
				this.FireChangeEvent(this.WaterCooledCondenserSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _extFrequenceInverterEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ExtFrequInverterEnabledChanged;
		private bool extFrequInverterEnabled = true;
		public bool ExtFrequInverterEnabled
		{
			get { return this.extFrequInverterEnabled; }
			set
			{
				if (value != this.extFrequInverterEnabled)
				{
					this.extFrequInverterEnabled = value;
					this.FireChangeEvent(this.ExtFrequInverterEnabledChanged);
				}
			}
		}

		/// <summary>
		/// bool _extFrequInverterIncOldTypes.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ExtFrequInverterIncOldTypesChanegd;
		/// <summary>
		/// Data older than SERIALIZE_VERSION_EXT_FREQ_INV_ENH is set to false on load, the same as
		/// a new instance.
		/// </summary>
		private bool extFrequInverterIncOldTypes = false;
		public bool ExtFrequInverterIncOldTypes
		{
			get { return this.extFrequInverterIncOldTypes; }
			set
			{
				if (value != this.extFrequInverterIncOldTypes)
				{
					this.extFrequInverterIncOldTypes = value;
					this.FireChangeEvent(this.ExtFrequInverterIncOldTypesChanegd);
				}
			}
		}

		/// <summary>
		/// enAccOpPoints _extFrequInverterSelectedOpPoint.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ExtFrequInverterSelectedOpPointChanged;
		private enAccOpPoints extFrequInverterSelectedOpPoint = enAccOpPoints.Auto;
		public enAccOpPoints ExtFrequInverterSelectedOpPoint
		{
			get { return this.extFrequInverterSelectedOpPoint; }
			set
			{
				if (value != this.extFrequInverterSelectedOpPoint)
				{
					this.extFrequInverterSelectedOpPoint = value;
					this.FireChangeEvent(this.ExtFrequInverterSelectedOpPointChanged);
				}
			}
		}

		/// <summary>
		/// double _efiTempAmbient.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler EfiTempAmbientChanged;
		/// <summary>
		/// 32.0 for a new instance; no migration block sets it, so data saved without it keeps its
		/// stored value.
		/// </summary>
		private double efiTempAmbient = 32.0;
		public double EfiTempAmbient
		{
			get { return this.efiTempAmbient; }
			set
			{
				if (value != this.efiTempAmbient)
				{
					this.efiTempAmbient = value;
					this.FireChangeEvent(this.EfiTempAmbientChanged);
				}
			}
		}

		/// <summary>
		/// double _efiSeaHeight.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler EfiSeaHeightChanged;
		private double efiSeaHeight;
		public double EfiSeaHeight
		{
			get { return this.efiSeaHeight; }
			set
			{
				if (value != this.efiSeaHeight)
				{
					this.efiSeaHeight = value;
					FireChangeEvent(this.EfiSeaHeightChanged);
				}
			}
		}

		/// <summary>
		/// string[] _extFrequencyInverterSelectedType.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ExtFrequInverterSelectedTypeChanged;
		private string[] extFrequInverterSelectedType = new string[10];
		/// <summary>
		/// Same slot pattern; an unset slot reads as an empty string.
		/// </summary>
		public string GetExtFrequInverterSelectedType(int index)
		{
			if (this.extFrequInverterSelectedType == null)
			{
				this.extFrequInverterSelectedType = new string[10];
			}
			string typ = "";
			if (index >= 0 && index <= this.extFrequInverterSelectedType.Length)
			{
				typ = this.extFrequInverterSelectedType[index] ?? "";
			}
			return typ;
		}
		public void SetExtFrequInverterSelectedType(int index, string type)
		{
			if (index >= 0 && index <= this.extFrequInverterSelectedType.Length && this.extFrequInverterSelectedType[index] != type)
			{
				this.extFrequInverterSelectedType[index] = type;
				this.FireChangeEvent(this.ExtFrequInverterSelectedTypeChanged);
			}
		}

		/// <summary>
		/// bool _generalOptionsEnabled.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler GeneralOptionsEnabledChanged;
		private bool generalOptionsEnabled = true;
		public bool GeneralOptionsEnabled
		{
			get { return this.generalOptionsEnabled; }
			set
			{
				if (value != this.generalOptionsEnabled)
				{
					this.generalOptionsEnabled = value;
					this.FireChangeEvent(this.GeneralOptionsEnabledChanged);
				}
			}
		}

		/// <summary>
		/// General accessory options.
		/// </summary>
		private Dictionary<int, int> generalAccessoryOptions = new Dictionary<int, int>();
		/// <summary>
		/// Options are keyed by part number; a missing key returns the caller's default and does
		/// not store it. The dictionary is recreated on load for data older than
		/// SERIALIZE_VERSION_GEN_OPT_ADDED.
		/// </summary>
		public int GetGeneralAccessoryOption(int partno, int defvalue)
		{
			if (!this.generalAccessoryOptions.ContainsKey(partno))
			{
				return defvalue;
			}
			return this.generalAccessoryOptions[partno];
		}
		/// <summary>
		/// Adds the option or overwrites an existing one for the same part number; no event is
		/// raised.
		/// </summary>
		public void SetGeneralAccessoryOption(int partno, int value)
		{
			this.generalAccessoryOptions[partno] = value;
		}

		/// <summary>
		/// AccInitialInspectedTrigger.
		/// </summary>
		private string accInitialInspectedTrigger = string.Empty;
		public string AccInitialInspectedTrigger
		{
			get { return this.accInitialInspectedTrigger; }
			set { this.accInitialInspectedTrigger = value; }
		}

		/// <summary>
		/// enOptWithOrWithout _usesFrequencyConverter.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Tornevan_UsesFrequenceConverter;
		/// <summary>
		/// Data older than SERIALIZE_VERSION_TORNEVAN_ADDED gets IncludeAll on load; the event
		/// raised here is Tornevan_UsesFrequenceConverter.
		/// </summary>
		private enOptWithOrWithout usesFrequencyConverter;
		public enOptWithOrWithout UsesFrequencyConverter
		{
			get { return this.usesFrequencyConverter; }
			set
			{
				if (this.usesFrequencyConverter != value)
				{
					this.usesFrequencyConverter = value;
					this.FireChangeEvent(this.Tornevan_UsesFrequenceConverter);
				}
			}
		}

		/// <summary>
		/// enUsageType _operatingTemperatureRange.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Tornevan_OperatingTemperatureRange;
		/// <summary>
		/// MediumTemp for a new instance and for data older than SERIALIZE_VERSION_TORNEVAN_ADDED;
		/// changes raise Tornevan_OperatingTemperatureRange.
		/// </summary>
		private enUsageType operatingTemperatureRange = enUsageType.MediumTemp;
		public enUsageType OperatingTemperatureRange
		{
			get { return this.operatingTemperatureRange; }
			set
			{
				if (this.operatingTemperatureRange != value)
				{
					this.operatingTemperatureRange = value;
					this.FireChangeEvent(this.Tornevan_OperatingTemperatureRange);
				}
			}
		}

		/// <summary>
		/// int _compressorCountSelection.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler CompressorCountSelectionChanged;
		/// <summary>
		/// Starts at 0, which the migration for data older than SERIALIZE_VERSION_TORNEVAN_ADDED
		/// also writes.
		/// </summary>
		private int compressorCountSelection;
		public int CompressorCountSelection
		{
			get { return this.compressorCountSelection; }
			set
			{
				if (this.compressorCountSelection != value)
				{
					this.compressorCountSelection = value;
					this.FireChangeEvent(this.CompressorCountSelectionChanged);
				}
			}
		}

		public void DumpData()
		{

		}
	}
}

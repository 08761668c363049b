/*
 * Declares the program's shared value types: one small motor record struct and many enums whose
 * integer values select modules, series, calculation options, units and UI actions. Many enums
 * give several names to one value, so each alias compares equal to its target, and turning such a
 * value back into text returns only one of its names, chosen by the runtime. The polynomial and
 * SEER wrappers cast enModulID to int and compare enCalcMethod, enUsageType, enSubcMethod and
 * enSeries against single members before filling the calculation module's inputs, so a member's
 * number, not just its name, is part of the contract. Two enums carry [Flags] and are meant to be
 * combined with OR.
 */
using System;
using System.Windows.Forms;

namespace Tordalio
{
	/// <summary>
	/// A value type, so a default or newly created instance holds motorid 0, opVolt 0, a null
	/// motorCode, and design equal to enMotorWindingType.undefined, whose value is 0.
	/// </summary>
	public struct BNPMotorsData
	{
		public int motorid;
		public enMotorWindingType design;
		public int opVolt;
		public string motorCode;
	}

	public enum OnlineResourceType
	{
		PDF,
		HTML,
		CAD,
	};

	/// <summary>
	/// The first eighteen members take 0 to 17 in order. Every name from CoolingData on is an alias
	/// of an earlier one, for example CoolingData equals AdditionalCoolingInfo (1). A switch
	/// therefore cannot list an alias and its target as separate cases.
	/// </summary>
	public enum UILogicButtonAction
	{
		TempUseSuperheatInfo,
		AdditionalCoolingInfo,
		CalcMethodInfo,
		OpPointMatrixInfo,
		TempDiffCondInfo,
		EconomizerInfo,
		RefrigerantInfo,
		ComprTypeInfo,
		VaripackPowerControlInfo,
		Cr2PowerControlInfo,
		OpmodeInfo,
		SeriesInfo,
		PlayTutorial,
		ShowReport,
		TordalioImprintPage,
		CompressorCapacityIndex,
		ReliabilityIndicator,
		OrbitFamilyInfo,
		CoolingData = AdditionalCoolingInfo,
		PerformanceRate = CalcMethodInfo,
		OperationalEnvelopes = OpPointMatrixInfo,
		UsefSuperh = TempUseSuperheatInfo,
		ECOData = EconomizerInfo,
		UsefSubcool = TempDiffCondInfo,
		OpenRefrigerantInfo = RefrigerantInfo,
		VaripackHelpButton = VaripackPowerControlInfo,
		Youtube = PlayTutorial,
	};

	public enum UILogicButtonType
	{
		InfoButton,
		PlayButton,
		Vertical,
	};

	/// <summary>
	/// The numbers repeat the digits in each name, so IP44 is 44. IP55_66 is the single code 5566,
	/// not a bitwise mix of 55 and 66, and IP5566 is another name for it.
	/// </summary>
	public enum enAccIP
	{
		IP20 = 20,
		IP23 = 23,
		IP44 = 44,
		IP55 = 55,
		IP66 = 66,
		IP55_66 = 5566,
		IP5566 = IP55_66,
	};

	/// <summary>
	/// The members from undefined to sound take 0 to 35 in declaration order. Every member from
	/// water_cooled on is an alias of one of the first ten values. For example, AC_CPL, econ_stage3
	/// and PowerCons all equal MotorCoupl (3), and ACC_IQ, EFI and Frequency all equal
	/// ExtFrequInverter (8).
	/// </summary>
	public enum enAccKind       // Accessories
	{
		undefined,
		LiqReceiverHoriz,         // Liquid Receiver horizontal 
		LiqReceiverVert,         // Liquid Receiver vertical
		MotorCoupl,             // Couplings
		OilSepar,               // Oil separator
		OilCoolerAir,           // Air cooled oil separator
		OilCoolerWater,         // Oil cooler water
		WaterCooledCondenser,     // Water cooled condenser
		ExtFrequInverter,    // Frequency Inverter
		GeneralOptions,    // General options
		AC_CF,
		AC_SUC_LINE,
		CO2_DUO,
		DP,
		ECzu,
		EGT,
		FLzu,
		LIzu,
		Liq_Cooler,
		OKzu,
		Oil_CoaxCool,
		Oil_Pump,
		Optional,
		SI_SOE,
		SI_SOE_dry,
		SiNeu_SOE,
		Suc_HeatEx,
		TSH,
		Ventile_Wasser,
		WinterVers,
		drive,
		economizer_high,
		economizer_medium,
		iQShirm,
		iq,
		sound,
		water_cooled = OilCoolerWater,
		PowerCapHoriz = LiqReceiverHoriz,
		PowerCapVert = LiqReceiverVert,
		PowerCons = MotorCoupl,
		PowerCap = OilSepar,
		DiscreteCap = OilCoolerAir,
		OilCoolPR = OilCoolerWater,
		ACC_GO = GeneralOptions,
		AC_CPL = MotorCoupl,
		econ_stage3 = MotorCoupl,
		AC_EXTRFI = ExtFrequInverter,
		ACC_IQ = ExtFrequInverter,
		AC_GEN_OPTIONS = GeneralOptions,
		AC_LIQ_REC = LiqReceiverHoriz,
		AC_OIL_COOLER_AIR = OilCoolerAir,
		AC_OIL_COOLER_H2O = OilCoolerWater,
		AC_OIL_SEPARATOR = OilSepar,
		AccFC = ExtFrequInverter,
		EFI = ExtFrequInverter,
		EFi = ExtFrequInverter,
		Frequency = ExtFrequInverter,
		LiquidReceiver = LiqReceiverHoriz,
		MotorCoupling = MotorCoupl,
		Nothing = undefined,
		Oil_AirCool = OilCoolerAir,
		Oil_WaterCool = OilCoolerWater,
		Oilseparator = OilSepar,
		Receiver = LiqReceiverHoriz,
		UNSET = undefined,
		WCC = WaterCooledCondenser,
		oil_cooler = OilCoolerAir,
		oil_seperator = OilSepar,
		options = GeneralOptions,
		water_cooled_hcs = WaterCooledCondenser,
	};


	/// <summary>
	/// OAA, OAH and OAV are alternate names for auto (0), horiz (1) and vert (2).
	/// </summary>
	public enum enAccOSDesign
	{
		auto,
		horiz,
		vert,
		OAA = auto,
		OAH = horiz,
		OAV = vert,
	}

	/// <summary>
	/// Each *_cr member is its letter's value plus 10, so C is 3 and C_cr is 13. Design has no
	/// explicit value and follows F_cr as 17. The *CRStep names alias the *_cr values, and
	/// Automatic aliases Auto (0).
	/// </summary>
	public enum enAccOpPoints
	{
		Auto = 0,
		A = 1,
		A_cr = 11,
		B = 2,
		B_cr = 12,
		C = 3,
		C_cr = 13,
		D = 4,
		D_cr = 14,
		E = 5,
		E_cr = 15,
		F = 6,
		F_cr = 16,
		Design,
		ACRStep = A_cr,
		Automatic = Auto,
		BCRStep = B_cr,
		CCRStep = C_cr,
		DCRStep = D_cr,
		ECRStep = E_cr,
		FCRStep = F_cr,
	}

	/// <summary>
	/// All and its alias Auto are 0, so a default-initialized field reads as All. LTP and MTP alias
	/// the two temperature members.
	/// </summary>
	public enum enTornevanApplication
	{
		All,
		MediumTemperature,
		LowTemperature,
		Auto = All,
		LTP = LowTemperature,
		MTP = MediumTemperature,
	}

	public enum enTornevanMotorSetting
	{
		FixedPowerFrequence,
		VSD_25_60,
		VSD_20_70,
		VSD_25_50,
		Direct,
		Direct_T,
		Packaged,
		VSD,
	}

	public enum enTornevanOilCoolerFlag
	{
		OutletTemp,
		Volume,
		To = OutletTemp,
		Vol = Volume,
		temp = OutletTemp,
	}

	/// <summary>
	/// With aliases One (1) and WithOut aliases Without (0). The two spellings With and WithOut
	/// differ from Without only in letter case, but they are distinct identifiers.
	/// </summary>
	public enum enTornevanVsdMode
	{
		Without,
		One,
		All,
		Auto,
		With = One,
		WithOut = Without,
	}

	public enum enAdditionalCooling
	{
		DefaultCooling,
		LiquidInjection,
		ExternalCooling,
		Thermosiphon,
	}

	/// <summary>
	/// Every alias maps to DewPoint (0) except AREP and yes, which map to MiddleTemp (1).
	/// </summary>
	public enum enBaseTemp
	{
		DewPoint,
		MiddleTemp,
		AREP = MiddleTemp,
		CONDENSING = DewPoint,
		Evap = DewPoint,
		VDI = DewPoint,
		noyes = DewPoint,
		saugseitig = DewPoint,
		yes = MiddleTemp,
	}

	/// <summary>
	/// ESEER is 4 and IPLV is 5. The SEER wrapper compares the chosen method against these two and
	/// sends 1 for ESEER, 2 for IPLV and 0 for every other method as its calculation-method input.
	/// </summary>
	public enum enCalcMethod
	{
		Points1,
		Points2,
		Points4,
		Points6,
		ESEER,
		IPLV,
        prEN14825,     //SCOP (prEN14825)
        EERman,        //EERman
        SEPR,      // SEPR
        ISEER,     // ISEER (EN 15879), part-load label of the window
		CO2TranscriticalLowSideCompressorSelection,
		COP,
		COP_tc,
		COP_tc_to,
		COP_to,
		EER,
		EERStandardRating_Rqs,
		EN12900,
		EN12900_EER,
		EN12900_EER_SI,
		HP,
		HeatLoad,
		Normal,
		PERFECT_SUPERHEAT,
		PowerInputMovingBoundary,
		PowerInputShapeCoefficient,
		RQ_Tc,
		RQ_Tc_To,
		RQ_To,
		RefName,
		STD,
		SaturatedDischargeTemp,
		Sepcalc,
		conditions,
		twoDesign,
		twoDesignOil,
		twoLowSideDesign,
		twoLowSideDesignOil,
		twoSelectionNonTordalio,
    }

	/**
	 * Enum Class: enCO2Step
	 * 
	 * Description: Enum values for CO2 operating stage
	 * 
	 * Values:
	 * 
		 enCO2Step.LT		- LT (low temperature) stage
		 enCO2Step.MT		- MT (medium temperature) stage
		 enCO2Step.PA		- PA (parallel) stage
		 enCO2Step.EJ		- EJ (Ejectors) stage
	*/
	public enum enCO2Step
	{ 
		/// <summary>
		/// undefined is -1, which makes LT 0 and MT 1. A default-initialized enCO2Step therefore
		/// reads as LT, not undefined.
		/// </summary>
		undefined = -1,
		LT, 
		MT, 
		PA, 
		EJ,
		ALL,
		AUTO,
		CC,
		DCT,
		Main,
		Step2,
		/// <summary>
		/// The remaining names are aliases: HT and NK equal MT, TK equals LT, Ejector and
		/// EjectorStage equal EJ, and Unknown, VOID and n_a equal undefined (-1).
		/// </summary>
		Ejector = EJ,
		EjectorStage = EJ,
		HT = MT,
		NK = MT,
		Parallel = PA,
		TK = LT,
		Unknown = undefined,
		VOID = undefined,
		n_a = undefined,
	};

	/**
	 * Enum Class: enCo2StageEnable
	 * 
	 * Description: Enum values for different CO2 stages
	 * 
	 * Values:
	 * 
		 enCo2StageEnable.LT	- Low temperature CO2 stage i.e. Enabled
		 enCo2StageEnable.MT	- Medium temperature CO2 stage i.e. Enabled
		 enCo2StageEnable.PA	- Parallel CO2 stage i.e. Enabled
	*/
	[Flags]
	public enum enCo2StageEnable
	{
		/// <summary>
		/// The stage bits combine with OR, so LT | MT | PA is 7. Each stage is tested by masking
		/// its single bit.
		/// </summary>
		LT = 1,
		MT = 2,
		PA = 4,
		/// <summary>
		/// DCT has no explicit value and takes 5, which is the same bits as LT | PA. HasFlag(DCT)
		/// is therefore true exactly when both of those bits are set.
		/// </summary>
		DCT,
		HT = MT,
		Stage1 = LT,
		Stage2 = MT,
		enCo2StageMTEnabled = MT,
		enCo2StageNKEnabled = MT,
		enCo2StageTKEnabled = LT,
	};

	public enum enComprKind
	{
		Single,
		Tandem,
		HHK_CO2Sub,
		HHK_CO2Trans,
		FULLHERMETIC,
		F_Control,
		Multiple,
		NONHERMETIC,
		ORBIT,
		Rigid,
		Semihermetic,
		Undefined,
		ScrewCompressor,
	}

	public enum enCondTempCapMode
	{
		CondTemp,
		CondCap
	}

	/// <summary>
	/// EthylenGlykol is an alias of EthylenGlyKol (2), so the two spellings are the same value.
	/// </summary>
	public enum enCoolant
	{
		Water,
		PropylenGlykol,
		EthylenGlyKol,
		EthylenGlykol = EthylenGlyKol,
	}

	/// <summary>
	/// After the pinned AntifrogenN (11) and AntifrogenL (21), counting resumes from 21, so
	/// Variable is 22 and WaterB is 31. Values 7 to 10 and 12 to 20 have no name.
	/// </summary>
	public enum enCoolMedium
	{
		Wasser,
		Ethylenglykol,
		Propylenglykol,
		CaCl2,
		Tyxofit,
		Temper20,
		Temper40,
		AntifrogenN = 11,
		AntifrogenL = 21,
		Variable,
		ETHYLENGLYKOL_EXH,
		InhibitedWaterB,
		OUT_Air,
		OUT_RefrigerantChiller,
		OUT_RefrigerantChillerAlias,
		OUT_Unknown,
		OldInhibitedWater,
		PROPYLENGLYCOL_EXH,
		WaterB,
	}

	/// <summary>
	/// INT is 0 and also carries the aliases Unknown, worldwide and AmericasAsiaPacific, so an
	/// unset value falls into that group. The polynomial and SEER wrappers pass the country group
	/// together with the user group to the edition conversion.
	/// </summary>
	public enum enCountryGroup
	{
		INT,
		US,
		EU,
		CN,
		AmericasAsiaPacific = INT,
		CG1 = EU,
		NA = US,
		USA = US,
		USAmerica = US,
		Unknown = INT,
		worldwide = INT,
	}

	/// <summary>
	/// Dividing by 100 gives the value of the enPowerFrequence member with the same name, for
	/// example Hertz50UL 300 becomes 3.
	/// </summary>
	public enum enDefaultMotorID
	{
		Hertz50 = 100,
		Hertz50UL = 300,
		Hertz60 = 200,
		Hertz60UL = 400,
	}

	/// <summary>
	/// Direct and Belt are aliases of Kupplung (0) and Riemen (1).
	/// </summary>
	public enum enDriveType
	{
		Kupplung,             // Direct Drive
		Riemen,               // Belt Drive
		Belt = Riemen,
		Direct = Kupplung,
	}

	/// <summary>
	/// The number matches the digit after IE in each name, so IE3 is 3. ClassA reuses IE3, ClassB3
	/// reuses IE2, and Undefined is the default 0.
	/// </summary>
	public enum enEfficClass
	{
		Undefined = 0,
		IE2 = 2,
		IE3 = 3,
		IE4_min = 4,
		ClassA = IE3,
		ClassB3 = IE2,
	}

	/**
	 * Enum Class: enExternalOilCooling
	 * 
	 * Description: Enum values for determining External Oil Cooler
	 * 
	 * Values:
	 * 
		enExternalOilCooling.Auto
		enExternalOilCooling.MaxGasTemp
		enExternalOilCooling.OilInjectionTemp

	*/
	public enum enExternalOilCooling
	{ 
		/// <summary>
		/// OilInjectionTemp follows MaxGasTemp and is 3. OilTemp is its alias, and notinstalled
		/// shares 0 with Auto.
		/// </summary>
		Auto,
		ConstantInjection = 1,
		MaxGasTemp = 2,
		OilInjectionTemp,
		OilTemp = OilInjectionTemp,
		notinstalled = Auto,
	};

	/// <summary>
	/// Only WithoutFC (0), Internal (1), External (2), FC30Hz (3) and mit_Bypass (4) carry distinct
	/// values. Every other name is an alias, and most of them map to WithoutFC.
	/// </summary>
	public enum enFCType
	{
		WithoutFC,
		Internal,
		External,
		FC30Hz,
		mit_Bypass,
		AllStages = Internal,
		FC0 = WithoutFC,
		FcBox = External,
		NONE = WithoutFC,
		NoFC = WithoutFC,
		None = WithoutFC,
		OnOff = WithoutFC,
		OnOffMotorOnly = WithoutFC,
		Standard = Internal,
		We_dont_use = WithoutFC,
		ohne = WithoutFC,
		ohne_FC = WithoutFC,
	}

	[Flags]
	public enum enFlags
	{
		/// <summary>
		/// Each CalcWith member occupies one bit. The bits 2048, 4096 and 8192 have no CalcWith
		/// name and are named only by the CO2 members further down.
		/// </summary>
		CalcWithIPUnits = 1,
		CalcWithCapacity = 2,
		CalcWithSuperheat = 4,
		CalcWithUsefulSuperheat = 8,
		CalcWithSubcooling = 16,
		CalcWithSubcooler = 32,
		CalcWithSeaWater = 64,
		CalcWithMiddleTemp = 128,
		CalcWithFan = 256,
		CalcWithTandem = 512,
		CalcWithDesuperheater = 1024,

		CalcWithExpansion = 16384,
		CalcWithLPDrop = 32768,
		CalcWithHPDrop = 65536,
		CalcWithEcoStar = 131072,
		CalcWithHeatPump = 262144,
		IncludeSubcooler = 524288,
		/// <summary>
		/// SkipNormCalc is bit 27, CalcWithOEM is bit 28 and CalcWithBIM is bit 30. Bit 29 has no
		/// member.
		/// </summary>
		SkipNormCalc = 134217728,
		CalcWithOEM = 268435456,
		CalcWithBIM = 1073741824,

		/// <summary>
		/// Standard is the empty mask. With no bits set, every zero-valued option below applies at
		/// the same time.
		/// </summary>
		Standard = 0,

		/// <summary>
		/// Zero-valued names describe the state when a bit is off, such as SIUnits paired with
		/// IPUnits = 1. HasFlag with any of them is always true, so they can only be checked by
		/// testing that the paired bit is clear. Example: IPUnits | WithSubcooler is 33, and it
		/// still counts as Dewpoint because bit 128 is clear.
		/// </summary>
		SIUnits = 0,
		IPUnits = 1,
		PreselectType = 0,
		PreselectCapa = 2,
		SuctionTempAbs = 0,
		SuctionTempRel = 4,
		WithoutUsefulSuperheat = 0,
		WithUsefulSuperheat = 8,
		LiquidTempAbs = 0,
		LiquidTempRel = 16,
		WithoutSubcooler = 0,
		WithSubcooler = 32,
		Seawater = 64,
		Dewpoint = 0,
		MiddleTemp = 128,
		WithFan = 256,
		OnlySingleCompr = 0,
		OnlyTandemCompr = 512,
		CO2HighPressure = 2048,
		CO2Sideload = 4096,
		CO2Iwt = 8192,
		ExpandedLimits = 16384,
		LPDrop = 32768,
		HPDrop = 65536,
		P_I_Normal = 0,
		P_I_EcoStar = 131072,
		CoolingCompr = 0,
		Heatpump = 262144,
		IncludeSubcooler_i = 524288,
		SkipNormCalculation = 134217728,
		OEM = 268435456,
		BIM = 1073741824,
		/// <summary>
		/// These readable names reuse bits defined above. For example, TwinComp equals
		/// CalcWithTandem (512), ImperialUnits equals CalcWithIPUnits (1), and EnhancedLimits
		/// equals ExpandedLimits (16384).
		/// </summary>
		BaseIsAverageTemp = CalcWithMiddleTemp,
		BimEnabled = CalcWithBIM,
		EnhancedLimits = ExpandedLimits,
		GasOverheat = CalcWithSuperheat,
		ImperialUnits = CalcWithIPUnits,
		LiquidCooling = CalcWithSubcooling,
		OemDisabled = CalcWithOEM,
		OverheatEnabled = CalcWithUsefulSuperheat,
		PiEcoStar = CalcWithEcoStar,
		PreselectPower = CalcWithCapacity,
		TwinComp = CalcWithTandem,
		WithoutNormCalcualtion = SkipNormCalc,
	}

	public enum enHost
	{
		WinSW,
		WebSrv,
	}

	public enum enIcon
	{
		projectOpenSave,
		captab,
		parallel,
		eer,
		acc,
		calculate,
		lot,
		lotMulti,
		Benchmark,
		CalcEna2,
		CalcEna3,
		CompactInfo,
		CompatibilityTable,
		IC_Clear,
		IC_InpErr,
		IC_OutCalc,
		IC_OutPar,
		IC_Param,
		IC_Start,
		List_AltUsefulData,
		List_Tender_Sep,
		oil,
		Accessories = acc,
	}

	/// <summary>
	/// Serializers that write an enum as its underlying integer store these positions. Reordering
	/// the languages would therefore change what stored values mean.
	/// </summary>
	[Serializable]
	public enum enLanguage
	{
		/// <summary>
		/// Count follows the fourteen languages and equals 14. It can size per-language arrays
		/// while naming no language itself.
		/// </summary>
		CN, DE, EN, ES, FR, ID, IT, JP, KO, PT, RU, VN, FI, TH, Count
	}

	public enum enLiqTempMode
	{
		LiquidTemp,
		LiquidSubcooling,
		HHK_GasCoolOutl,
		AT_DEW,
		Manuell,
		PREDEF,
		Quality,
		RELATIVE,
		twltTCritical,
		Offset = LiquidSubcooling,
	}

	/**
	 * Enum Class: enLiqTempSubcMode
	 * 
	 * Description: Enum values for calculation method of Subcooling
	 * 
	 * Values:
	 * 
	 * enLiqTempSubcMode.LiquidTempSC	- Liquid temperature for Subcooling
	 * enLiqTempSubcMode.LiquidSubcSC	- Liquid Subcooling
	 * enLiqTempSubcMode.HSCS_Auto		- Hot Subcooling
	 * enLiqTempSubcMode.HSCS_DeltaTEco - Hot Subcooling ΔT ECO
	*/
	public enum enLiqTempSubcMode
	{ 
		LiquidTempSC, 
		LiquidSubcSC,
		HSCS_Auto, 
		HSCS_DeltaTEco,
		BubbleTemp,
		Condenser_Outlet,
		DiffCond,
		MasterSlaveSubcooledValues,
		SmallerTL,
		TSC_Return,
		twltsNone,
		twltsTCritical,
		/// <summary>
		/// Offset aliases LiquidSubcSC (1). The last distinct value is twltsTCritical at 11.
		/// </summary>
		Offset = LiquidSubcSC,
	};

	public enum enLiquidReceiverOption
	{
		Auto,
		CoolingPower,
		RefrigerantMass
	}

	public enum enLoggingEvents
	{
		SESS_START,
		SESS_MYBITZER,
		CALC_SINGLE,
		CALC_CAPTAB,
		CALC_POLYNM,
		CALC_EER,
		CALC_PAR,
		CALC_SEPR,
		PDF_SINGLE,
		PDF_CAPTAB,
		CSV_CAPTAB,
		CSV_POLYNM,
		CSV_SINGLE,
		CSV_PAREER,
		Browser_Results,
		Calc,
		CalcCal,
		CalcCondensing,
		CalcCount,
		CalcTime,
		CalcTime_Calc,
		Calculate,
		Calculation,
		CalculationEER,
		CalculationStart,
		ErrorCalc,
		FastCalculation,
		LSH_DesignLSH,
		LSH_SEER,
		LogEvent_start_calculation,
		MainCalculation,
		OfflineSelection,
		Output_Excel,
		PolynomialCalculated,
		Print_COP_EER_COP,
		Print_CapTab,
		Print_OpPtTab,
		SEPRCalculation,
		ShowResult,
		SingleCapTablesPrinted,
		StartCalc,
		SuccessCalc,
		WarningCalc,
	}

	public enum enMethod			// Calculation Method
	{
		cooling,				// Kühlung
		heatpump,				// Wärmepumpe
		CAPACITY,
		Factory_Data,
		OP_Performance,
		Product,
		cond_temp,
	}

	/// <summary>
	/// Values are spaced by module, with the accessory members at 6101 to 6107. The polynomial and
	/// SEER wrappers send the cast number as the module input, and the polynomial wrapper branches
	/// on CS (1800) and OHK (1200). These numbers therefore carry meaning outside this file.
	/// </summary>
	[Serializable]
	public enum enModulID
	{
		HHK = 1100,
		OHK = 1200,
		OHF = 1250,
		SHK = 1300,
		ZOK = 1400,
		HSC = 1500,
		HS = 1600,
		OS = 1700,
		CS = 1800,
		ESC = 1900,
		LH = 5100,
		LSH = 5300,
		WV = 6100,
		ACC_FS = 6101,
		ACC_CP = 6102,
		ACC_OA = 6103,
		ACC_OC = 6104,
		ACC_WV = 6105,
		ACC_FI = 6106,
		ACC_IQ = 6107,
		TORNEVAN = 7000,
		CO2 = 8000,
		/// <summary>
		/// Members after CO2 continue from 8000, so ABESimCompBuck is 8001. modulFHHC is an alias
		/// of CO2 and adds no value.
		/// </summary>
		ABESimCompBuck,
		ABESimPAR,
		ABESimSelection,
		ABESimTran,
		ADDR,
		COMPAX,
		EFI,
		EconomizerRack,
		HGX4P,
		HP,
		KB,
		NT_CO2_Container,
		NT_CO2_F_Control,
		NT_CO2_Pump,
		ParallelRack,
		RP,
		Screw_Compact,
		Screw_CompactPlus,
		Screw_ECOJET,
		Screw_Eco,
		Screw_Modular,
		Screw_Standard,
		TechDataBuilder,
		U8console,
		VI,
		VI_hermetic,
		VI_open,
		VI_semihermetic,
		modulGLHH,
		twidA08,
		twidB04,
		twidC06,
		twidCO2,
		twidD06,
		twidE06,
		twidF06,
		twidV14,
		twidXX,
		modulFHHC = CO2,
	}

	/// <summary>
	/// The S* and Standard aliases map onto Motor1 to Motor3. NA and None share 0 with All.
	/// </summary>
	public enum enMotorSeries
	{
		All,
		Motor1,
		Motor2,
		Motor3,
		HighEff,
		HighEff2,
		HighStart,
		MotorSeries1 = Motor1,
		MotorSeries2 = Motor2,
		MotorSeries3 = Motor3,
		NA = All,
		None = All,
		SE = Motor3,
		SH = Motor2,
		SK = Motor1,
		Standard = Motor1,
	}

	/// <summary>
	/// PM is pinned at 6, which leaves 5 unnamed. The members after it run on from 7, so Dahlander
	/// is 7 and timDirect is 14.
	/// </summary>
	public enum enMotorWindingType
	{
		undefined,
		Dreieck,
		Stern,
		PW,
		Asynchron,
		PM = 6,
		Dahlander,
		Direct,
		OnlyMotor,
		PartWinding50_60Hz,
		Roth,
		Single,
		StarDelta50_60Hz,
		timDirect,
		Delta = Dreieck,
		PartWind = PW,
		PartWinding = PW,
		Standard = Dreieck,
		Star = Stern,
		Unknown = undefined,
	}

	public enum enOpMode            // OperatingModes
	{
		undefined,					  //0
		Auto,
		Standard,
		Standard1,                  // Standard Stufe 1
		HHK_StdSLA,
		HHK_VaricSLB,
		HHK_CIC,
		HHK_Booster,
		HHK_BoosterR22,
		HHK_BoosterR404A,
		HHK_CO2subcr,
		HHK_CO2transcr,
		HSCS_Standard,
		HSCS_ECO,                  // Eco
		HSCS_FU,                   // Free Cooling

		LHV_eco,
		LHV_quiet,

		HHK_RI,
		Ejec_Control,
		B22,
		B404A,
		Booster_407_BLEED,
		Booster_BLEED,
		CI,
		CR,
		CompEvaporator,
		Compr,
		Compressor,
		CompressorPlusFan,
		ED,
		EH2,
		Economizer,
		Economizer_22_SILENT,
		H2O_45C,
		HHK_CO2_TC_Band,
		HighTempBoosterCI,
		LOWESTTEMP_NCH,
		LTR134a,
		Low_Temp_2HE,
		Low_Temp_NCH,
		MaxCplSilent_407,
		MaxCpl_407,
		MixedPH,
		Mode11,
		Mode2,
		NH3Os,
		OP_Cooling,
		OP_Cooling_Heating,
		OP_Heating,
		OTC,
		PressOpti,
		R290,
		SaturatedCondensing,
		Standard_2HE,
		Standard_IPH,
		Standard_NCH,
		Supercooling,
		TK,
		VC,
		VI,
		twopHeatPump,
		/// <summary>
		/// HK, HFC_HHKF and Transcritical are aliases of HHK_CO2transcr (11). KA, HFC_HHK and
		/// OpMode_IHX_RT are aliases of HHK_CO2subcr (10).
		/// </summary>
		HK = HHK_CO2transcr,
		HFC_HHKF = HHK_CO2transcr,
		Transcritical = HHK_CO2transcr,
		KA = HHK_CO2subcr,
		HFC_HHK = HHK_CO2subcr,
		OpMode_IHX_RT = HHK_CO2subcr,
	}

	public enum enOptWithOrWithout
	{
		IncludeAll,
		OnlyWithout,
		OnlyWith,
		ALL = IncludeAll,
		WITH = OnlyWith,
		WITHOUT = OnlyWithout,
	}

	public enum enPowCtrlType
	{
		None,
		CRSteps,
		CRStepless,
		FIInternal,
		FIExternal,
		CR2,
		Comprisor_em,
		DirectSpeedcontrol,
		LeadControl,
		Percentage,
		Stepped,
		Stern_Dreieck,
		VSD8bar,
		bypass,
		/// <summary>
		/// Enable50Hz and PowCtrl_E both equal FIExternal (4).
		/// </summary>
		Enable50Hz = FIExternal,
		PowCtrl_E = FIExternal,
	}

	/// <summary>
	/// Numbering starts at 1, so the default value 0 has no name. f50Hz_60Hz follows Hertz60UL as
	/// 5, and every alias maps to Hertz50 or Hertz60.
	/// </summary>
	public enum enPowerFrequence
	{
		Hertz50 = 1,
		Hertz60 = 2,
		Hertz50UL = 3,
		Hertz60UL = 4,
		f50Hz_60Hz,
		twfreq273Hz,
		twfreq333Hz,
		Freq50Hz = Hertz50,
		Freq60Hz = Hertz60,
		f50Hz = Hertz50,
		plain_50_Hz = Hertz50,
		plus_60_Hz = Hertz60,
		twfreq50Hz = Hertz50,
		twfreq60Hz = Hertz60,
	}

	public enum enProductFilter
	{
		OnlyVaripackCompr,
		FI4,
		Standard,           // no filter (window, accessory mode)
	}

	public enum enRef
	{
		/// <summary>
		/// undefined is 0, so a default refrigerant value is undefined and R12 starts at 1. Each
		/// member's number comes from its position in the list.
		/// </summary>
		undefined,
		R12,
		R22,
		R134a,
		R502,
		R404A,
		R507A,
		R717,
		R407C,
		R410A,
		R744,
		R290,
		R1270,
		R407A,
		R407F,
		R448A,
		R449A,
		R450A,
		R513A,
		R1234ze,
		R1234yf,
		R454B,
		R32,
		R452B,
		R454C,
		R455A,
		R515B,
		LowGWP,
		NH3,
		R125,
		R143a,
		R227ea,
		R23,
		R417A,
		R427A,
		R452A,
		R454A,
		R459A,
		R466A,
		R512A,
		R517A,
		TKFOURONE,
		twrRefFluidOperating,
	}

	public enum enSchemaPoint
	{
		/// <summary>
		/// PlainText is 0. The upper-case names at the end are aliases of the lower-case point
		/// names, so T1 and t1 are the same value.
		/// </summary>
		PlainText,

		note,
		t1,
		t3,
		t5,
		tamb,			// Umgebung
		t7,
		t8,
		t9,
		t10,
		t21,
		t31,
		tLI,
		tI,
		tWI,
		tWO,
		tcout,			// Condenser Outlet
		tTL,
		CC_AIRTEMPIN,
		CC_AIRTEMPTOUT,
		CC_COND,
		CircuitBoard,
		Compr,
		Condens,
		Condenser,
		Denst,
		Discharge,
		ECO,
		Economizer,
		Entspan,
		Evaporator,
		Evaporator2,
		Fan,
		K1,
		K2,
		K4,
		K5,
		K6,
		K8,
		K9,
		LiquidInj,
		LiquidLink,
		MotorCool,
		Point1,
		Point2,
		Point3,
		Point4,
		Point6,
		Point8,
		Point9,
		Receiver,
		Receiver2,
		SA_MANOMVALVE_HP,
		SP_PD,
		SP_PS,
		SP_TC,
		SP_TDCH,
		SP_TEVNORB,
		SP_TH,
		SP_TL,
		SP_TSUC,
		SP_TSUCECO,
		SUC_T3_LP,
		Subcooler,
		SubcoolerH,
		SubcoolerIn,
		Suction,
		T0,
		T1_Oil,
		T1_R,
		T2,
		T3_ECO,
		T4,
		T6,
		TC,
		TD,
		TS,
		ThermoSyphon,
		Title,
		Ts_L,
		Ts_R,
		VBE,
		Verdampf,
		optECO,
		optFL,
		optLI,
		optOilK,
		optTG,
		pECOSaugLin,
		pECOin,
		pECOinECO,
		pEcoSucc,
		pHeissgas,
		pLiqFromCond,
		pLiqInj,
		pLiquid,
		pOilInj,
		pSauggas,
		pSauggasECO,
		T1 = t1,
		T10 = t10,
		T21 = t21,
		T3 = t3,
		T31 = t31,
		T5 = t5,
		T7 = t7,
		T8 = t8,
		T9 = t9,
		TI = tI,
		TL = tTL,
		TLI = tLI,
		TWI = tWI,
		TWO = tWO,
		Tamb = tamb,
	}

	
	/**
	 * Enum Class: enSeries
	 * 
	 * Description: Enum values for different refrigerants connected with compressor series
	 * 
	 * Values:
	 * 
		enSeries.Standard 
		enSeries.Auto
		enSeries.HHK_VARISPEED
		enSeries.HHK_StdVARISPEED
		enSeries.HHK_ME
		enSeries.HHK_EXTFU 
		enSeries.HHK_MEEXTFU 
		enSeries.OHK_WA 
		enSeries.HS_HSK 
		enSeries.HS_HSN 
		enSeries.OS_OSK 
		enSeries.OS_OSN
		enSeries.OS_OSHA 
		enSeries.CS_CSH
		enSeries.CS_CSW
		enSeries.CS_CSVH
		enSeries.ESC_ESSerie 
		enSeries.ESC_ORBIT 
		enSeries.ESC_ORBITBoreal 
		enSeries.ESC_ELH 
		enSeries.LH_LH 
		enSeries.LH_LHZ 
		enSeries.LH_LHQ
		enSeries.LH_LD 
		enSeries.LH_LHV 
		enSeries.WV_Seawater 
		enSeries.HHK_TEU 
		enSeries.ESC_ORBITPlus 
		enSeries.ESC_ORBITFIT
		enSeries.CS_CSVW
		enSeries.LH_LHL
		enSeries.CS_CSH6
		enSeries.HDV
		enSeries.All
	 */
	public enum enSeries
	{
		/// <summary>
		/// CS_CSVH (15) and CS_CSVW (29) are compared directly in the polynomial wrapper. For the
		/// CS module, these two series make the capacity-regulation input come from the converter
		/// motor frequency instead of the capacity regulation setting.
		/// </summary>
		Standard,
		Auto,
		HHK_VARISPEED,
		HHK_StdVARISPEED,
		HHK_ME,
		HHK_EXTFU,
		HHK_MEEXTFU,
		OHK_WA,
		HS_HSK,
		HS_HSN,
		OS_OSK,
		OS_OSN,
		OS_OSHA,
		CS_CSH,
		CS_CSW,
		CS_CSVH,
		ESC_ESSerie,
		ESC_ORBIT,
		ESC_ORBITBoreal,
		ESC_ELH,
		LH_LH,
		LH_LHZ,
		LH_LHQ,
		LH_LD,
		LH_LHV,
		WV_Seawater,
		HHK_TEU,
		ESC_ORBITPlus,
		ESC_ORBITFIT,
		CS_CSVW,
		LH_LHL,
		CS_CSH6,
		CS_CSHP,
		WV_P,
		WV_P_Seawater,
		HDV,
		All,
		CS_CSW6,
		BOA659,
		CDS,
		CH,
		CHZ,
		COMBI,
		ECT,
		FHX40,
		HG,
		HG_N,
		HK,
		HP_N,
		LB1,
		LHP,
		LHX,
		MT_N,
		NH3,
		None,
		OCT,
		OPEN,
		OS,
		RBC,
		RBC_N,
		T67,
		TE,
		V3,
		VM3,
		twsOctagonalrib_CWH_EXC,
		twsOctagonalrib_CWM_III_EXC,
		xFD,
	}

	public enum enSqlDB
	{
		DbUser,
		DbData,
		// 004's names of the same data: on the desktop all of it is the one data file (DbData); PROJECTS is the user data
		CompressorData = DbData,
		ProductDB = DbData,
		Product = DbData,
		Gallaria = DbData,
		CareLink = DbData,
		LimAppDB = DbData,
		TecDoc = DbData,
		IQNET = DbData,
		Main = DbData,
		BITZERDATA = DbData,
		PROJECTS = DbUser,
	}

	public enum enSqlResType
	{
		Int,
		Str,
		Dbl,
		Bool,
		DateTime,
		Null,
	}

	public enum enSubcMethod
	{
		/// <summary>
		/// The SEER wrapper compares only against ECO (1). With ECO, the subcooler temperature is
		/// passed as the economizer outlet input; otherwise that input is 0.0.
		/// </summary>
		Standard,
		ECO,
		naturalSC,
		externalSC,
		innerHtEx,
		openFlashV,
		openECO,
		closedEco,
		Ambient,
		Cond,
		DTsc,
		GK,
		LiquidProp,
		MasterSlave,
		Miximum,
		OilHeatEx,
		Restratio,
		Subcool,
		TLiquid,
		Temp,
		Tiquid,
		USER,
		degrees,
		twscAirTemp,
		twscElectric,
	}

	public enum enSucTempMode
	{
		SuctionTemp,
		SuctionSuperheat,
		AT_EVAP,
		ClosingRange,
		Evaporation,
		ExFactory,
		IncludeSubcool,
		OilRet,
		PREDEF,
		SAT,
		Saturation,
		TempSuction_EVI,
		USEFUL,
		caldef,
		twstTempSaturation,
	}

	/**
	 * Enum Class: enSystemDesign
	 * 
	 * Description: Enum values for refrigerant system design with medium/low temperature or 
	 *				cascade of mixture refrigerants and flash gas/Gustav-Lorentzen cycle.
	 * 
	 * Values:
	 * 
	 *	 enSystemDesign.CO2Flashgas  - CO2 / Flash gas system design
	 *   enSystemDesign.CO2GustavLorentzen - CO2 / Gustav-Lorentzen system design	
	*/
    public enum enSystemDesign
    { 
		CO2Flashgas, 
		CO2GustavLorentzen,
		CO2,
		Subcooling,
		Subcritical,
		sdIAValve,
	};

	public enum enTabView
	{
		RES = 0,				// Calculation result
		LIM,					// Limits and warnings
		DAT,					// Input Data
		DIM,					// Dimensions
		INF,					// TORDALIO Online instructions
		DOC,					// Documentation Viewer
		TAB,					// Electrical connection Diagram
		PHD,					// Pressure Enthalpy Diagram
		TRN,					// Training Display Debugging Values
		// the calculations' names of the capacity table view (TAB)
		CapTab = TAB,
		Capacity = TAB,
		CapacityTab = TAB,
		CoolingCapacity = TAB,
		Edit = TAB,
		PAR = TAB,
		RangeDiagrams = TAB,
		Refrigeration_CompressorTable = TAB,
		Summary = TAB,
	}

	public enum enTempDiffCondMode	  // Defined Condenser temperature differences
	{
		konstant,
		variabel
	}

	public enum enUnitConversion
	{
		/// <summary>
		/// Members come in forward and reverse pairs at consecutive numbers, each pair starting at
		/// an even value. value ^ 1 therefore gives the opposite direction: kW_kBtuh is 6 and
		/// kBtuh_kW is 7.
		/// </summary>
		Celsius_Fahrenh,
		Fahrenh_Celsius,
		bar_psi,
		psi_bar,
		Meter_Inch,
		Inch_Meter,
		kW_kBtuh,
		kBtuh_kW,
		kg_lb,
		lb_kg,
		Liter_floz,
		floz_Liter,
		m3h_cfm,
		cfm_m3h,
		m3h_cfh,
		cfh_m3h,
		kJ_kcal,
		kcal_kJ,
		kW_kcalh,
		kcalh_kW,
	}

	public enum enUnits
	{
		undefined,

		/// <summary>
		/// Base units sit on multiples of ten with their variants right after, such as T 50 and dT
		/// 51, or p 70 and pa 71. The unpinned members after rpm (150) run from pct 151 to
		/// wtUnitDensityMW 157.
		/// </summary>
		Q = 10,
		Q2,

		Pe = 20,
		I = 30,
		Hz = 40,

		T = 50,
		dT,

		m = 60,

		p = 70,
		pa,

		V = 81,
		V2,
		V3,

		Rw = 90,

		G = 100,

		Vol = 110,
		VolFl,

		Gew = 120,

		SEER = 130,
		
		U = 140,

		rpm = 150,

		pct,
		W,
		L,
		Pe2,
		Cp,
		Liter,
		wtUnitDensityMW,
		/// <summary>
		/// Every name from Ampere on is an alias, so converting a value back to text can return any
		/// of several spellings. Ratio, None and Dimensionless all equal undefined (0).
		/// </summary>
		Ampere = I,
		Cap = Q,
		Capacity = Q,
		Celsius = T,
		Change = pct,
		CoP = SEER,
		ComprRPM = rpm,
		DefaultOption = undefined,
		Dimensionless = undefined,
		FU = Hz,
		Freq = Hz,
		Frequence = Hz,
		Frequency = Hz,
		FrequencyHz = Hz,
		HeatCapacity = Q,
		Hertz = Hz,
		IntegerSmall = undefined,
		Load = pct,
		MassAndVolumeFlow = V2,
		MassF = m,
		Massflow_kg = m,
		None = undefined,
		OilVol = V,
		Percent = pct,
		PercentAmount = pct,
		Power = Pe,
		PowerHigh = Pe,
		Press = p,
		Pressure = p,
		PressureDiff = p,
		RPM = rpm,
		Ratio = undefined,
		ReTemp = dT,
		Resistance = Rw,
		SH = dT,
		SpecificHeatCapacity = Cp,
		SpeedC = rpm,
		SuperHeat = dT,
		Temp = T,
		Temp2 = T,
		TempDiff = dT,
		Temp_Catalog = T,
		Temperature = T,
		TemperatureT = T,
		Undefined = undefined,
		UnitFouling = Rw,
		Unit_Cap_small = Q2,
		Unit_Current = I,
		Unit_DiffTemp = dT,
		Unit_Frequ = Hz,
		Unit_Mass = Gew,
		Unit_Pressure_abs = pa,
		Unit_Temp = T,
		Unit_enthalpy = Q,
		Unit_power_W = Pe2,
		Unit_power_kW = Pe,
		Volume = Vol,
		VolumeFlow = V,
		WaterVol = V2,
		bar = p,
		dm3 = VolFl,
		frequ_hz = Hz,
		frequency = Hz,
		kWh = W,
		kg = Gew,
		kgph = m,
		mm3 = Vol,
		t = T,
		temp_C = T,
		temp_K_R = dT,
		temperature = T,
		ut_COP = SEER,
		ut_Current = I,
		ut_CylinderVol = Vol,
		ut_FrequencyRPM = rpm,
		ut_Hz = Hz,
		ut_J_Druck = p,
		ut_J_Druckdiff = p,
		ut_J_Temp = T,
		ut_J_TempDiff = dT,
		ut_K_HeatCap = Q,
		ut_Leistung = Pe,
		ut_Length = L,
		ut_Massenstrom = m,
		ut_None = undefined,
		ut_Percent = pct,
		ut_UnitLess = undefined,
		ut_VolFlow = V,
		ut_VolFlowWater = V2,
		ut_Voltage = U,
		wtUnitQ = Q,
		wtUnitT = T,
		wtUnitdT = dT,
	}

	/// <summary>
	/// SI is 0 and IP is 1, the same numbers as enFlags.SIUnits and enFlags.IPUnits.
	/// </summary>
	public enum enUnitSystem
	{
		SI,
		IP,
	}

	public enum enUsageType    // Übernommen von Application
	{
		Standard,        //  0   Standard
		/// <summary>
		/// The SEER wrapper sends 2 as its plant-type input for ChillerWC and 1 for any other
		/// usage.
		/// </summary>
		ChillerWC,       //  1   Chiller wassergekuehlt
		ChillerAC,       //  2   Chiller luftgekuehlt
		/// <summary>
		/// The SEPR wrapper sends 2 as its operating input for LowTemp and 1 otherwise.
		/// </summary>
		LowTemp,         //  3   Low Temperature
		MediumTemp,      //  4   Medium Temperature
		HighTemp,        //  5   High Temperature
		Auto,             //  6
		/// <summary>
		/// Brine continues the numbering at 7, and SWP is 11.
		/// </summary>
		Brine,
		Life,
		OffPeak,
		PerAv,
		SWP,
	}

	[Serializable]
	public enum enUserGroup
	{
		Standard,
		BIM,
		OEM,
		Renrotro,
		Zalvalin,
		Mivalio,
		TORNEVAN,
		/// <summary>
		/// Count is 7, the number of members declared before it. The seven members after it take 8
		/// to 14, and the four aliases map onto Standard and OEM.
		/// </summary>
		Count,
		Backoffice,
		Bt,
		Engineer,
		ExtExpert,
		GC_Coolselector,
		OneTordalio_Certified,
		UGrp_TORDALIO_Intern,
		OEM_Customer_User = OEM,
		TORDALIO_User = Standard,
		UG_Tordalio = Standard,
		UGrp_External_OEM = OEM,
	}

	public enum enWaterOutTempVolMode
	{
		WaterOutTemp = 0,
		VolumeFlow
	};

	public enum enWebserverMachine
	{
		undefined,
		DEV,
		TEST,
		LIVE,
	}
}

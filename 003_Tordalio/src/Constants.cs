using System;
using System.Windows.Forms;

namespace Tordalio
{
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
	};

	public enum UILogicButtonType
	{
		InfoButton,
		PlayButton,
	};

	public enum enAccIP
	{
		IP20 = 20,
		IP23 = 23,
		IP44 = 44,
		IP55 = 55,
		IP66 = 66,
		IP55_66 = 5566,
	};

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
	};


	public enum enAccOSDesign
	{
		auto,
		horiz,
		vert,
	}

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
	}

	public enum enTornevanApplication
	{
		All,
		MediumTemperature,
		LowTemperature,
	}

	public enum enTornevanMotorSetting
	{
		FixedPowerFrequence,
		VSD_25_60,
		VSD_20_70,
		VSD_25_50,
	}

	public enum enTornevanOilCoolerFlag
	{
		OutletTemp,
		Volume
	}

	public enum enTornevanVsdMode
	{
		Without,
		One,
		All,
		Auto,
	}

	public enum enAdditionalCooling
	{
		DefaultCooling,
		LiquidInjection,
		ExternalCooling,
	}

	public enum enBaseTemp
	{
		DewPoint,
		MiddleTemp,
	}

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
        SEPR      // SEPR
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
		undefined = -1,
		LT, 
		MT, 
		PA, 
		EJ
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
		LT = 1,
		MT = 2,
		PA = 4
	};

	public enum enComprKind
	{
		Single,
		Tandem,
		HHK_CO2Sub,
		HHK_CO2Trans
	}

	public enum enCondTempCapMode
	{
		CondTemp,
		CondCap
	}

	public enum enCoolant
	{
		Water,
		PropylenGlykol,
		EthylenGlyKol,
	}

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
	}

	public enum enCountryGroup
	{
		INT,
		US,
		EU,
		CN,
	}

	public enum enDefaultMotorID
	{
		Hertz50 = 100,
		Hertz50UL = 300,
		Hertz60 = 200,
		Hertz60UL = 400,
	}

	public enum enDriveType
	{
		Kupplung,             // Direct Drive
		Riemen,               // Belt Drive
	}

	public enum enEfficClass
	{
		Undefined = 0,
		IE2 = 2,
		IE3 = 3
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
		Auto,
		MaxGasTemp = 2,
		OilInjectionTemp
	};

	public enum enFCType
	{
		WithoutFC,
		Internal,
		External,
	}

	[Flags]
	public enum enFlags
	{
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
		SkipNormCalc = 134217728,
		CalcWithOEM = 268435456,
		CalcWithBIM = 1073741824,

		Standard = 0,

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
		BIM = 1073741824
	}

	public enum enHost
	{
		WinSW,
		WebSrv,
	}

	public enum enIcon
	{
		projectOpenSave, captab, parallel, eer, acc, calculate, lot, lotMulti
	}

	[Serializable]
	public enum enLanguage
	{
		CN, DE, EN, ES, FR, ID, IT, JP, KO, PT, RU, VN, FI, TH, Count
	}

	public enum enLiqTempMode
	{
		LiquidTemp,
		LiquidSubcooling,
		HHK_GasCoolOutl,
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
		HSCS_DeltaTEco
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
		CSV_PAREER
	}

	public enum enMethod			// Calculation Method
	{
		cooling,				// Kühlung
		heatpump,				// Wärmepumpe
	}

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
	}

	public enum enMotorSeries
	{
		All,
		Motor1,
		Motor2,
		Motor3,
	}

	public enum enMotorWindingType
	{
		undefined,
		Dreieck,
		Stern,
		PW,
		Asynchron,
		PM = 6,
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
	}

	public enum enOptWithOrWithout
	{
		IncludeAll,
		OnlyWithout,
		OnlyWith,
	}

	public enum enPowCtrlType
	{
		None,
		CRSteps,
		CRStepless,
		FIInternal,
		FIExternal,
	}

	public enum enPowerFrequence
	{
		Hertz50 = 1,
		Hertz60 = 2,
		Hertz50UL = 3,
		Hertz60UL = 4,
	}

	public enum enProductFilter
	{
		OnlyVaripackCompr,
	}

	public enum enRef
	{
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
		R515B
	}

	public enum enSchemaPoint
	{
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
		tTL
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
	}

	public enum enSqlDB
	{
		DbUser,
		DbData,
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
		Standard,
		ECO,
		naturalSC,
		externalSC,
		innerHtEx,
		openFlashV,
		openECO,
		closedEco,
	}

	public enum enSucTempMode
	{
		SuctionTemp,
		SuctionSuperheat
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
		CO2GustavLorentzen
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
	}

	public enum enTempDiffCondMode	  // Defined Condenser temperature differences
	{
		konstant,
		variabel
	}

	public enum enUnitConversion
	{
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
		Liter
	}

	public enum enUnitSystem
	{
		SI,
		IP,
	}

	public enum enUsageType    // Übernommen von Application
	{
		Standard,        //  0   Standard
		ChillerWC,       //  1   Chiller wassergekuehlt
		ChillerAC,       //  2   Chiller luftgekuehlt
		LowTemp,         //  3   Low Temperature
		MediumTemp,      //  4   Medium Temperature
		HighTemp,        //  5   High Temperature
		Auto             //  6
	}

	[Serializable]
	public enum enUserGroup
	{
		Standard, BIM, OEM, Renrotro, Zalvalin, Mivalio, TORNEVAN, Count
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

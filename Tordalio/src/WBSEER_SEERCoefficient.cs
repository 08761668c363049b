using BelraNex;
using System;
using static Tordalio.CalculationInput;

namespace Tordalio
{
	/// <summary>
	/// Wrapper Klasse zur Berechnung des SEER.
	/// Kurzbeschreibung zu Aufruf und Parametern:
	///
	/// Function :	WBSEER_SEERCoefficient
	/// Purpose  :	SEER-Berechnung bei einer bestimmten Variante und/oder Berechnung des
	///				ESEER bzw. IPLV mit Variantenoptimierung bei Parallelschaltung
	///				oC bzw. oF abhängig von dem UnitFlag im Definition Input
	/// </summary>
	public class WBSEER_SEERCoefficient : TordalioFunction
	{
		/// <summary>
		/// Fehlermeldung in der DLL - nur bei Result != 0
		/// </summary>
		public string ErrorText { get { return Output.o_Err; } }

		/// <summary>
		/// Hint values come from the current Output, so they only mean something after Execute has
		/// run.
		/// </summary>
		public int Hint1 { get { return Output.o_Hint1; } }

		public int Hint2 { get { return Output.o_Hint2; } }

		private BelraNex.WBSEER_SEERCoefficient_Input Input { get; set; } = new BelraNex.WBSEER_SEERCoefficient_Input();

		public BelraNex.WBSEER_SEERCoefficient_Output Output { get; set; } = new BelraNex.WBSEER_SEERCoefficient_Output();

		//--------------------------------------------------------------------------------------------
		// Tordalio Funktionswrapper WBSEER_SEERCoefficient
		public WBSEER_SEERCoefficient(CalculationInput input, GlobalOptions options)
		{
			Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;     // Path to refrigerant files
			Input.i_NPath = GlobalOptions.PathToNameplateFiles;       // Path to nameplate files

			Input.i_Flags = input.Flags;								// Flags
			
			Input.i_Modul = (int)input.ModulID;											// Compressor type       u
			Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup); // Edition               u
			Input.i_Ref = Converter.Ref(input.Refrigerant, false);			// Refrigerant               u 
			Input.i_Serie = Converter.SeriesNo(input, false);				// Seriennummer              u

			//--- Berechnungsmethode und Anlagenart -----------------------------------
			Input.i_M = 0;															// Berechnungsmethode		 u
			// i_M stays 0 for any method other than ESEER (1) or IPLV (2).
			if (input.CalcMethod == enCalcMethod.ESEER) { Input.i_M = 1; }
			if (input.CalcMethod == enCalcMethod.IPLV) { Input.i_M = 2; }
			// Only ChillerWC maps to 2; every other usage type maps to 1.
			Input.i_CH = input.UsageType == enUsageType.ChillerWC ? 2 : 1;       // Anlagenart                u

			// Exactly four operating points are copied. SelPerOpPoints must hold at least four
			// entries, or the index throws.
			for (int n = 0; n < 4; n++)
			{
				Input.i_WFAry[n] = (double)input.SelPerOpPoints[n].Wght;               // Wichtung      u
				Input.i_T0Ary[n] = (double)input.SelPerOpPoints[n].Temp0;              // Verdampfungs- bzw. Soletemperatur     u
				Input.i_TIAry[n] = (double)input.SelPerOpPoints[n].TempCA;             // Wasser-, Luft- bzw. Kondensationstemperatur   u
			}

			//--- Varianten Preselection ----------------------------------------------
			if (input.ModePAR)
			{
				Input.i_NC1 = input.NumbOfCompr1;									// Anzahl der Verdichter 1Ps
				// At most four types are copied, because of the break at index 3. i_NC1 still
				// keeps the full NumbOfCompr1 count. A null Ctype leaves that slot as it was.
				for (int c = 0; c < Input.i_NC1; c++)
				{
					selpercomprdata comprdata = input.GetSelPerCompr(c, 1);
					if (comprdata.Ctype != null)
					{
						Input.i_TypAry1[c] = comprdata.Ctype;     // Verdichtertyp pro Verdichter
					}
					if (c == 3) { break; }
				}

				Input.i_NC2 = input.NumbOfCompr2;									// Anzahl der Verdichter 2Ps
				// Same four-entry limit as stage 1. i_NC2 keeps the full NumbOfCompr2 count.
				for (int c = 0; c < Input.i_NC2; c++)
				{
					selpercomprdata comprdata = input.GetSelPerCompr(c, 2);
					if (comprdata.Ctype != null)
					{
						Input.i_TypAry2[c] = comprdata.Ctype;     // Verdichtertyp pro Verdichter
					}
					if (c == 3) { break; }
				}
			}
			else
			{
				// Without parallel mode, there is a single compressor in stage 1 and none in stage
				// 2.
				Input.i_NC1 = 1;													// Anzahl der Verdichter 1Ps
				Input.i_TypAry1[0] = input.ComprType;     // Verdichtertyp pro Verdichter

				Input.i_NC2 = 0;													// Anzahl der Verdichter 2Ps
			}

			//--- Betriebsbedingungen -------------------------------------------------

			
			Input.i_Alt =  (int)input.TempDiffCondMode;											// Auslegung Temperaturdifferenz      u
			Input.i_DT = input.TempDiffCond;											// Temperaturdifferenz im Verfluessiger u
			Input.i_TS = input.TempSuction;											// Verdampfungstemperatur / Saugdruck      u
			Input.i_TM = Converter.TMDLLNo(input);										// Zwischentemperatur/Taupunkt     u
			// The same liquid temperature is repeated for all four operating points.
			Input.i_TLAry = new double[] { input.TempLiquid, input.TempLiquid, input.TempLiquid, input.TempLiquid };                                         // Fluessigkeitstemperatur v. Expansionsventil   u
			Input.i_TLC = input.TempLiquidSubc;											// Temperatur im Unterkuehler        u
			// i_TME is 2 in both branches. Only i_TLCE depends on ECO: it gets the subcooler
			// temperature, otherwise 0.0.
			if (input.SubcMethod == enSubcMethod.ECO)
			{
				Input.i_TME = 2;													// Berechnungsmethode          u
				Input.i_TLCE = input.TempLiquidSubc;									// Oelkühler-Austrittstemperatur/Ueberhitzer  u
			}
			else
			{
				Input.i_TME = 2;												// Berechnungsmethode          u
				Input.i_TLCE = 0.0;											    // Oelkühler-Austrittstemperatur/Ueberhitzer  u
			}
			Input.i_TOC = Converter.AddCoolingNo(input.CoolingMethod);									// Additional oilcooling          u
			Input.i_TOL = input.TempMaxDischrg;											// Highest discharge temperature  u
			Input.i_TN = input.TempUsefSuperh;											// Nutzueberhitzung          u
			// Pipe pressure losses are always passed as zero.
			Input.i_PDE = 0.0;															// pressure loss evaporator pipes
			Input.i_PDC = 0.0;															// pressure loss condensor pipes
			Input.i_Freq = (int)input.PowerFrequence;													// Netzfrequenz          u
			Input.i_OV = input.MotorVoltage;										// Operating voltage

			Input.i_FCF = input.FCMotorFrequence;										// frequency converter actual operating frequency
			Input.i_FCV = input.FCVoltage;
			Input.i_FCOF = input.FCPowerFrequence;
			Input.i_FCMV = input.FCMaxVoltage;

			Input.i_OP = Converter.OpModeDLLNo(input, false); 										// Operating mode        u
			Input.i_SP = (float)input.ComprRPM;
		}

		protected override void Execute()
		{
			//--- call function from Tordalio Remote module and store output
			Output = TordalioDLL.WBSEER_SEERCoefficient(Input);

			//--- store error in function base
			error = Output.result;
		}
	}
}

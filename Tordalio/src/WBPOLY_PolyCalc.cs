using System;
using BelraNex;

namespace Tordalio
{
	/// <summary>
	/// Wrapper Klasse zur Bestimmung von Polynomen für den Online-Rechner.
	/// Kurzbeschreibung zu Aufruf und Parametern:
	///
	/// Function :	WBPOLY_PolyCalc zur Polynombestimmung
	/// Purpose	 :	Berechnung der Polynomkoeffizienten für Tordalio-Verdichter bei einer bestimmten
	///				Auslegungsvariante
	/// </summary>
	public class WBPOLY_PolyCalc : TordalioFunction
	{
		/// <summary>
		/// Created up front so the constructor can assign the fields directly without allocating.
		/// </summary>
		public BelraNex.WBPOLY_PolyCalc_Input Input { get; set; } = new BelraNex.WBPOLY_PolyCalc_Input();

		public BelraNex.WBPOLY_PolyCalc_Output Output { get; set; } = new BelraNex.WBPOLY_PolyCalc_Output();

		//--------------------------------------------------------------------------------------------
		// Tordalio Funktionswrapper WBPOLY_PolyCalc
		public WBPOLY_PolyCalc(CalculationInput input, GlobalOptions options)
		{
			//--- WBPOLY_PolyCalc - Input -----------------------------------

			Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;       // Path to refrigerant files
			Input.i_NPath = GlobalOptions.PathToNameplateFiles;         // Path to nameplate files

			Input.i_Flags = input.Flags;							    // Flags
			Input.i_Method = (int)input.Method;							// Calculation method    u
			Input.i_Modul = (int)input.ModulID;							// Compressor type       u
			Input.i_Serie = Converter.SeriesNo(input, false);			// Series                u
			Input.i_Set = 0;											// Polynomials           u
			                                                                            
			Input.i_Typ = input.ComprType;								// Compressor type       u
			Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);		// Edition           u
			Input.i_Ref = Converter.Ref(input.Refrigerant, false);			// Refrigerant           u

			Input.i_TS = input.TempSuction;								// Suction temperatur    u
			Input.i_TL = input.TempLiquid;								// Liquid temperatur     u
			Input.i_TLC = input.TempLiquidSubc;							// Subcooler temperatur  u
			Input.i_TM = Converter.TMDLLNo(input);						// Dewpoint or middle    u
			Input.i_TN = input.TempUsefSuperh;							// Useful superheat      u

			Input.i_NET = input.MotorID;								// Motor Identification  u
			Input.i_DS = (int)input.MotorDesign;						// Winding type
			Input.i_OV = input.MotorVoltage;							// Operating voltage

			Input.i_FI = (int)input.FCType;
			Input.i_FCV = input.FCVoltage;
			Input.i_FCOF = input.FCPowerFrequence;
			Input.i_FCMV = input.FCMaxVoltage;

			Input.i_OP = Converter.OpModeDLLNo(input, false);			// Operating mode        u

			// CS series CSVH and CSVW fill i_CR from the motor frequency and i_FCF from the power
			// frequency. Every other CS series, and all other modules, use CapReg and the motor
			// frequency instead.
			if (input.ModulID == enModulID.CS)
			{
				if (input.Series == enSeries.CS_CSVH || input.Series == enSeries.CS_CSVW)
				{
					// Only the magnitude is passed on, so a negative input such as -50 arrives as
					// 50.
					Input.i_CR = Math.Abs(input.FCMotorFrequence);
					Input.i_FCF = input.FCPowerFrequence;       // frequency converter actual operating frequency
				}
				else
				{
					Input.i_CR = Math.Abs(input.CapReg);						// Capacity regulation   u
					Input.i_FCF = input.FCMotorFrequence;		// frequency converter actual operating frequency
				}
			}
			else
			{
				Input.i_CR = Math.Abs(input.CapReg);						// Capacity regulation   u
				Input.i_FCF = input.FCMotorFrequence;       // frequency converter actual operating frequency
			}


			// Only OHK with DriveIndiv false uses the motor speed. OHK with an individual drive
			// and all other modules use the compressor speed.
			if (input.ModulID == enModulID.OHK)
			{
				if (input.DriveIndiv == false)
				{
					//--- input for OHK --------------------------
					Input.i_MS = (float)input.MotorRPM;
				}
				else
				{
					//--- input for all other types --------------------------
					Input.i_MS = (float)input.ComprRPM;
				}
			}
			else
			{
				//--- input for all other types --------------------------
				Input.i_MS = (float)input.ComprRPM;
			}
		}

		/// <summary>
		/// Replaces Output with the object returned by the module. Error is taken from its result,
		/// so callers must read both after this call.
		/// </summary>
		protected override void Execute()
		{
			//--- call function from Tordalio Remote module and store output
			Output = TordalioDLL.WBPOLY_PolyCalc(Input);

			//--- store error in function base
			error = Output.result;
		}
	}
}

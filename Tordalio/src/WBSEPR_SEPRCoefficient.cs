using System;
using System.Linq;
using BelraNex;

namespace Tordalio
{
	/// <summary>
	/// Wrapper Klasse zur SEPR-Berechnung für den Online-Rechner.
	/// Kurzbeschreibung zu Aufruf und Parametern:
	///
	/// Function :	WBSEPR_SEPRCoefficient
	/// Purpose:	SEPR-Berechnung bei einer bestimmten Variante,
	///				oC bzw. oF abhängig von dem UnitFlag im Definition Input
	/// </summary>
	public class WBSEPR_SEPRCoefficient : TordalioFunction
	{
		public BelraNex.WBSEPR_SEPRCoefficient_Input Input { get; set; } = new BelraNex.WBSEPR_SEPRCoefficient_Input();

		public BelraNex.WBSEPR_SEPRCoefficient_Output Output { get; set; } = new BelraNex.WBSEPR_SEPRCoefficient_Output();


		//--------------------------------------------------------------------------------------------
		// Tordalio Funktionswrapper WBSEPR_SEPRCoefficient
		public WBSEPR_SEPRCoefficient(CalculationInput input, GlobalOptions options, WBSEPR_SEPRCoefficient_Input_QPArray[] QPArray)
		{
			Input.i_Flags = input.Flags;								// Flags

			// Only LowTemp maps to 2; every other usage type maps to 1.
			Input.i_Op = input.UsageType == enUsageType.LowTemp ? 2 : 1;
			// Always 0.25, independent of the input.
			Input.i_DF = 0.25;

			// Exactly seven entries are copied, and only Q0 and PE from each. QPArray must hold at
			// least seven entries, or the index throws.
			for (int c = 0; c < 7; c++)
			{
				Input.i_QPArray[c].Q0 = QPArray[c].Q0;
				Input.i_QPArray[c].PE = QPArray[c].PE;
			}
		}

		protected override void Execute()
		{
			//--- call function from Tordalio Remote module and store output
			Output = TordalioDLL.WBSEPR_SEPRCoefficient(Input);

			//--- store error in function base
			error = Output.result;
		}
	}
}

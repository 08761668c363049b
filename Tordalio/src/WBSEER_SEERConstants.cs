using System;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// Wrapper Klasse zur Bestimmung der SEER-Konstanten für den Online-Rechner.
    /// Kurzbeschreibung zu Aufruf und Parametern:
    /// 
    /// Function :	WBSEER_SEERConstants
    /// Purpose:	SEER-Konstanten  des Verfluessigungssatzes
    /// </summary>
    public class WBSEER_SEERConstants : TordalioFunction
    {
        public BelraNex.WBSEER_SEERConstants_Input Input { get; set; } = new BelraNex.WBSEER_SEERConstants_Input();

        public BelraNex.WBSEER_SEERConstants_Output Output { get; set; } = new BelraNex.WBSEER_SEERConstants_Output();

        //--------------------------------------------------------------------------------------------
        // Tordalio Funktionswrapper WBSEER_SEERConstants
        public WBSEER_SEERConstants(CalculationInput input)
        {
            // Flags is the only value taken from the input. Method and usage type are fixed below.
            Input.i_Flags = input.Flags;                                // Flags            

            // Both values are always 1 here, whatever the calculation input says.
            Input.i_M =  1;     // Berechnungsmethode		 u
            Input.i_CH = 1;     // Anlagenart                u
        }

        /// <summary>
        /// Replaces Output with the returned object. Error is copied from its result.
        /// </summary>
        protected override void Execute()
        {
            //--- call function from Tordalio Remote module and store output
            Output = TordalioDLL.WBSEER_SEERConstants(Input);

            //--- store error in function base
            error = Output.result;
        }
    }
}

/*
 * Requests the technical data of one compressor type from TordalioDLL.SHK_TechData. The type comes
 * from the compr argument rather than from input, while the edition code and motor ID come from
 * options and input.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Ausgabe der technischen Daten des Typs
    /// </summary>
    public class SHK_TechData : TordalioFunction
    {
        /// <summary>
        /// This is private, so callers see only Output.
        /// </summary>
        private BelraNex.SHK_TechData_Input Input { get; set; } = new BelraNex.SHK_TechData_Input();

        public BelraNex.SHK_TechData_Output Output { get; set; } = new BelraNex.SHK_TechData_Output();

        public SHK_TechData(CalculationInput input, GlobalOptions options, string compr)
        {
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = compr;
            Input.i_Net = input.MotorID;
        }


        protected override void Execute()
        {
            Output = TordalioDLL.SHK_TechData(Input);
            error = Output.result;
        }
    }
}

/*
 * Wraps the HS technical-data lookup. The constructor fills flags, edition, the compr argument as
 * type, the motor ID and the converter motor frequency, and Execute calls TordalioDLL.HS_TechData,
 * keeping Output and its result code in error.
 */
using BelraNex;
namespace Tordalio
{
    public class HS_TechData : TordalioFunction
    {
        public HS_TechData_Input Input { get; set; } = new HS_TechData_Input();
        public HS_TechData_Output Output { get; set; } = new HS_TechData_Output();

        public HS_TechData(CalculationInput input, GlobalOptions options, string compr)
        {
            Input.i_Flags = input.Flags;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = compr;
            Input.i_Net = input.MotorID;
            Input.i_FCF = input.FCMotorFrequence;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.HS_TechData(Input);
            error = Output.result;
        }
    }
}

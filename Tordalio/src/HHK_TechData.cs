/*
 * Wraps the HHK technical-data lookup. The constructor fills the edition, the compr argument (not
 * input.ComprType) and the motor ID, and Execute sends them to TordalioDLL.HHK_TechData, keeping
 * Output and its result code.
 */
using BelraNex;

namespace Tordalio
{
    public class HHK_TechData : TordalioFunction
    {
        public HHK_TechData_Input Input { get; set; } = new HHK_TechData_Input();
        public HHK_TechData_Output Output { get; set; } = new HHK_TechData_Output();

        public HHK_TechData(CalculationInput input, GlobalOptions options, string compr)
        {
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Typ = compr;
            Input.i_Net = input.MotorID;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.HHK_TechData(Input);
            error = Output.result;

        }
    }
}

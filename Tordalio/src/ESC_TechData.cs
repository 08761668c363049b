/*
 * Fetches technical data for one named compressor. The constructor fills ESC_TechData_Input with
 * edition, series, the given compressor type and the motor ID. Execute stores the output of the
 * ESC_TechData call and its result code in error.
 */
using System.Runtime.Serialization.Json;
using BelraNex;

namespace Tordalio
{
    public class ESC_TechData : TordalioFunction
    {
        public ESC_TechData_Input Input
        {
            get { return input; }
            set { input = value; }
        }
        public ESC_TechData_Output Output
        {
            get { return output; }
            set { output = value; }
        }

        private ESC_TechData_Input input = new ESC_TechData_Input();

        private ESC_TechData_Output output = new ESC_TechData_Output();

        public ESC_TechData(CalculationInput input, GlobalOptions options, string compr)
        {
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Serie = Converter.SeriesNo(input);
            // The type comes from compr, not input.ComprType, so any compressor can be queried
            // with the same input.
            Input.i_Typ = compr;
            Input.i_Net = input.MotorID;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.ESC_TechData(Input);
            error = Output.result;
        }
    }
}

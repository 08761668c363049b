
/*
 * Two wrappers each call a matching TordalioDLL routine with a BelraNex input record in Execute,
 * replace Output with the returned record and copy its result into error. SACP_Catalogue fills its
 * input from the calculation input; SACP_ShowCompressors' constructor sets nothing, so its Input
 * stays default unless a caller assigns it.
 */
namespace Tordalio
{
    public class SACP_Catalogue : TordalioFunction
    {
        public BelraNex.SACP_Catalogue_Input Input { get; set; } = new BelraNex.SACP_Catalogue_Input();
        public BelraNex.SACP_Catalogue_Output Output { get; set; } = new BelraNex.SACP_Catalogue_Output();

        public SACP_Catalogue(CalculationInput input, GlobalOptions options)
        {
            // Enums are sent as their underlying integers, so renumbering them changes the values
            // passed.
            Input.i_FU = (int)input.UsesFrequencyConverter;
            Input.i_App = (int)input.OperatingTemperatureRange;
            Input.i_CNum = input.CompressorCountSelection;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.SACP_Catalogue(Input);
            // The DLL's result code becomes this function's error.
            error = Output.result;
        }
    }

    public class SACP_ShowCompressors : TordalioFunction
    {
        public BelraNex.SACP_ShowCompressors_Input Input { get; set; } = new BelraNex.SACP_ShowCompressors_Input();
        public BelraNex.SACP_ShowCompressors_Output Output { get; set; } = new BelraNex.SACP_ShowCompressors_Output();

        public SACP_ShowCompressors(CalculationInput input, GlobalOptions options)
        {
            
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.SACP_ShowCompressors(Input);
            error = Output.result;
        }
    }
}

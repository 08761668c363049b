/*
 * Queries technical data for a compressor named by the caller, not the one in the calculation
 * input. It sends the edition code, flags and speed, and stores the output and result code when
 * Execute runs.
 */
namespace Tordalio
{
	public class OS_TechData : TordalioFunction
	{
		public BelraNex.OS_TechData_Input Input { get; set; } = new BelraNex.OS_TechData_Input();
		public BelraNex.OS_TechData_Output Output { get; set; } = new BelraNex.OS_TechData_Output();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public OS_TechData(CalculationInput input, GlobalOptions options, string compr)
		{
			Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
			Input.i_Flags = input.Flags;
			Input.i_Typ = compr;
			Input.i_SP = (float)input.ComprRPM;
		}

		/// <summary>
		/// Execute OS_TechData method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.OS_TechData(Input);
			error = Output.result;
		}
	}
}

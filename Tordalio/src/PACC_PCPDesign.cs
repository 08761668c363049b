/*
 * Runs the PACC_PCPDesign call for the compressor in the calculation input, using a motor value
 * supplied by the caller. Its properties read the error text and hints from the output, falling
 * back to empty text and 0 when Output is null.
 */
namespace Tordalio
{
	public class PACC_PCPDesign : TordalioFunction
	{
		public BelraNex.PACC_PCPDesign_Input Input { get; set; } = new BelraNex.PACC_PCPDesign_Input();
		public BelraNex.PACC_PCPDesign_Output Output { get; set; } = new BelraNex.PACC_PCPDesign_Output();

		public string ErrorText { get { return Output == null ? "" : Output.o_Err; } }
		public int Hint1 { get { return Output == null ? (int)0 : Output.o_Hint1; } }
		public int Hint2 { get { return Output == null ? (int)0 : Output.o_Hint2; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public PACC_PCPDesign(CalculationInput input, GlobalOptions options, double motperf)
		{
			Input.i_Flags = input.Flags;
			Input.i_Typ = input.ComprType;
			Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
			// In PAR mode Temp0 comes from the first selected operating point, so that list must
			// not be empty.
			Input.i_T0 = input.ModePAR ? input.SelPerOpPoints[0].Temp0 : input.Temp0;
			Input.i_MT = (float)motperf;
			Input.i_EC = (int)input.Acc_IP;
		}

		/// <summary>
		/// Execute PACC_PCPDesign method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.PACC_PCPDesign(Input);
			error = Output.result;
		}
	}
}

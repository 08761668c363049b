/*
 * Wraps the OHF design call. The constructor copies compressor type, edition code, refrigerant,
 * capacity, temperatures, speed and capacity regulation into the BelraNex input. Execute passes it
 * to TordalioDLL.OHF_Design and keeps the output and its result code.
 */
namespace Tordalio
{
	public class OHF_Design : TordalioFunction
	{
		public BelraNex.OHF_Design_Input Input { get; set; } = new BelraNex.OHF_Design_Input();
		public BelraNex.OHF_Design_Output Output { get; set; } = new BelraNex.OHF_Design_Output();

		public string ErrorText { get { return Output.o_Err; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public OHF_Design(CalculationInput input, GlobalOptions options)
		{
			Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
			Input.i_Flags = input.Flags;
			Input.i_Typ = input.ComprType;
			Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
			Input.i_Ref = Converter.Ref(input.Refrigerant, false);
			Input.i_Q = input.Capacity;
			Input.i_T0 = input.Temp0;
			Input.i_TC = input.TempCond;
			Input.i_TS = input.TempSuction;
			Input.i_TL = input.TempLiquid;
			Input.i_TN = input.TempUsefSuperh;
			// The compressor speed is narrowed to float for the input field.
			Input.i_SP = (float)input.ComprRPM;
			Input.i_CR = input.CapReg;
		}
		
		/// <summary>
		/// Execute OHF_Design  method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.OHF_Design(Input);
			error = Output.result;
		}
	}
}

/*
 * Prepares and runs the OS design call. The constructor maps the calculation input and options
 * into the BelraNex input and chooses the oil cooling fields by refrigerant. Execute passes the
 * input to TordalioDLL.OS_Design and keeps the output, whose error text and two hint codes are
 * exposed as properties.
 */
namespace Tordalio
{
	public class OS_Design : TordalioFunction
	{
		public BelraNex.OS_Design_Input Input { get; set; } = new BelraNex.OS_Design_Input();
		public BelraNex.OS_Design_Output Output { get; set; } = new BelraNex.OS_Design_Output();

		public string ErrorText { get { return Output.o_Err; } }
		public int Hint1 { get { return Output.o_Hint1; } }
		public int Hint2 { get { return Output.o_Hint2; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public OS_Design(CalculationInput input, GlobalOptions options)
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
			Input.i_TM = Converter.TMDLLNo(input);
			Input.i_TLC = input.TempLiquidSubc;

			// For any refrigerant except R717, the cooling method goes through
			// Converter.AddCoolingNo and i_TOL gets the maximum discharge temperature. For R717,
			// the external oil cooling enum is sent as its number, and i_TOL gets the matching
			// temperature, or 0.0 when the method has none.
			if (input.Refrigerant != enRef.R717)
			{
				Input.i_TOC = Converter.AddCoolingNo(input.CoolingMethod);
				Input.i_TOL = input.TempMaxDischrg;
			}
			else
			{
				Input.i_TOC = (int)input.ExternalOilCoolingMethod;

				switch (input.ExternalOilCoolingMethod)
				{
					case enExternalOilCooling.MaxGasTemp: Input.i_TOL = input.ExternalOilCoolingMaxGasTemp; break;
					case enExternalOilCooling.OilInjectionTemp: Input.i_TOL = input.ExternaltOilCoolingOilInjectionTemp; break;
					default: Input.i_TOL = 0.0; break;
				}
			}

			Input.i_TN = input.TempUsefSuperh;
			Input.i_OP = Converter.OpModeDLLNo(input, false);
			Input.i_SP = (float)input.ComprRPM;
			Input.i_CR = input.CapReg;
		}
		
		/// <summary>
		/// Execute OS_Design  method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.OS_Design(Input);
			error = Output.result;
		}
	}
}

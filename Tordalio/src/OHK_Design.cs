/*
 * Prepares and runs the OHK design call. The constructor fills the BelraNex input from the
 * calculation input and options and derives a drive mode that decides which drive values are sent.
 * Execute stores the output and its result code.
 */
namespace Tordalio
{
	public class OHK_Design : TordalioFunction
	{
		public BelraNex.OHK_Design_Input Input { get; set; } = new BelraNex.OHK_Design_Input();
		public BelraNex.OHK_Design_Output Output { get; set; } = new BelraNex.OHK_Design_Output();

		public string ErrorText { get { return Output.o_Err; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public OHK_Design(CalculationInput input, GlobalOptions options)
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

			// An individual drive gives mode 2, a Riemen drive 1, and anything else 0. The
			// diameter is sent only in mode 1, and compressor speed replaces motor speed only in
			// mode 2. Example: no individual drive with Riemen gives mode 1, MP = DriveDiameter
			// and MS = MotorRPM.
			if (input.DriveIndiv)
			{
				Input.i_OP = 2;
			}
			else
			{
				if (input.DriveType == enDriveType.Riemen)
				{
					Input.i_OP = 1;
				}
				else
				{
					Input.i_OP = 0;
				}
			}
			if (Input.i_OP == 1) { Input.i_MP = input.DriveDiameter; }
			else { Input.i_MP = 0.0f; }

			if (Input.i_OP == 2) { Input.i_MS = (float)input.ComprRPM; }
			else { Input.i_MS = input.MotorRPM; }
			Input.i_CR = input.CapReg;
		}
		
		/// <summary>
		/// Execute OHK_Design  method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.OHK_Design(Input);
			error = Output.result;
		}
	}
}

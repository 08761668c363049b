/*
 * Wraps three LWV calculations of TordalioDLL as TordalioFunction subclasses. Each class holds a
 * BelraNex input record, which the constructor fills, and an output record, which Execute
 * replaces. The constructor copies values from the CalculationInput into the input record; the two
 * checks also take values from an OpPointResult. Execute passes the record to the matching
 * TordalioDLL method, keeps the returned output and copies its result code into the inherited
 * error field. Output, ErrorText and Hint therefore hold computed values only after Execute has
 * run.
 */
using System;

namespace Tordalio
{
	public class LWV_CapacityCheck : TordalioFunction
	{
		public BelraNex.LWV_CapacityCheck_Input Input { get; set; } = new BelraNex.LWV_CapacityCheck_Input();
		public BelraNex.LWV_CapacityCheck_Output Output { get; set; } = new BelraNex.LWV_CapacityCheck_Output();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public LWV_CapacityCheck(CalculationInput input, GlobalOptions options, OpPointResult myres)
		{
			// The check takes compressor type and pass count from the operating-point result, not
			// from the user's input; only the flags come from the CalculationInput.
			Input.i_Flags = input.Flags;
			Input.i_Typ = myres.ComprType;
			Input.i_Pass = myres.PassCnt;
		}
		
		/// <summary>
		/// Execute LWV_CapacityCheck method
		/// </summary>
		protected override void Execute()
		{
			// The returned record replaces Output entirely, and error holds its result code
			// afterwards.
			Output = TordalioDLL.LWV_CapacityCheck(Input);
			error = Output.result;
		}
	}

	public class LWV_VolflowCheck : TordalioFunction
	{
		public BelraNex.LWV_VolflowCheck_Input Input { get; set; } = new BelraNex.LWV_VolflowCheck_Input();
		public BelraNex.LWV_VolflowCheck_Output Output { get; set; } = new BelraNex.LWV_VolflowCheck_Output();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public LWV_VolflowCheck(CalculationInput input, GlobalOptions options, OpPointResult myres)
		{
			Input.i_Flags = input.Flags;
			Input.i_Typ = myres.ComprType;
			Input.i_Pass = myres.PassCnt;
		}

		/// <summary>
		/// Execute LWV_VolflowCheck method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.LWV_VolflowCheck(Input);
			error = Output.result;
		}
	}


	public class LWV_Design : TordalioFunction
	{
		public BelraNex.LWV_Design_Input Input { get; set; } = new BelraNex.LWV_Design_Input();
		public BelraNex.LWV_Design_Output Output { get; set; } = new BelraNex.LWV_Design_Output();

		public string ErrorText { get { return Output.o_Err; } }

		public int Hint { get { return Output.o_Hint; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="input"></param>
		/// <param name="options"></param>
		public LWV_Design(CalculationInput input, GlobalOptions options)
		{
			Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
			Input.i_Flags = input.Flags;
			Input.i_Ref = Converter.Ref(input.Refrigerant, false);
			Input.i_Medium = Converter.CoolMedium(input.CoolingMedium);

			// With a preselected capacity no fixed compressor is sent: the type is an empty string
			// and the pass count 0, while both capacity and TempCond are passed.
			if (input.Flags_PreselCapa)
			{
				Input.i_QC = input.Capacity;
				Input.i_Typ = "";
				Input.i_Pass = 0;
				Input.i_TC = input.TempCond;
			}
			else
			{
				Input.i_Typ = input.ComprType;
				Input.i_Pass = input.PassCount;

				// Only one of i_TC and i_QC is filled, chosen by CondTempCapMode; the other is set
				// to 0.0.
				if (input.CondTempCapMode == enCondTempCapMode.CondTemp)
				{
					Input.i_TC = input.TempCond;
					Input.i_QC = 0.0;
				}
				else
				{
					Input.i_TC = 0.0;
					Input.i_QC = input.TempCond;
				}
			}

			Input.i_TWI = input.WaterInTemp;
			// The single WaterOutTempVol value goes to i_TWO or i_Vol depending on the mode, and
			// the other field gets 0.0. For example, VolumeFlow mode with 12.5 gives i_TWO 0.0 and
			// i_Vol 12.5.
			Input.i_TWO = (input.WaterOutTempVolMode == enWaterOutTempVolMode.WaterOutTemp) ? input.WaterOutTempVol : 0.0;
			Input.i_Vol = (input.WaterOutTempVolMode == enWaterOutTempVolMode.VolumeFlow) ? input.WaterOutTempVol : 0.0;
			Input.i_DTU = input.TempLiquid;
			Input.i_Ri = input.Fouling;
			Input.i_Conc = input.WaterConc;
		}

		/// <summary>
		/// Execute LWV_Design method
		/// </summary>
		protected override void Execute()
		{
			Output = TordalioDLL.LWV_Design(Input);
			error = Output.result;
		}
	}
}

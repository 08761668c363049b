/*
 * Runs an LLSH design calculation. The constructor fills LLSH_Design_Input from the calculation
 * input and options. Execute sends it to TordalioDLL.LLSH_Design and stores the result code in
 * error, while ErrorText and both hints read from the latest Output.
 */
using BelraNex;

namespace Tordalio
{
    public class LLSH_Design : TordalioFunction
    {
        public string ErrorText { get { return Output.o_Err; } }
        public int Hint1 { get { return Output.o_Hint1; } }
        public int Hint2 { get { return Output.o_Hint2; } }

        public LLSH_Design_Input Input { get; set; } = new LLSH_Design_Input();
        public LLSH_Design_Output Output { get; set; } = new LLSH_Design_Output();

        public LLSH_Design(CalculationInput input, GlobalOptions options)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_Flags = input.Flags;
            // The series is fixed at 1 here rather than derived through Converter.SeriesNo.
            Input.i_Serie = 1;
            Input.i_Typ = input.ComprType;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_Q = input.Capacity;
            Input.i_T0 = input.Temp0;
            Input.i_Tamb = input.TempAmbient;
            Input.i_TS = input.TempSuction;
            Input.i_TN = input.TempUsefSuperh;
            Input.i_Net = input.MotorID;
            Input.i_DS = (int)input.MotorDesign;
            Input.i_OV = input.MotorVoltage;
            // The converter fields and the operating mode are always sent as 0, whatever the input
            // holds.
            Input.i_FCF = 0;
            Input.i_FCV = 0;
            Input.i_FCOF = 0;
            Input.i_FCMV = 0;
            Input.i_OP = 0;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.LLSH_Design(Input);
            error = Output.result;
        }
    }
}

/*
 * Runs an LH design calculation. The constructor fills LH_Design_Input directly from the
 * calculation input and options. Execute passes it to TordalioDLL.LH_Design and stores the result
 * code in error. ErrorText and the three hints read straight from Output, so they show the latest
 * call's values, or the defaults of a fresh LH_Design_Output before any call.
 */
using BelraNex;

namespace Tordalio
{
    public class LH_Design : TordalioFunction
    {

        public string ErrorText { get { return Output.o_Err; } }
        public int Hint1 { get { return Output.o_Hint1; } }
        public int Hint2 { get { return Output.o_Hint2; } }
        public int Hint3 { get { return Output.o_Hint3; } }

        public LH_Design_Input Input { get; set; } = new LH_Design_Input();
        public LH_Design_Output Output { get; set; } = new LH_Design_Output();

        public LH_Design(CalculationInput input, GlobalOptions options)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_Flags = input.Flags;
            Input.i_Typ = input.ComprType;
            // For the EU country group the edition is fixed at 3; every other group takes
            // EditionDLL.
            Input.i_CC = options.CountryGroup == enCountryGroup.EU ? 3 : Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_Q = input.Capacity;
            Input.i_T0 = input.Temp0;
            Input.i_Tamb = input.TempAmbient;
            Input.i_TS = input.TempSuction;
            Input.i_TN = input.TempUsefSuperh;
            Input.i_OP = Converter.OpModeDLLNo(input);
            // CapReg is passed as is, sign included.
            Input.i_CR = input.CapReg;
            Input.i_Serie = Converter.SeriesNo(input);
            Input.i_Net = input.MotorID;
            Input.i_DS = (int)input.MotorDesign;
            Input.i_OV = input.MotorVoltage;
            Input.i_FI = (int)input.FCType;

            // The converter fields are filled only when a converter type is set, and i_OpF then
            // uses the converter form of OpModeDLLNo. Without a converter, all of them and i_OpF
            // are sent as 0.
            if (input.FCType != enFCType.WithoutFC)
            {
                Input.i_FCF = input.FCMotorFrequence;
                Input.i_FCV = input.MotorVoltage;
                Input.i_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
                Input.i_FCMV = input.FCMaxVoltage;
                Input.i_OpF = Converter.OpModeDLLNo(input, true);
            }
            else
            {
                Input.i_FCF = 0;
                Input.i_FCV = 0;
                Input.i_FCOF = 0;
                Input.i_FCMV = 0;
                Input.i_OpF = 0;
            }
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.LH_Design(Input);
            error = Output.result;
        }

    }
}

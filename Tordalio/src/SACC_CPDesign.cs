/*
 * Runs a compressor-related design call. The constructor fills Input from the compressor type, the
 * edition code, a motor figure passed by the caller and two enum settings. Execute hands Input to
 * TordalioDLL.SACC_CPDesign and stores Output and its result code. ErrorText and the hints return
 * "" and 0 if Output is null.
 */
using BelraNex;
using System;

namespace Tordalio
{
    public class SACC_CPDesign : TordalioFunction
    {
        public string ErrorText
        {
            get
            {
                if (Output == null) { return ""; }
                return Output.o_Err;
            }
        }

        public int Hint1
        {
            get
            {
                if (Output == null) { return 0; }
                return Output.o_Hint1;
            }
        }

        public int Hint2
        {
            get
            {
                if (Output == null) { return 0; }
                return Output.o_Hint2;
            }
        }


        public BelraNex.SACC_CPDesign_Input Input { get; set; } = new BelraNex.SACC_CPDesign_Input();
        public BelraNex.SACC_CPDesign_Output Output { get; set; } = new BelraNex.SACC_CPDesign_Output();


        public SACC_CPDesign(CalculationInput input, GlobalOptions options, double motperf)
        {
            Input.i_Typ = input.ComprType;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            // The motor figure is narrowed from double to float for the library field.
            Input.i_MT = (float)motperf;
            // Both enum settings are sent as their underlying integer values.
            Input.i_EC = (int)input.Acc_IP;
            Input.i_Eff = (int)input.MC_EfficClass;
        }




        protected override void Execute()
        {
            Output = TordalioDLL.SACC_CPDesign(Input);
            error = Output.result;
        }
    }
}

/*
 * Wraps the TordalioDLL.WBCFG_Interchange call. The constructor fills the input record directly
 * from a CalculationInput and an operating point number. Execute replaces Output with the call's
 * result and copies its result code to error. ErrorText and both hints read that Output, so before
 * Execute they show the default Output.
 */
using BelraNex;
using System;

namespace Tordalio
{
    public class WBCFG_Interchange : TordalioFunction
    {
        private WBCFG_Interchange_Input Input { get; set; } = new WBCFG_Interchange_Input();
        public WBCFG_Interchange_Output Output { get; set; } = new WBCFG_Interchange_Output();

        public string ErrorText
        {
            get
            {
                return Output.o_Err;
            }
        }

        public int Hint1
        {
            get
            {
                return Output.o_Hint1;
            }
        }

        public int Hint2
        {
            get
            {
                return Output.o_Hint2;
            }
        }

        public WBCFG_Interchange(CalculationInput input, int oppoint)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_Flags = input.Flags;
            Input.i_Module = (int)input.ModulID;
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            // In PAR mode oppoint counts from 1: oppoint 1 reads SelPerOpPoints[0], and a value
            // below 1 fails on the index. Outside PAR mode oppoint is ignored.
            if (input.ModePAR)
            {
                Input.i_T0 = input.SelPerOpPoints[oppoint - 1].Temp0;
            }
            else
            {
                Input.i_T0 = input.Temp0;
            }
            if (input.ModePAR)
            {
                Input.i_TC = input.SelPerOpPoints[oppoint - 1].TempCA;
            }
            else
            {
                Input.i_TC = input.TempCond;
            }
            Input.i_TN = input.TempUsefSuperh;
            Input.i_T2 = input.TempSuction;
            Input.i_TL1 = input.TempLiquid;
        }

        protected override void Execute()
        {

            Output = TordalioDLL.WBCFG_Interchange(Input);

            error = Output.result;
        }
    }
}

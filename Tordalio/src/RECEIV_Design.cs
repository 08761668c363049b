/*
 * Prepares and runs one design calculation for the accumulator described by the Acc_ fields of
 * CalculationInput. The constructor copies those fields, the refrigerant, the temperature and the
 * edition code into Input. Execute passes Input to TordalioDLL.RECEIV_Design and keeps the
 * returned Output and its result code. The three properties then read the error text and hint
 * numbers from that Output, so Input must be complete before Execute runs.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Sammler auslegen
    /// </summary>
    public class RECEIV_Design : TordalioFunction
    {
        public string ErrorText
        {
            get
            {
                // Returns "" instead of throwing if Output was set to null through its public
                // setter; the hint getters fall back to 0 in the same way.
                if(Output == null) { return ""; }
                return Output.o_Err;
            }
        }

        public int Hint1
        {
            get
            {
                if(Output == null) { return 0; }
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


        public BelraNex.RECEIV_Design_Input Input { get; set; } = new BelraNex.RECEIV_Design_Input();
        public BelraNex.RECEIV_Design_Output Output { get; set; } = new BelraNex.RECEIV_Design_Output();



        public RECEIV_Design(CalculationInput input, GlobalOptions options)
        {
            Input.i_Flags = input.Flags;
            // An empty type asks the library to pick the type itself. A given type clears the bit,
            // which matters because input.Flags may already carry it.
            if (string.IsNullOrEmpty(input.Acc_Type))
            {
                // automatic type selection
                Input.i_Flags = Input.i_Flags | (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
            }
            else
            {
                Input.i_Flags = Input.i_Flags & ~ (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
            }
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            // Acc_CapaVol true sends 1 and false sends 2.
            Input.i_Cycle = (input.Acc_CapaVol) ? 1 : 2;
            Input.i_NCp = input.Acc_CompCount;
            Input.i_CpTyp = input.ComprType;
            Input.i_RcTyp = input.Acc_Type;
            // This is 1 only for a vertical liquid receiver and 0 for every other kind.
            Input.i_Design = (input.Acc_Kind == enAccKind.LiqReceiverVert) ? 1 : 0;
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_Q = input.Acc_Capa;  
            Input.i_Ch = input.Acc_Vol;
            // In PAR mode the temperature comes from the first selected operating point, so
            // SelPerOpPoints must then hold at least one entry.
            Input.i_T0 = (input.ModePAR) ? input.SelPerOpPoints[0].Temp0 : input.Temp0;
        }




        protected override void Execute()
        {
            Output = TordalioDLL.RECEIV_Design(Input);
            // error holds the library's result code, and Output replaces the default instance
            // created by the initializer.
            error = Output.result;
        }

      
    }
}

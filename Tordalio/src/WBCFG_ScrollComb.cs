/*
 * Fills and runs the TordalioDLL.WBCFG_ScrollComb call for one compressor combination of a
 * circuit. Series and edition numbers come from Converter and the options, and the result code
 * goes to error.
 */
using BelraNex;
using System;

namespace Tordalio
{
    public class WBCFG_ScrollComb : TordalioFunction
    {
        public WBCFG_ScrollComb_Input Input { get; set; } = new WBCFG_ScrollComb_Input();
        public WBCFG_ScrollComb_Output Output { get; set; } = new WBCFG_ScrollComb_Output();

        public WBCFG_ScrollComb(CalculationInput input, GlobalOptions options, int circleno, int compridx)
        {
            // Circle 1 uses NumbOfCompr1; any other number uses NumbOfCompr2.
            Input.i_Comb = (circleno == 1 ? input.NumbOfCompr1 : input.NumbOfCompr2);
            Input.i_NC = compridx;
            Input.i_Serie = Converter.SeriesNo(input,false);
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            // Only slots below compridx get a compressor type. With a compridx of 3, slots 0 to 2
            // are filled from the selection and slots 3 to 9 stay empty.
            for (int i = 0; i <= 9; i++)
            {
                Input.i_TTyp[i] = "";
                if (Input.i_NC > i)
                {
                    CalculationInput.selpercomprdata pc = input.GetSelPerCompr(i, circleno);
                    if (pc.Ctype != null)
                    {
                        Input.i_TTyp[i] = pc.Ctype;
                    }
                }
            }
        }
        protected override void Execute()
        {

            Output = TordalioDLL.WBCFG_ScrollComb(Input);

            error = Output.result;
        }
    }
}

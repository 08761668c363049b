/*
 * Builds the input for TordalioDLL.SACC_OCWDesign. Type selection and the first i_TTyp entry
 * follow the same pattern as SACC_OCADesign. Here the compressor count comes from Acc_CompCount,
 * and the water inlet, evaporating and condensing temperatures are added. Execute sends Input and
 * stores Output and the result code, which ErrorText and the hints read with null fallbacks.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Wassergekühlter Ölkühler
    /// </summary>
    public class SACC_OCWDesign : TordalioFunction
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


        public BelraNex.SACC_OCWDesign_Input Input { get; set; } = new BelraNex.SACC_OCWDesign_Input();
        public BelraNex.SACC_OCWDesign_Output Output { get; set; } = new BelraNex.SACC_OCWDesign_Output();


        public SACC_OCWDesign(CalculationInput input, GlobalOptions options, double qol, double vol, double tol)
        {
            // The library also receives the folder holding refrigerant files, taken from a static
            // GlobalOptions setting.
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Flags = input.Flags;
            if (string.IsNullOrEmpty(input.Acc_Type))
            {
                Input.i_Flags = Input.i_Flags | (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                Input.i_TCTyp = new string[6];
            }
            else
            {
                Input.i_Flags = Input.i_Flags & ~(int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                Input.i_TCTyp = new string[6];
                Input.i_TCTyp[0] = input.Acc_Type;
            }
            // Unlike SACC_OCADesign, the compressor count comes from the input rather than being
            // fixed at 1.
            Input.i_TTyp[0].i_NTyp = input.Acc_CompCount;
            Input.i_TTyp[0].i_Typ = input.ComprType;
            Input.i_TTyp[0].i_QOL = qol;
            Input.i_TTyp[0].i_OV = vol;
            Input.i_TTyp[0].i_TOL = tol;
            Input.i_Com = 1;
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_TWI = input.Acc_TWater;
            // Both are sent as 0, so only the water inlet temperature describes the coolant side.
            Input.i_TM = 0;
            Input.i_DTW = 0;
            // These come straight from Temp0 and TempCond, with no PAR operating-point lookup.
            Input.i_T0 = input.Temp0;
            Input.i_TC = input.TempCond;
        }




        protected override void Execute()
        {
            Output = TordalioDLL.SACC_OCWDesign(Input);
            error = Output.result;
        }
    }
}

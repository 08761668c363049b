/*
 * Builds the input for TordalioDLL.SACC_OCADesign from several sources: the type choice, the
 * compressor type, the caller's three oil figures, the refrigerant and the ambient temperature.
 * Execute runs the call and keeps Output and its result code. Only the first entry of i_TTyp is
 * filled, and it describes a single compressor.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Luftgekühlter Ölkühler
    /// </summary>
    public class SACC_OCADesign : TordalioFunction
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


        public BelraNex.SACC_OCADesign_Input Input { get; set; } = new BelraNex.SACC_OCADesign_Input();
        public BelraNex.SACC_OCADesign_Output Output { get; set; } = new BelraNex.SACC_OCADesign_Output();


        public SACC_OCADesign(CalculationInput input, GlobalOptions options, double qol, double vol, double tol)
        {
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Flags = input.Flags;
            // An empty Acc_Type sets the auto-type bit and leaves all six type slots null. A given
            // type clears the bit and goes into slot 0 only.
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
            // Writes into an i_TTyp array that the Input object must already provide. Only entry 0
            // is used, and its compressor count is fixed at 1.
            Input.i_TTyp[0].i_NTyp = 1;
            Input.i_TTyp[0].i_Typ = input.ComprType;
            Input.i_TTyp[0].i_QOL = qol;
            Input.i_TTyp[0].i_OV = vol;
            Input.i_TTyp[0].i_TOL = tol;
            // This is fixed at 1, as in SACC_OCWDesign.
            Input.i_Com = 1;
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            // Ambient temperature is the only operating condition sent; no evaporating or
            // condensing temperature is set.
            Input.i_Tamb = input.Acc_TAmb;
        }




        protected override void Execute()
        {
            Output = TordalioDLL.SACC_OCADesign(Input);
            error = Output.result;
        }
    }
}

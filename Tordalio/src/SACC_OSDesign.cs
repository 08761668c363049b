/*
 * Prepares and runs the oil separator selection through TordalioDLL.SACC_OSDesign. The constructor
 * fills Input for one operating point, chosen by opno when PAR mode is on. SetAccType can
 * afterwards replace the primary and secondary type choice. Execute sends Input as it stands, so
 * it must come after any SetAccType call, and it keeps Output and the result code for ErrorText
 * and the hints.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Oelabscheider auslegen
    /// </summary>
    public class SACC_OSDesign : TordalioFunction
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


        public BelraNex.SACC_OSDesign_Input Input { get; set; } = new BelraNex.SACC_OSDesign_Input();
        public BelraNex.SACC_OSDesign_Output Output { get; set; } = new BelraNex.SACC_OSDesign_Output();


        public SACC_OSDesign(CalculationInput input, GlobalOptions options, int opno)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_Flags = input.Flags;
            if (string.IsNullOrEmpty(input.Acc_Type))
            {
                Input.i_Flags = Input.i_Flags | (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                // In auto mode the primary type is sent as ""; i_STyp is set to "" further down in
                // both cases.
                Input.i_PTyp = "";
             }
                else
            {
                Input.i_Flags = Input.i_Flags & ~ (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                Input.i_PTyp = input.Acc_Type;
            }
            Input.i_Design = (int)input.OilSeparatorDesign;
            Input.i_TTyp[0].i_TH = 0;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            // With ModePAR, opno selects the SelPerOpPoints entry for both temperatures and must
            // be a valid index. Without it, Temp0 and TempCond are used and opno is ignored.
            Input.i_T0 = (input.ModePAR) ? input.SelPerOpPoints[opno].Temp0 : input.Temp0;
            Input.i_TC = (input.ModePAR) ? input.SelPerOpPoints[opno].TempCA : input.TempCond;
            Input.i_STyp = "";
            Input.i_TTyp[0].i_NTyp = input.Acc_CompCount;
            Input.i_TTyp[0].i_Typ = input.ComprType;
            // Mass flow and oil volume are sent as 0, like i_TH above.
            Input.i_TTyp[0].i_MF = 0;
            Input.i_TTyp[0].i_OV = 0;
        }

        /// <summary>
        /// Replaces the type choice made in the constructor. An empty ptype switches back to
        /// automatic selection and clears both types, ignoring stype. Otherwise ptype is fixed, and
        /// a null or empty stype becomes "".
        /// </summary>
        public void SetAccType(string ptype, string stype)
        {
            if (string.IsNullOrEmpty(ptype))
            {
                Input.i_Flags = Input.i_Flags | (int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                Input.i_PTyp = "";
                Input.i_STyp = "";
            }
            else
            {
                Input.i_Flags = Input.i_Flags & ~(int)TordalioDLL_FlagsIn.FlagIn_AccTypeAuto;
                Input.i_PTyp = ptype;
                Input.i_STyp = string.IsNullOrEmpty(stype) ? "" : stype;
            }
        }

        protected override void Execute()
        {
            Output = TordalioDLL.SACC_OSDesign(Input);
            error = Output.result;
        }



    }
}

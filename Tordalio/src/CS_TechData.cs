/*
 * Wraps the native technical-data query for one named compressor. The constructor fills a
 * BelraNex.CS_TechData_Input from the request, the options and the compr argument. Execute passes
 * that input to TordalioDLL.CS_TechData, stores the returned object in Output and its result code
 * in the inherited error field.
 */
using System;
using BelraNex;

namespace Tordalio
{
    public class CS_TechData : TordalioFunction
    {
        #region members

        BelraNex.CS_TechData_Input input = new BelraNex.CS_TechData_Input();
        BelraNex.CS_TechData_Output output = new BelraNex.CS_TechData_Output();

        #endregion Members
        #region properties
        public BelraNex.CS_TechData_Input Input
        {
            set { input = value; }
            get { return input; }
        }
        public BelraNex.CS_TechData_Output Output
        {
            set { output = value; }
            get { return output; }
        }
        #endregion properties

        public CS_TechData(CalculationInput input, GlobalOptions options, string compr)
        {
            Input.i_Flags = input.Flags;
            // Unlike CS_Design there is no country-code special case; the value always comes from
            // Converter.EditionDLL.
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Serie = Converter.SeriesNo(input, false, enCO2Step.undefined);
            Input.i_Typ = compr;
            Input.i_Net = input.MotorID;
        }

        protected override void Execute()
        {
            Output = TordalioFunction.TordalioDLL.CS_TechData(Input);
            error = Output.result;
        }
    }
}

/*
 * Wraps one call of the HHK_CRSteps library function for a given compressor type. The constructor
 * copies flags, series number, edition code and operating mode from the calculation input and
 * options into Input. Execute overrides TordalioFunction's method, sends Input to TordalioDLL and
 * keeps the returned output.
 */
using System;
using Tordalio;
using BelraNex;

namespace Tordalio {
    /// <summary>
    /// Wrapper Class for the dll function HHK_CRSteps
    /// </summary>
    public class HHK_CRSteps : TordalioFunction {

        //-------------------------------------------------------------
        // Properties
        //-------------------------------------------------------------
        BelraNex.HHK_CRSteps_Input input = new BelraNex.HHK_CRSteps_Input();
        public BelraNex.HHK_CRSteps_Input Input {
            get { return input; }
            set { input = value; }
        }

        BelraNex.HHK_CRSteps_Output output = new BelraNex.HHK_CRSteps_Output();
        public BelraNex.HHK_CRSteps_Output Output {
            get { return output; }
            set { output = value; }
        }

        //-------------------------------------------------------------
        // Methods
        //-------------------------------------------------------------
        /// <summary></summary>
        public HHK_CRSteps(CalculationInput input, GlobalOptions options, string compr) {
            Input.i_Flags   = input.Flags;
            // The series number is requested with false and an undefined CO2 step.
            Input.i_Serie   = Tordalio.Converter.SeriesNo(input, false, enCO2Step.undefined);
            Input.i_Typ     = compr;
            // The edition code depends on both the country group and the user group, so
            // CountryCode must already be set on the options for the group to be current.
            Input.i_CC      = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_OP      = Converter.OpModeDLLNo(input, false);
        }

        //-------------------------------------------------------------
        /// <summary></summary>
        protected override void Execute() {
            output = TordalioDLL.HHK_CRSteps(input);
            // Replaces Output with the library's result and copies its result code into the
            // inherited error field.
            error = output.result;
        }

     }
}

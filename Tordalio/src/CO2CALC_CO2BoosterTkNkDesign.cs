using System;
using BelraNex = Tordalio.RemoteApi.ServiceReference1;

namespace Tordalio
{
    /// <summary>
    /// Wrapper for TordalioEE function CO2CALC__CO2AIRTK_Design_Rev (calculation of CO2 booster systems).
    /// </summary>
    public class CO2CALC_CO2BoosterTkNkDesign : TordalioFunction
    {
        #region Properties

        /// <summary>
        /// Input data for function CO2CALC__CO2AIRTK_Design_Rev.
        /// </summary>
        private BelraNex.CO2CALC_CO2BoosterTkNkDesign_Input input = new BelraNex.CO2CALC_CO2BoosterTkNkDesign_Input();

        /// <summary>
        /// Input data for function CO2CALC__CO2AIRTK_Design_Rev.
        /// </summary>
        public BelraNex.CO2CALC_CO2BoosterTkNkDesign_Input Input
        {
            get { return input; }
            // Replacing Input after construction discards every default the constructor wrote, so
            // the new object must carry its own settings.
            set { input = value; }
        }

        /// <summary>
        /// Output data for function CO2CALC__CO2AIRTK_Design_Rev.
        /// </summary>
        private BelraNex.CO2CALC_CO2BoosterTkNkDesign_Output output;

        /// <summary>
        /// Output data for function CO2CALC__CO2AIRTK_Design_Rev.
        /// </summary>
        public BelraNex.CO2CALC_CO2BoosterTkNkDesign_Output Output
        {
            get { return output; }
        }

        /// <summary>
        /// Error text from Output.
        /// </summary>
        public string ErrorText
        {
            // Valid only after Execute has run; until then output is null and reading this
            // property throws a NullReferenceException.
            get { return output.o_Err; }
        }

        /// <summary>
        /// Error text from Output.
        /// </summary>
        public string ErrorText2
        {
            get { return output.o_Err2; }
        }

        /// <summary>
        /// Index to hint text usually containing a short description of the condensation
        /// or reason for condensation, e. g. exceeding [tordalio:PO] or [tordalio:MOPmax],
        /// if the selected condenser is not sufficient.
        /// </summary>
        public int Hint1
        {
            get { return output.o_Hint1; }
        }

        /// <summary>
        /// Index to hint text usually containing a short description of the condensation
        /// or reason for condensation, e. g. exceeding [tordalio:PO] or [tordalio:MOPmax],
        /// if the selected condenser is not sufficient.
        /// </summary>
        public int Hint2
        {
            get { return output.o_Hint2; }
        }

        /// <summary>
        /// Index to hint text usually containing a short description of the condensation
        /// or reason for condensation, e. g. exceeding [tordalio:PO] or [tordalio:MOPmax],
        /// if the selected condenser is not sufficient.
        /// </summary>
        public int Hint3
        {
            get { return output.o_Hint3; }
        }
        #endregion Properties

        /// <summary>
        /// Constructor requires input data for the Tordalio API function CO2CALC__CO2AIRTK_Design_Rev.
        /// </summary>
        /// <param name="input">Input for this calculation.</param>
        /// <param name="options">Global options (for unit system).</param>
        public CO2CALC_CO2BoosterTkNkDesign(CalculationInput input, GlobalOptions options)
        {

            #region Set defaults

            Input.i_OpVolt = input.MotorVoltage;
            // The frequency converter voltage is taken from the same motor voltage as the
            // operating voltage.
            Input.i_FCV = input.MotorVoltage;
            Input.i_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;

            // Cleared first so the bits below combine freshly; IP units plus capacity preselection
            // gives 0x3, neither gives 0.
            Input.i_Flags = 0;
            if (options.UnitSystem == enUnitSystem.IP)
                Input.i_Flags |= 0x1; // +option for Tordalio API unit handling
            if (input.Flags_PreselCapa) // flag for condenser selection by capacity
                Input.i_Flags |= 0x2;

            Input.i_Flags2 = 0;

            // MT and LT values sit in the same input arrays and are selected by the enCAS value
            // cast to an index.
            Input.i_Q0_MT = input.CapacityArray[(int)enCAS.MT];
            Input.i_Comp_MT = input.ComprCountArray[(int)enCAS.MT];
            // The count drives the loop, so i_Typ_MT and the second dimension of ComprTypeArray
            // must each hold at least i_Comp_MT entries, or indexing throws.
            for (int i = 0; i < Input.i_Comp_MT; i++)
                Input.i_Typ_MT[i] = input.ComprTypeArray[(int)enCAS.MT, i];
            Input.i_T0_MT = input.Temp0Array[(int)enCAS.MT];
            Input.i_TC = input.TempCond;
            Input.i_HP = input.HighPressure;
            Input.i_Pm = input.MediumPressure;
            Input.i_doh_T0_MT = input.TempUsefSuperhArray[(int)enCAS.MT];
            Input.i_doh_sg_MT = input.TempSuctionArray[(int)enCAS.MT];

            Input.i_T_out_IWT_MT = input.TempIWTArray[(int)enCAS.MT];
            Input.i_IWT_MT = 0; //Start der Berechnung

            Input.i_Q0_LT = input.CapacityArray[(int)enCAS.LT];
            Input.i_Comp_LT = input.ComprCountArray[(int)enCAS.LT];
            // Same bound as the MT loop: i_Comp_LT entries must exist in both i_Typ_LT and
            // ComprTypeArray.
            for (int i = 0; i < Input.i_Comp_LT; i++)
                Input.i_Typ_LT[i] = input.ComprTypeArray[(int)enCAS.LT, i];
            Input.i_T0_LT = input.Temp0Array[(int)enCAS.LT];
            Input.i_doh_T0_LT = input.TempUsefSuperhArray[(int)enCAS.LT];
            Input.i_doh_sg_LT = input.TempSuctionArray[(int)enCAS.LT];

            Input.i_T_out_IWT_LT = input.TempIWTArray[(int)enCAS.LT];
            Input.i_IWT_LT = 0; //Start der Berechnung

            //Kuehlmittel
            Input.i_Net_MT[0] = 0x92;
            Input.i_FI_MT[0] = 0x0;
            Input.i_FCF_MT[0] = 0.0;
            Input.i_DS_MT[0] = 3;       // []: 0, [0.1K]: 1, [0.5K]: 2, [1K]: 3

            Input.i_Net_LT[0] = 0x70;
            Input.i_FI_LT[0] = 0x0;
            Input.i_FCF_LT[0] = 0.0;
            Input.i_DS_LT[0] = 2;      // []: 0, [0.1K]: 1, [0.5K]: 2, [1K]: 3

            #endregion Set defaults

        }

        /// <summary>
        /// Executes a calculation of a CO2 booster system and/or of a CO2 condenser and
        /// stores the results in properties prefixed with Output. among others.
        /// </summary>
        protected override void Execute()
        {
            // Just a wrapper to the BelraNex.API in the background

            Tordalio.RemoteApi.ServiceReference1.ITordalio remote;
            // A new remote client is created on every Execute call; none is kept between runs.
            remote = new GalriRio.GalriRio();
            // Each call replaces output, so Output, ErrorText and the hint indices always reflect
            // the most recent run.
            output = remote.CO2CALC_CO2BoosterTkNkDesign(input);
            // The result code of the remote call becomes this function's error state.
            this.error = output.result;
        }
    }
}

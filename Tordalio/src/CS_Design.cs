/*
 * Wraps one design calculation of the native library behind TordalioFunction. The CS_Design
 * constructor maps a CalculationInput and GlobalOptions onto private input fields. Execute copies
 * those fields into a BelraNex.CS_Design_Input, calls TordalioFunction.TordalioDLL.CS_Design, and
 * keeps the returned error code, error text and Hint3. Results come back as pairs of values
 * suffixed 1 and 2, and they are unpacked into the two CSDesignOutput objects exposed as Outputs1
 * and Outputs2 only when the error code is 0. The constructor therefore runs before Execute, and
 * the output objects describe a call only after an Execute that ended with error 0.
 */
using System;
using System.Windows.Forms;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// Receives one of the two result sets that CS_Design.Execute unpacks. CS_Design writes the
    /// internal fields directly from the same assembly, while outside code reads them through the
    /// public properties. Before the first successful Execute every number is 0 and output_T is the
    /// empty string.
    /// </summary>
    public class CSDesignOutput
    {
        #region fields

        /// <summary>
        /// Starts as the empty string, so Output_T returns "" rather than null until a successful
        /// Execute writes it.
        /// </summary>
        internal string output_T = "";
        internal int output_OP;
        internal float output_CR;
        internal double output_Q;
        internal double output_Qmin;
        internal double output_Qmax;
        internal double output_QU;
        internal double output_QN;
        internal double output_QC;
        internal double output_QH;
        internal double output_P;
        internal double output_I;
        internal double output_COS;
        internal double output_E;
        internal double output_EN;
        internal double output_VG;
        internal double output_M;
        internal double output_ME;
        internal double output_QS;
        internal double output_TE;
        internal double output_PE;
        /// <summary>
        /// Unlike most fields here, output_TL also has a public setter (Output_TL just below), so
        /// code outside CS_Design can overwrite the value delivered by the calculation.
        /// </summary>
        internal double output_TL;


        public double Output_TL
        {
          get { return output_TL; }
          set { output_TL = value; }
        }
        internal double output_TH;
        internal double output_QA;
        internal double output_VOL;
        internal double output_TOL;
        internal double output_TJ;
        internal double output_PJ;
        /// <summary>
        /// Per-result hint code taken from o_Hint1 or o_Hint2; the third hint returned by the same
        /// call is kept separately in CS_Design.Hint3.
        /// </summary>
        internal int output_Hint;
        #endregion
        #region properties

        public string Output_T
        {
            get { return output_T; }
        }
        public int Output_OP
        {
            get { return output_OP; }
        }
        public float Output_CR
        {
            get { return output_CR; }
        }
        public double Output_Q
        {
            get { return output_Q; }
        }
        public double Output_Qmin
        {
            get { return output_Qmin; }
        }
        public double Output_Qmax
        {
            get { return output_Qmax; }
        }
        public double Output_QU
        {
            get { return output_QU; }
        }
        public double Output_QN
        {
            get { return output_QN; }
        }
        public double Output_QC
        {
            get { return output_QC; }
        }
        public double Output_QH
        {
            get { return output_QH; }
        }
        public double Output_P
        {
            get { return output_P; }
        }
        public double Output_I
        {
            get { return output_I; }
        }
        public double Output_COS
        {
            get { return output_COS; }
        }
        public double Output_E
        {
            get { return output_E; }
        }
        public double Output_EN
        {
            get { return output_EN; }
        }
        public double Output_VG
        {
            get { return output_VG; }
        }
        public double Output_M
        {
            get { return output_M; }
        }
        public double Output_ME
        {
            get { return output_ME; }
        }
        public double Output_QS
        {
            get { return output_QS; }
        }
        /// <summary>
        /// Writable like Output_PE and Output_TL, so a caller can replace the computed value after
        /// Execute; the other properties are read-only.
        /// </summary>
        public double Output_TE
        {
            get { return output_TE; }
            set { output_TE = value; }
        }
        public double Output_PE
        {
            get { return output_PE; }
            set { output_PE = value; }
        }
        public double Output_TH
        {
            get { return output_TH; }
        }
        public double Output_QA
        {
            get { return output_QA; }
        }
        public double Output_VOL
        {
            get { return output_VOL; }
        }
        public double Output_TOL
        {
            get { return output_TOL; }
        }
        public double Output_TJ
        {
            get { return output_TJ; }
        }
        public double Output_PJ
        {
            get { return output_PJ; }
        }
        public int Output_Hint
        {
            get { return output_Hint; }
        }
        #endregion
        public CSDesignOutput()
        {
        }
    }

    /// <summary>
    /// Execute is protected, so it runs through the TordalioFunction hierarchy; callers then read
    /// Outputs1, Outputs2, Hint3, ErrorText and the inherited error field.
    /// </summary>
    public class CS_Design : TordalioFunction
    {
        #region Members

        /// <summary>
        /// Request values staged by the constructor. Execute copies each one into the matching i_
        /// member of Input, so a change made through a property after construction still reaches
        /// the calculation if it happens before Execute.
        /// </summary>
        private string input_RPath = "";
        private string input_NPath = "";
        private int input_Flags;
        private int input_Serie;
        private string input_Typ = "";
        private int input_Edition;
        private string input_Ref = "";
        private double input_Q;
        private double input_T0;
        private double input_TC;
        private double input_TS;
        private double input_TL;
        private int input_TM;
        private double input_TLC;
        private int input_TOC;
        private double input_TOL;
        private double input_TN;
        private int input_Net;
        /// <summary>
        /// Defaults to 1, so a request that never sets Input_DS still sends 1 as i_DS rather than
        /// 0.
        /// </summary>
        private int input_DS = 1;
        private int input_OV;
        private int input_FI;
        private int input_FCV;
        private int input_FCOF;
        private int input_OP;
        /// <summary>
        /// Holds either the capacity regulation value or the frequency-converter motor frequency,
        /// chosen in the constructor by input.FCType; the calculation receives it as i_CR in both
        /// cases.
        /// </summary>
        private float input_CR;
        /// <summary>
        /// Exactly two result slots, matching the suffix-1 and suffix-2 values of the calculation.
        /// The array is never replaced, so references taken from Outputs1 and Outputs2 stay valid
        /// across Execute calls and see the new values.
        /// </summary>
        private CSDesignOutput[] outputs = new CSDesignOutput[2] { new CSDesignOutput(), new CSDesignOutput() };
        private string errorText = string.Empty;

        #endregion Members

        #region handling of remote objects
        /// <summary>
        /// Request object handed to the native call. It is created once and reused, and every
        /// Execute overwrites all of its i_ members before the call.
        /// </summary>
        public BelraNex.CS_Design_Input Input
        {
            set;
            get;
        } = new BelraNex.CS_Design_Input();
        /// <summary>
        /// Replaced by whatever TordalioDLL.CS_Design returns on each Execute; the initial instance
        /// only avoids a null before the first call.
        /// </summary>
        public BelraNex.CS_Design_Output Output
        {
            set;
            get;
        } = new BelraNex.CS_Design_Output();
        #endregion handling of remote objects

        #region properties
        public string Input_RPath
        {
            get { return input_RPath; }
            set { input_RPath = value; }
        }
        public string Input_NPath
        {
            get { return input_NPath; }
            set { input_NPath = value; }
        }
        public int Input_Flags
        {
            get { return input_Flags; }
            set { input_Flags = value; }
        }
        public int Input_Serie
        {
            get { return input_Serie; }
            set { input_Serie = value; }
        }
        public string Input_Typ
        {
            get { return input_Typ; }
            set { input_Typ = value; }
        }
        /// <summary>
        /// Write-only: the edition value cannot be read back and is only forwarded as i_CC.
        /// </summary>
        public int Input_Edition
        {
            set { input_Edition = value; }
        }
        /// <summary>
        /// Write-only; Converter.Ref turns the refrigerant enum into the string stored in input_Ref
        /// and sent as i_Ref.
        /// </summary>
        public enRef Input_Ref
        {
            set { input_Ref = Converter.Ref(value); }
        }
        public double Input_Q
        {
            get { return input_Q; }
            set { input_Q = value; }
        }
        public double Input_T0
        {
            get { return input_T0; }
            set { input_T0 = value; }
        }
        public double Input_TC
        {
            get { return input_TC; }
            set { input_TC = value; }
        }
        public double Input_TS
        {
            get { return input_TS; }
            set { input_TS = value; }
        }
        public double Input_TL
        {
            get { return input_TL; }
            set { input_TL = value; }
        }
        public int Input_TM
        {
            get { return input_TM; }
            set { input_TM = value; }
        }
        public double Input_TLC
        {
            get { return input_TLC; }
            set { input_TLC = value; }
        }
        public int Input_TOC
        {
            get { return input_TOC; }
            set { input_TOC = value; }
        }
        public double Input_TOL
        {
            set { input_TOL = value; }
        }
        public double Input_TN
        {
            get { return input_TN; }
            set { input_TN = value; }
        }
        public int Input_Net
        {
            get { return input_Net; }
            set { input_Net = value; }
        }
        /// <summary>
        /// Write-only; stores the numeric value of the enum, overriding the default of 1.
        /// </summary>
        public enMotorWindingType Input_DS
        {
            set { input_DS = (int)value; }
        }
        public int Input_OV
        {
            get { return input_OV; }
            set { input_OV = value; }
        }
        public int Input_FI
        {
            get { return input_FI; }
            set { input_FI = value; }
        }
        public int Input_FCV
        {
            get { return input_FCV; }
            set { input_FCV = value; }
        }
        public int Input_FCOF
        {
            get { return input_FCOF; }
            set { input_FCOF = value; }
        }
        public int Input_OP
        {
            set { input_OP = value; }
        }
        public float Input_CR
        {
            get { return input_CR; }
            set { input_CR = value; }
        }
        /// <summary>
        /// Result set filled from the suffix-1 values of the last successful Execute.
        /// </summary>
        public CSDesignOutput Outputs1
        {
            get { return outputs[0]; }
        }
        /// <summary>
        /// Result set filled from the suffix-2 values of the last successful Execute.
        /// </summary>
        public CSDesignOutput Outputs2
        {
            get { return outputs[1]; }
        }
        /// <summary>
        /// Set from o_Hint3 after every Execute, whether or not the call reported an error.
        /// </summary>
        public int Hint3
        {
            set;
            get;
        }
        /// <summary>
        /// Error text from o_Err, also taken regardless of the error code; outside code cannot set
        /// it.
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
        }
        #endregion

        /// <summary>
        /// Maps the request onto the staging fields. Every value goes through a property setter, so
        /// the enum-typed setters Input_Ref and Input_DS perform their conversions here.
        /// </summary>
        public CS_Design(CalculationInput input, GlobalOptions options)
        {
            // Series number comes from Converter.SeriesNo with false and enCO2Step.undefined, the
            // same call CS_TechData makes.
            Input_Serie = Converter.SeriesNo(input, false, enCO2Step.undefined);
            // Both paths are read from static GlobalOptions members, not from the options instance
            // passed in.
            Input_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input_NPath = GlobalOptions.PathToNameplateFiles;
            Input_Flags = input.Flags;
            Input_Typ = input.ComprType;
            // Country code "CN" bypasses Converter.EditionDLL and always sends 86; every other
            // country derives the value from country group and user group.
            Input_Edition = options.CountryCode == "CN" ? 86 : Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input_Ref = input.Refrigerant;
            Input_Q = input.Capacity;
            Input_T0 = input.Temp0;
            Input_TC = input.TempCond;
            Input_TS = input.TempSuction;
            Input_TL = input.TempLiquid;
            Input_TM = Converter.TMDLLNo(input);
            Input_TLC = input.TempLiquidSubc;
            Input_TM = Converter.TMDLLNo(input);
            Input_TOC = Converter.AddCoolingNo(input.CoolingMethod);
            Input_TOL = input.TempMaxDischrg;
            Input_TN = input.TempUsefSuperh;
            Input_Net = input.MotorID;
            Input_DS = input.MotorDesign;
            Input_OV = input.MotorVoltage;
            // The FCType enum is sent as its numeric value.
            Input_FI = (int)input.FCType;
            Input_FCV = input.FCVoltage;
            Input_FCOF = input.FCPowerFrequence;
            Input_OP = Converter.OpModeDLLNo(input, false);
            // Without a frequency converter the capacity regulation value is sent. With any other
            // FCType the converter motor frequency goes into the same field, narrowed to float.
            if (input.FCType == enFCType.WithoutFC)
            {
                Input_CR = (float)input.CapReg;
            }
            else
            {
               Input_CR = (float) input.FCMotorFrequence;
            }
        }

        /// <summary>
        /// Transfers all staged fields, performs the native call, and records the error state
        /// before deciding whether to unpack results. The copy into Input has to come first because
        /// Input is the call's only argument.
        /// </summary>
        protected override void Execute()
        {
            Input.i_RPath = input_RPath;
            Input.i_NPath = input_NPath;
            Input.i_Flags = input_Flags;

            Input.i_Serie = input_Serie;
            Input.i_Typ = input_Typ;
            Input.i_CC = input_Edition;
            Input.i_Ref = input_Ref;
            Input.i_Q = input_Q;
            Input.i_T0 = input_T0;
            Input.i_TC = input_TC;
            Input.i_TS = input_TS;
            Input.i_TL = input_TL;
            Input.i_TM = input_TM;
            Input.i_TLC = input_TLC;
            Input.i_TOC = input_TOC;
            Input.i_TOL = input_TOL;
            Input.i_TN = input_TN;
            Input.i_NET = input_Net;
            Input.i_DS = input_DS;
            Input.i_OV = input_OV;
            Input.i_FI = input_FI;
            Input.i_FCV = input_FCV;
            Input.i_FCOF = input_FCOF;
            Input.i_OP = input_OP;
            Input.i_CR = input_CR;
            // The returned object replaces Output, and every following line reads from it.
            Output = TordalioFunction.TordalioDLL.CS_Design(Input);
            Hint3 = Output.o_Hint3;
            // error is inherited from TordalioFunction; 0 is the only value treated as success
            // below.
            error = Output.result;
            errorText = Output.o_Err;
            // On any non-zero code the two CSDesignOutput objects are left untouched. They still
            // hold the values of an earlier successful run, or the defaults, and do not describe
            // this call.
            if (error == 0)
            {
                // Results are copied pairwise: each suffix-1 value goes into outputs[0] and each
                // suffix-2 value into outputs[1]; every assignment is independent, so their order
                // does not matter.
                outputs[0].output_T = Output.o_T1;
                outputs[1].output_T = Output.o_T2;
                outputs[0].output_OP = Output.o_OP1;
                outputs[1].output_OP = Output.o_OP2;
                outputs[0].output_CR = Output.o_CR1;
                outputs[1].output_CR = Output.o_CR2;
                outputs[0].output_Q = Output.o_Q1;
                outputs[1].output_Q = Output.o_Q2;
                outputs[0].output_Qmin = Output.o_Qmin1;
                outputs[1].output_Qmin = Output.o_Qmin2;
                outputs[0].output_Qmax = Output.o_Qmax1;
                outputs[1].output_Qmax = Output.o_Qmax2;
                outputs[0].output_QU = Output.o_QU1;
                outputs[1].output_QU = Output.o_QU2;
                outputs[0].output_QN = Output.o_QN1;
                outputs[1].output_QN = Output.o_QN2;
                outputs[0].output_QC = Output.o_QC1;
                outputs[1].output_QC = Output.o_QC2;
                outputs[0].output_QH = Output.o_QH1;
                outputs[1].output_QH = Output.o_QH2;
                outputs[0].output_P = Output.o_P1;
                outputs[1].output_P = Output.o_P2;
                outputs[0].output_I = Output.o_I1;
                outputs[1].output_I = Output.o_I2;
                outputs[0].output_COS = Output.o_COS1;
                outputs[1].output_COS = Output.o_COS2;
                outputs[0].output_E = Output.o_E1;
                outputs[1].output_E = Output.o_E2;
                outputs[0].output_EN = Output.o_EN1;
                outputs[1].output_EN = Output.o_EN2;
                outputs[0].output_VG = Output.o_VG1;
                outputs[1].output_VG = Output.o_VG2;
                outputs[0].output_M = Output.o_M1;
                outputs[1].output_M = Output.o_M2;
                outputs[0].output_ME = Output.o_ME1;
                outputs[1].output_ME = Output.o_ME2;
                outputs[0].output_QS = Output.o_QS1;
                outputs[1].output_QS = Output.o_QS2;
                outputs[0].output_TE = Output.o_TE1;
                outputs[1].output_TE = Output.o_TE2;
                outputs[0].output_PE = Output.o_PE1;
                outputs[1].output_PE = Output.o_PE2;
                outputs[0].output_TL = Output.o_TL1;
                outputs[1].output_TL = Output.o_TL2;
                outputs[0].output_TH = Output.o_TH1;
                outputs[1].output_TH = Output.o_TH2;
                outputs[0].output_QA = Output.o_QA1;
                outputs[1].output_QA = Output.o_QA2;
                outputs[0].output_VOL = Output.o_VOL1;
                outputs[1].output_VOL = Output.o_VOL2;
                outputs[0].output_TOL = Output.o_TOL1;
                outputs[1].output_TOL = Output.o_TOL2;
                outputs[0].output_TJ = Output.o_TJ1;
                outputs[1].output_TJ = Output.o_TJ2;
                outputs[0].output_PJ = Output.o_PJ1;
                outputs[1].output_PJ = Output.o_PJ2;
                outputs[0].output_Hint = Output.o_Hint1;
                outputs[1].output_Hint = Output.o_Hint2;
            }
        }
    }
}

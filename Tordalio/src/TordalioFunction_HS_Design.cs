/*
 * Runs an HS compressor design calculation and holds its two result sets. Each HSDesignOutput is
 * one set: HS_Design.Execute writes its internal fields, and other code reads them through
 * getter-only properties, except TE, PE and TL, which also have public setters. HS_Design's
 * constructor turns a CalculationInput into stored properties, converting enums through Converter.
 * Execute copies them into HS_Design_Input, calls TordalioDLL.HS_Design, and stores the result
 * code in error and the message in ErrorText. On code 0 it copies the numbered output fields into
 * the two instances behind Outputs1 and Outputs2.
 */
using BelraNex;
using System;
namespace Tordalio
{
    /// <summary>
    /// One result set; its internal fields can be filled only from within the assembly, which
    /// Execute does field by field.
    /// </summary>
    public class HSDesignOutput
    {
        /// <summary>
        /// Starts as an empty string, so a set never filled returns an empty string rather than
        /// null.
        /// </summary>
        internal string output_T = "";
        public string Output_T { get { return output_T; } }
        internal int output_OP;
        public int Output_OP { get { return output_OP; } }
        internal int output_FCF;
        public int Output_FCF { get { return output_FCF; } }
        internal int output_FCFmin;
        public int Output_FCFmin { get { return output_FCFmin; } }
        internal int output_FCFmax;
        public int Output_FCFmax { get { return output_FCFmax; } }
        internal double output_Q;
        public double Output_Q { get { return output_Q; } }
        internal double output_Qmin;
        public double Output_Qmin { get { return output_Qmin; } }
        internal double output_Qmax;
        public double Output_Qmax { get { return output_Qmax; } }
        internal double output_QU;
        public double Output_QU { get { return output_QU; } }
        internal double output_QN;
        public double Output_QN { get { return output_QN; } }
        internal double output_QC;
        public double Output_QC { get { return output_QC; } }
        internal double output_QH;
        public double Output_QH { get { return output_QH; } }
        internal double output_P;
        public double Output_P { get { return output_P; } }
        internal double output_I;
        public double Output_I { get { return output_I; } }
        internal double output_COS;
        public double Output_COS { get { return output_COS; } }
        internal double output_E;
        public double Output_E { get { return output_E; } }
        internal double output_EN;
        public double Output_EN { get { return output_EN; } }
        internal double output_VG;
        public double Output_VG { get { return output_VG; } }
        internal double output_M;
        public double Output_M { get { return output_M; } }
        internal double output_ME;
        public double Output_ME { get { return output_ME; } }
        internal double output_QS;
        public double Output_QS { get { return output_QS; } }

        /// <summary>
        /// TE, PE and TL can also be changed by callers through public setters; Execute overwrites
        /// them on each successful run.
        /// </summary>
        internal double output_TE;
        public double Output_TE
        {
            get { return output_TE; }
            set { output_TE = value; }
        }
        internal double output_PE;
        public double Output_PE
        {
            get { return output_PE; }
            set { output_PE = value; }
        }
        internal double output_TL;
        public double Output_TL
        {
            get { return output_TL; }
            set { output_TL = value; }
        }

        internal double output_TH;
        public double Output_TH { get { return output_TH; } }
        internal double output_QA;
        public double Output_QA { get { return output_QA; } }
        internal double output_VOL;
        public double Output_VOL { get { return output_VOL; } }
        internal double output_TOL;
        public double Output_TOL { get { return output_TOL; } }
        internal double output_TJ;
        public double Output_TJ { get { return output_TJ; } }
        internal double output_PJ;
        public double Output_PJ { get { return output_PJ; } }
        internal int output_Hint;
        public int Output_Hint { get { return output_Hint; } }

    }

    public class HS_Design : TordalioFunction
    {
        /// <summary>
        /// The paths start as empty strings, and the constructor replaces them with the static
        /// GlobalOptions paths.
        /// </summary>
        public string Input_RPath { get; set; } = "";
        public string Input_NPath { get; set; } = "";
        private int input_Flags;

        public int Input_Flags
        {
            get { return input_Flags; }
            set { input_Flags = value; }
        }
        public string Input_Typ { get; set; } = "";
        private int input_Edition;

        /// <summary>
        /// Set-only; Execute reads the field and sends it as i_CC.
        /// </summary>
        public int Input_Edition
        {
            set { input_Edition = value; }
        }

        private string input_Ref = "";
        public enRef Input_Ref
        {
            // Converter.Ref turns the refrigerant enum into the string sent as i_Ref.
            set { input_Ref = Converter.Ref(value); }
        }

        private double input_Q;
        public double Input_Q
        {
            get { return input_Q; }
            set { input_Q = value; }
        }

        private double input_T0;
        public double Input_T0
        {
            get { return input_T0; }
            set { input_T0 = value; }
        }

        private double input_TC;
        public double Input_TC
        {
            get { return input_TC; }
            set { input_TC = value; }
        }

        private double input_TS;
        public double Input_TS
        {
            get { return input_TS; }
            set { input_TS = value; }
        }

        private double input_TL;
        public double Input_TL
        {
            // Like TM, TLC, TOC, DS, FI and OP, this property is set-only, and Execute reads its
            // private field directly.
            set { input_TL = value; }
        }

        private int input_TM;
        /// <summary>
        /// Holds the number Converter.TMDLLNo derives from the whole calculation input.
        /// </summary>
        public int Input_TM
        {
            set { input_TM = value; }
        }

        private double input_TLC;
        public double Input_TLC
        {
            set { input_TLC = value; }
        }

        private int input_TOC;
        public enAdditionalCooling Input_TOC
        {
            // Converter.AddCoolingNo maps the cooling method to the integer sent as i_TOC.
            set { input_TOC = Converter.AddCoolingNo(value); }
        }

        private double input_TOL;
        public double Input_TOL
        {
            get { return input_TOL; }
            set { input_TOL = value; }
        }

        private double input_TN;
        public double Input_TN
        {
            get { return input_TN; }
            set { input_TN = value; }
        }

        private int input_Net;
        public int Input_Net
        {
            get { return input_Net; }
            set { input_Net = value; }
        }

        /// <summary>
        /// Starts at 1, the value sent if Input_DS is never set; the setter stores the enum's
        /// integer value.
        /// </summary>
        private int input_DS = 1;
        public enMotorWindingType Input_DS
        {
            set { input_DS = (int)value; }
        }

        private int input_OV;
        public int Input_OV
        {
            get { return input_OV; }
            set { input_OV = value; }
        }

        private int input_FI;
        public enFCType Input_FI
        {
            set { input_FI = (int)value; }
        }

        private double input_FCF;
        public double Input_FCF
        {
            get { return input_FCF; }
            set { input_FCF = value; }
        }

        private int input_FCV;
        public int Input_FCV
        {
            get { return input_FCV; }
            set { input_FCV = value; }
        }

        private int input_FCOF;
        public int Input_FCOF
        {
            get { return input_FCOF; }
            set { input_FCOF = value; }
        }

        private int input_FCMV;
        public int Input_FCMV
        {
            get { return input_FCMV; }
            set { input_FCMV = value; }
        }

        private int input_OP;
        public int Input_OP
        {
            set { input_OP = value; }
        }

        /// <summary>
        /// Starts at 0; the constructor assigns it on both branches of the control-type test.
        /// </summary>
        private float input_CR;
        public float Input_CR
        {
            get { return input_CR; }
            set { input_CR = value; }
        }

        /// <summary>
        /// Two result slots created once. Outputs1 and Outputs2 return these same instances, which
        /// Execute overwrites in place; after a nonzero result they keep the last successful
        /// values, or their defaults if there was none.
        /// </summary>
        private HSDesignOutput[] outputs = new HSDesignOutput[] { new HSDesignOutput(), new HSDesignOutput() };
        public HSDesignOutput Outputs1
        {
            get { return outputs[0]; }
        }

        public HSDesignOutput Outputs2
        {
            get { return outputs[1]; }
        }

        private string errorText = string.Empty;
        public string ErrorText { get { return errorText; } }

        /// <summary>
        /// Execute overwrites each field it assigns here from the stored properties, so those
        /// fields written directly before Execute are replaced.
        /// </summary>
        public HS_Design_Input Input { get; set; } = new HS_Design_Input();
        public HS_Design_Output Output { get; set; } = new HS_Design_Output();

        /// <summary>
        /// Copies the calculation input into the stored properties. The paths come from static
        /// GlobalOptions members, and the options instance supplies only the country and user group
        /// for the edition.
        /// </summary>
        public HS_Design(CalculationInput input, GlobalOptions options)
        {
            Input_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input_NPath = GlobalOptions.PathToNameplateFiles;

            Input_Flags = input.Flags;
            Input_Typ = input.ComprType;
            Input_Edition = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input_Ref = input.Refrigerant;
            Input_Q = input.Capacity;
            Input_T0 = input.Temp0;
            Input_TC = input.TempCond;
            Input_TS = input.TempSuction;
            Input_TL = input.TempLiquid;
            Input_TM = Converter.TMDLLNo(input);
            Input_TLC = input.TempLiquidSubc;
            Input_TOC = input.CoolingMethod;
            Input_TOL = input.TempMaxDischrg;
            Input_TN = input.TempUsefSuperh;
            Input_Net = input.MotorID;
            Input_DS = input.MotorDesign;
            Input_OV = input.MotorVoltage;
            Input_OP = Converter.OpModeDLLNo(input);

            // Converter voltage, grid frequency and maximum voltage are filled for every control
            // type, even when the test below selects no converter.
            Input_FCV = input.MotorVoltage;
            Input_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
            // A maximum converter voltage of 0 falls back to the motor voltage, e.g. FCMaxVoltage
            // 0 with MotorVoltage 400 sends 400; any nonzero value is kept.
            Input_FCMV = input.FCMaxVoltage != 0 ? input.FCMaxVoltage : input.MotorVoltage;
            // Only FIExternal selects a converter, with capacity 100 and the motor frequency.
            // Every other control type, FIInternal included, takes the else branch with no
            // converter and frequency 0.
            if (input.PowerCtrlType == enPowCtrlType.FIExternal)
            {
                Input_CR = 100;
                Input_FI = enFCType.External;
                Input_FCF = input.FCMotorFrequence;
            }
            else
            {
                // Math.Abs drops the sign, e.g. CapReg -60 gives 60.
                Input_CR = Math.Abs(input.CapReg);
                Input_FI = enFCType.WithoutFC;
                Input_FCF = 0;
            }
        }

        /// <summary>
        /// Needs the properties set first: it copies each stored value into Input, then calls the
        /// DLL and maps the result.
        /// </summary>
        protected override void Execute()
        {
            Input.i_RPath = Input_RPath;
            Input.i_NPath = Input_NPath;
            Input.i_Flags = Input_Flags;
            Input.i_Typ = Input_Typ;
            Input.i_CC = input_Edition;
            Input.i_Ref = input_Ref;
            Input.i_Q = Input_Q;
            Input.i_T0 = Input_T0;
            Input.i_TC = Input_TC;
            Input.i_TS = Input_TS;
            // TL, TM, TLC, TOC, DS, FI and OP come from private fields because their properties
            // have no getter.
            Input.i_TL = input_TL;
            Input.i_TM = input_TM;
            Input.i_TLC = input_TLC;
            Input.i_TOC = input_TOC;
            Input.i_TOL = Input_TOL;
            Input.i_TN = Input_TN;
            Input.i_Net = Input_Net;
            Input.i_DS = input_DS;
            Input.i_OV = Input_OV;
            Input.i_FI = input_FI;
            Input.i_FCF = Input_FCF;
            Input.i_FCV = Input_FCV;
            Input.i_FCOF = Input_FCOF;
            Input.i_FCMV = Input_FCMV;
            Input.i_OP = input_OP;
            Input.i_CR = Input_CR;

            // The returned object replaces Output, so the previous call's raw results are no
            // longer reachable through it.
            Output = TordalioFunction.TordalioDLL.HS_Design(Input);

            error = Output.result;
            // The message is taken whether or not the call succeeded.
            errorText = Output.o_Err;

            // Only result 0 updates the slots; on any other code they keep their earlier values.
            if (error == 0)
            {
                // Fields ending in 1 fill the first slot and those ending in 2 the second; this
                // mapping also covers ME, QS, TE, PE, TL, QA, VOL, TOL, TJ and PJ.
                outputs[0].output_T = Output.o_T1;
                outputs[1].output_T = Output.o_T2;
                outputs[0].output_OP = Output.o_OP1;
                outputs[1].output_OP = Output.o_OP2;
                outputs[0].output_FCF = Output.o_FCF1;
                outputs[1].output_FCF = Output.o_FCF2;
                outputs[0].output_FCFmin = Output.o_FCFmin1;
                outputs[1].output_FCFmin = Output.o_FCFmin2;
                outputs[0].output_FCFmax = Output.o_FCFmax1;
                outputs[1].output_FCFmax = Output.o_FCFmax2;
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

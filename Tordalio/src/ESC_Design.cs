/*
 * Runs an ESC_Design calculation and splits its two candidate results. The constructor copies a
 * CalculationInput into private input_* fields through the Input_* properties. Execute copies
 * those fields into the Input record, calls TordalioDLL.ESC_Design, and stores the result code and
 * error text. On success it copies every suffix-1 output field into Outputs1 and every suffix-2
 * field into Outputs2. ESCDesignOutput exposes those values read-only to callers, while ESC_Design
 * fills its internal fields.
 */
using System;
using BelraNex;

namespace Tordalio
{
    /// <summary>
    /// One of the two result sets of ESC_Design; values stay at their defaults (0 and an empty type
    /// text) until a successful Execute fills them.
    /// </summary>
    public class ESCDesignOutput
    {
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
        internal double output_TL;
        internal double output_TH;
        internal int output_Hint;

        /// <summary>
        /// Starts empty so Output_T does not return null before the first successful run.
        /// </summary>
        internal string output_T = "";

        public string Output_T
        {
            get { return output_T; }
        }
        /// <summary>
        /// The frequency values use internal setters while the other results use internal fields;
        /// ESC_Design.Execute writes both kinds.
        /// </summary>
        public int Output_FCF
        {
            get;
            internal set;
        }
        public int Output_FCFmin
        {
            get;
            internal set;
        }
        public int Output_FCFmax
        {
            get;
            internal set;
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
        public double Output_TE
        {
            get { return output_TE; }
        }
        public double Output_PE
        {
            get { return output_PE; }
        }
        public double Output_TL
        {
            get { return output_TL; }
        }
        public double Output_TH
        {
            get { return output_TH; }
        }
        public int Output_Hint
        {
            get { return output_Hint; }
        }
    }
    public class ESC_Design : TordalioFunction
    {
        /// <summary>
        /// input_TM and input_DS start at 1, other numbers at 0 and strings at empty; these are
        /// what Execute sends for any property never set.
        /// </summary>
        private int input_Flags, input_Serie, input_Edition, input_TM = 1, input_DS = 1;
        private double input_Q, input_T0, input_TC, input_TS, input_TL, input_TLC, input_TN;
        private int input_Net, input_OV, input_FI, input_FCV, input_FCOF, input_FCMV, input_OP;
        private double input_FCF;
        private float input_CR;
        private string input_RPath = "", input_NPath = "", input_Typ = "", input_Ref = "";
        private string errorText = string.Empty;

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
        /// Input_Edition, Input_Ref and Input_DS have no getters; their values reach the call only
        /// through Execute.
        /// </summary>
        public int Input_Edition
        {
            set { input_Edition = value; }
        }
        public enRef Input_Ref
        {
            // Stored as the text Converter.Ref produces for the enum, since the string field
            // input_Ref is what Execute sends.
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
        public enMotorWindingType Input_DS
        {
            // The winding type enum is stored as its int value.
            set { input_DS = (int)value; }
        }
        public int Input_OV
        {
            get { return input_OV; }
            set { input_OV = value; }
        }
        public enFCType Input_FI
        {
            // Kept as an int internally; the getter casts it back to enFCType.
            get { return (enFCType)input_FI; }
            set { input_FI = (int)value; }
        }
        public double Input_FCF
        {
            get { return input_FCF; }
            set { input_FCF = value; }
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
        public int Input_FCMV
        {
            get { return input_FCMV; }
            set { input_FCMV = value; }
        }
        public int Input_OP
        {
            get { return input_OP; }
            set { input_OP = value; }
        }
        public float Input_CR
        {
            get { return input_CR; }
            set { input_CR = value; }
        }

        /// <summary>
        /// Execute overwrites each of these fields from the input_* fields before the call, so
        /// values set directly on Input are lost; change them through the Input_* properties
        /// instead.
        /// </summary>
        public BelraNex.ESC_Design_Input Input
        {
            get;
            set;
        } = new ESC_Design_Input();

        /// <summary>
        /// Replaced by the record returned from each call, even a failed one.
        /// </summary>
        public BelraNex.ESC_Design_Output Output
        {
            get;
            set;
        } = new ESC_Design_Output();

        /// <summary>
        /// The same two objects are reused on every Execute, so references taken from Outputs1 or
        /// Outputs2 see later results, and after a failed call they keep the previous values.
        /// </summary>
        private ESCDesignOutput[] outputs = new ESCDesignOutput[] { new ESCDesignOutput(), new ESCDesignOutput() };

        public ESCDesignOutput Outputs1
        {
            get { return outputs[0]; }
        }
        public ESCDesignOutput Outputs2
        {
            get { return outputs[1]; }
        }
        public string ErrorText
        {
            get { return errorText; }
        }

        public ESC_Design(CalculationInput input, GlobalOptions options)
        {
            // The refrigerant and nameplate paths come from static GlobalOptions settings; the
            // options argument only supplies country and user group for the edition.
            Input_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input_NPath = GlobalOptions.PathToNameplateFiles;

            Input_Flags = input.Flags;

            Input_Serie = Converter.SeriesNo(input);
            // wegen allen Compressor suchen nach Vorauswahl werden auch alternative Kompressoren hinzugezogen mit Typ '' leer gelassen
            if (input.Flags_PreselCapa == true)
                // weil alle Compressoren gesucht werden sollen
                Input_Typ = "";
            else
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
            Input_OP = Converter.OpModeDLLNo(input);
            Input_TN = input.TempUsefSuperh;
            Input_Net = input.MotorID;
            Input_DS = input.MotorDesign;
            Input_OV = input.MotorVoltage;
            Input_CR = input.CapReg;
            Input_FCF = input.FCMotorFrequence;
            Input_FCV = input.MotorVoltage;
            // The power frequency enum is converted by Converter.PowerFreqHz before being stored
            // as an int.
            Input_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
            // A FCMaxVoltage of 0 falls back to the motor voltage; for example, 0 with
            // MotorVoltage 400 gives 400.
            Input_FCMV = (input.FCMaxVoltage != 0) ? input.FCMaxVoltage : input.MotorVoltage;
            // "alte" EFI (TRX 403 etc.)
            if (input.PowerCtrlType == enPowCtrlType.FIExternal)
                Input_FI = enFCType.External;
            else
                Input_FI = enFCType.WithoutFC;
        }

        /// <summary>
        /// Copies all inputs into the Input record on each call, so Execute can be rerun after
        /// changing Input_* properties.
        /// </summary>
        protected override void Execute()
        {
            Input.i_RPath = input_RPath;
            Input.i_NPath = input_NPath;
            Input.i_Flags = input_Flags;
            Input.i_Serie = input_Serie;
            Input.i_Typ = input_Typ;
            // The edition is sent in the i_CC field.
            Input.i_CC = input_Edition;
            Input.i_Ref = input_Ref;
            Input.i_Q = input_Q;
            Input.i_T0 = input_T0;
            Input.i_TC = input_TC;
            Input.i_TS = input_TS;
            Input.i_TL = input_TL;
            Input.i_TM = input_TM;
            Input.i_TLC = input_TLC;
            Input.i_TN = input_TN;
            Input.i_NET = input_Net;
            Input.i_DS = input_DS;
            Input.i_OV = input_OV;
            Input.i_FI = input_FI;
            Input.i_FCF = input_FCF;
            Input.i_FCV = input_FCV;
            Input.i_FCOF = input_FCOF;
            Input.i_FCMV = input_FCMV;
            Input.i_OP = input_OP;
            Input.i_CR = input_CR;

            Output = TordalioFunction.TordalioDLL.ESC_Design(Input);
            error = Output.result;
            // The error text is taken even on failure, while the result sets are updated only when
            // the result code is 0.
            errorText = Output.o_Err;

            // Each pair assigns a suffix-1 field to the first result and its suffix-2 twin to the
            // second; a new output field must be added to ESCDesignOutput and copied here for
            // both.
            if (error == 0)
            {
                ESCDesignOutput first = outputs[0];
                ESCDesignOutput second = outputs[1];

                first.output_T = Output.o_T1;
                second.output_T = Output.o_T2;
                first.Output_FCF = Output.o_FCF1;
                second.Output_FCF = Output.o_FCF2;
                first.Output_FCFmin = Output.o_FCFmin1;
                second.Output_FCFmin = Output.o_FCFmin2;
                first.Output_FCFmax = Output.o_FCFmax1;
                second.Output_FCFmax = Output.o_FCFmax2;
                first.output_Q = Output.o_Q1;
                second.output_Q = Output.o_Q2;
                first.output_Qmin = Output.o_Qmin1;
                second.output_Qmin = Output.o_Qmin2;
                first.output_Qmax = Output.o_Qmax1;
                second.output_Qmax = Output.o_Qmax2;
                first.output_QU = Output.o_QU1;
                second.output_QU = Output.o_QU2;
                first.output_QN = Output.o_QN1;
                second.output_QN = Output.o_QN2;
                first.output_QC = Output.o_QC1;
                second.output_QC = Output.o_QC2;
                first.output_QH = Output.o_QH1;
                second.output_QH = Output.o_QH2;
                first.output_P = Output.o_P1;
                second.output_P = Output.o_P2;
                first.output_I = Output.o_I1;
                second.output_I = Output.o_I2;
                first.output_COS = Output.o_COS1;
                second.output_COS = Output.o_COS2;
                first.output_E = Output.o_E1;
                second.output_E = Output.o_E2;
                first.output_EN = Output.o_EN1;
                second.output_EN = Output.o_EN2;
                first.output_VG = Output.o_VG1;
                second.output_VG = Output.o_VG2;
                first.output_M = Output.o_M1;
                second.output_M = Output.o_M2;
                first.output_ME = Output.o_ME1;
                second.output_ME = Output.o_ME2;
                first.output_QS = Output.o_QS1;
                second.output_QS = Output.o_QS2;
                first.output_TE = Output.o_TE1;
                second.output_TE = Output.o_TE2;
                first.output_PE = Output.o_PE1;
                second.output_PE = Output.o_PE2;
                first.output_TL = Output.o_TL1;
                second.output_TL = Output.o_TL2;
                first.output_TH = Output.o_TH1;
                second.output_TH = Output.o_TH2;
                first.output_Hint = Output.o_Hint1;
                second.output_Hint = Output.o_Hint2;
            }
        }
    }
}

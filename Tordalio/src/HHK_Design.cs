/*
 * Prepares one HHK compressor design calculation and splits its flat result into two result sets.
 * The constructor reads a CalculationInput and GlobalOptions and stores each value through a
 * property. Several of these setters turn an enum into the integer or string form kept in a
 * private field. Execute then copies every stored value into the HHK_Design_Input object, passes
 * it to TordalioDLL.HHK_Design and keeps the returned HHK_Design_Output. The result code goes into
 * the inherited error field and the message into ErrorText. Only when the code is 0 are the
 * numbered output fields copied into the two HHKDesignOutput instances behind Outputs1 and
 * Outputs2.
 */
using BelraNex;
using System;

namespace Tordalio
{
    public class HHK_Design : TordalioFunction
    {
        public string Input_RPath { get; set; } = string.Empty;
        public string Input_NPath { get; set; } = string.Empty;
        private int input_Flags;
        public int Input_Flags
        {
            get { return input_Flags; }
            set { input_Flags = value; }
        }
        private int input_Serie;
        /// <summary>
        /// Set-only: the value is read back only by Execute, straight from the private field.
        /// </summary>
        public int Input_Serie
        {
            set { input_Serie = value; }
        }
        private int input_Method;
        /// <summary>
        /// Stores the enum as its integer value, which Execute passes on as i_Method.
        /// </summary>
        public enMethod Input_Method
        {
            set { input_Method = (int)value; }
        }

        private string input_Typ = string.Empty;
        public string Input_Typ
        {
            get { return input_Typ; }
            set { input_Typ = value; }
        }

        private int input_Edition;
        /// <summary>
        /// Set-only; Execute sends this stored value under the name i_CC.
        /// </summary>
        public int Input_Edition
        {
            set { input_Edition = value; }
        }

        private string input_Ref = string.Empty;
        /// <summary>
        /// Converter.Ref turns the refrigerant enum into the string form that Execute passes as
        /// i_Ref.
        /// </summary>
        public enRef Input_Ref
        {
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
        /// <summary>
        /// Holds a condensing temperature in most cases. In the R744 transcritical case chosen by
        /// the constructor it holds a condensing pressure or 0 instead, and Execute passes it
        /// unchanged as i_TC.
        /// </summary>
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
            get { return input_TL; }
            set { input_TL = value; }
        }

        private double input_TN;
        public double Input_TN
        {
            get { return input_TN; }
            set { input_TN = value; }
        }

        private int input_NET;
        public int Input_NET
        {
            get { return input_NET; }
            set { input_NET = value; }
        }

        /// <summary>
        /// Starts at 1, so a winding type is sent even if Input_DS is never set; the setter stores
        /// the enum's integer value.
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
        /// <summary>
        /// Stores the converter type as an integer; the constructor sets WithoutFC unless a
        /// frequency-converter control type is chosen.
        /// </summary>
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
            get { return input_OP; }
            set { input_OP = value; }
        }

        /// <summary>
        /// Starts at 100, and the constructor resets it to 100 before the power-control switch, so
        /// only the CRSteps and CRStepless cases change it.
        /// </summary>
        private float input_CR = 100;
        public float Input_CR
        {
            get { return input_CR; }
            set { input_CR = value; }
        }

        /// <summary>
        /// Two result slots created once. Outputs1 and Outputs2 return these same instances, which
        /// Execute overwrites in place, so a caller holding a reference sees later results; after a
        /// nonzero result they keep the last successful values, or their defaults if there was
        /// none.
        /// </summary>
        private HHKDesignOutput[] outputs = new HHKDesignOutput[] { new HHKDesignOutput(), new HHKDesignOutput() };
        public HHKDesignOutput Outputs1
        {
            get { return outputs[0]; }
        }

        public HHKDesignOutput Outputs2
        {
            get { return outputs[1]; }
        }

        private string errorText = string.Empty;
        public string ErrorText { get { return errorText; } }

        /// <summary>
        /// Execute overwrites each field it assigns on this object, so any of those fields written
        /// directly to Input beforehand is replaced by the stored property value.
        /// </summary>
        public HHK_Design_Input Input { get; set; } = new HHK_Design_Input();
        /// <summary>
        /// Replaced on every Execute by the object the DLL call returns.
        /// </summary>
        public HHK_Design_Output Output { get; set; } = new HHK_Design_Output();

        /// <summary>
        /// Copies the calculation input into the stored properties. The file paths come from static
        /// GlobalOptions members, while the options instance supplies only the country and user
        /// group used for the edition.
        /// </summary>
        public HHK_Design(CalculationInput input, GlobalOptions options)
        {
            Input_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input_NPath = GlobalOptions.PathToNameplateFiles;
            Input_Flags = input.Flags;
            Input_Serie = Converter.SeriesNo(input);
            Input_Method = input.Method;
            Input_Typ = input.ComprType;
            int edition = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            // A preselected capacity forces edition 0, overriding whatever EditionDLL returned.
            if (input.Flags_PreselCapa) { edition = 0; }
            Input_Edition = edition;
            Input_Ref = input.Refrigerant;
            Input_Q = input.Capacity;
            Input_T0 = input.Temp0;
            // TC carries CondPress (when CondPressManu is set) or 0 only when all three conditions
            // hold: R744, HHK_CO2Trans kind and HHK_CO2transcr mode. Any other refrigerant, kind
            // or mode takes TempCond.
            if (input.Refrigerant == enRef.R744 && input.ComprKind == enComprKind.HHK_CO2Trans && input.OpMode == enOpMode.HHK_CO2transcr)
            {
                if (input.CondPressManu) Input_TC = input.CondPress;
                else Input_TC = 0;
            }
            else Input_TC = input.TempCond;
            Input_TS = input.TempSuction;
            Input_TL = input.TempLiquid;
            Input_TN = input.TempUsefSuperh;
            Input_NET = input.MotorID;
            Input_DS = input.MotorDesign;
            Input_OV = input.MotorVoltage;
            Input_OP = Converter.OpModeDLLNo(input);
            // Capacity and converter defaults are set before the switch, so None and any unlisted
            // control type leave capacity 100 and no converter.
            Input_CR = 100;
            Input_FI = enFCType.WithoutFC;
            Input_FCF = 0;
            Input_FCV = 0;
            Input_FCOF = 0;
            Input_FCMV = 0;
            switch (input.PowerCtrlType)
            {
                case enPowCtrlType.None: break;
                // Math.Abs drops the sign, e.g. CapReg -75 becomes 75.
                case enPowCtrlType.CRSteps: Input_CR = Math.Abs(input.CapReg); break;
                case enPowCtrlType.CRStepless: Input_CR = Math.Abs(input.CapReg); break;
                // The external and internal converter cases fill the same fields and differ only
                // in the enFCType sent. FCV repeats the motor voltage, and FCOF is the power
                // frequency converted to Hz by Converter.PowerFreqHz.
                case enPowCtrlType.FIExternal:
                    Input_FI = enFCType.External;
                    Input_FCF = input.FCMotorFrequence;
                    Input_FCV = input.MotorVoltage;
                    Input_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
                    Input_FCMV = input.FCMaxVoltage;
                    break;
                case enPowCtrlType.FIInternal:
                    Input_FI = enFCType.Internal;
                    Input_FCF = input.FCMotorFrequence;
                    Input_FCV = input.MotorVoltage;
                    Input_FCOF = Converter.PowerFreqHz(input.PowerFrequence);
                    Input_FCMV = input.FCMaxVoltage;
                    break;
            }
        }

        /// <summary>
        /// Needs the properties set first: it copies each stored value into Input, reading some
        /// from private fields because their properties are set-only, then calls the DLL.
        /// </summary>
        protected override void Execute()
        {
            Input.i_RPath = Input_RPath;
            Input.i_NPath = Input_NPath;
            Input.i_Flags = Input_Flags;
            Input.i_Serie = input_Serie;
            Input.i_Method = input_Method;
            Input.i_Typ = Input_Typ;
            Input.i_CC = input_Edition;
            Input.i_Ref = input_Ref;
            Input.i_Q = Input_Q;
            Input.i_T0 = Input_T0;
            Input.i_TC = Input_TC;
            Input.i_TS = Input_TS;
            Input.i_TL = Input_TL;
            Input.i_TN = Input_TN;
            Input.i_NET = Input_NET;
            Input.i_DS = input_DS;
            Input.i_OV = Input_OV;
            Input.i_FI = input_FI;
            Input.i_FCF = Input_FCF;
            Input.i_FCV = input_FCV;
            Input.i_FCOF = Input_FCOF;
            Input.i_FCMV = Input_FCMV;
            Input.i_OP = Input_OP;
            Input.i_CR = Input_CR;

            // The returned object replaces Output, so the previous call's raw results are no
            // longer reachable through it.
            Output = TordalioFunction.TordalioDLL.HHK_Design(Input);

            error = Output.result;
            // The message is taken even when the result is 0.
            errorText = Output.o_Err;

            // Result 0 means success; any other code leaves both result slots unchanged.
            if (error == 0)
            {
                // Fields ending in 1 go to the first slot and fields ending in 2 to the second.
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
                // Power is read from output_1 and output_2 rather than from o_-prefixed fields.
                outputs[0].output_P = Output.output_1;
                outputs[1].output_P = Output.output_2;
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
                outputs[0].output_TH = Output.o_TH1;
                outputs[1].output_TH = Output.o_TH2;
                outputs[0].output_PC = Output.o_PC1;
                outputs[1].output_PC = Output.o_PC2;
                outputs[0].output_Hint = Output.o_Hint1;
                outputs[1].output_Hint = Output.o_Hint2;
            }
        }
    }
}

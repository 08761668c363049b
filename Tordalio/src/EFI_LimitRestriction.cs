/*
 * Prepares and runs one EFI_LimitRestriction call. The constructor maps a CalculationInput, plus a
 * frequency, FI type and wc value chosen by the caller, into the input record. For some motor IDs
 * it replaces the motor number and voltage with values looked up through BNP_Standard. Execute
 * calls TordalioDLL.EFI_LimitRestriction, keeps the output and sets error from its result. If
 * dumping is enabled, it also appends the input as JSON.
 */
using System;
using System.Runtime.Serialization.Json;
using BelraNex;
using System.IO;

namespace Tordalio
{
    public class EFI_LimitRestriction : TordalioFunction
    {
        public EFI_LimitRestriction_Input Input
        {
            get { return input; }
            set { input = value; }
        }
        public EFI_LimitRestriction_Output Output
        {
            get { return output; }
        }
        /// <summary>
        /// Unlike EFI_Design, a missing output yields an empty error text here.
        /// </summary>
        public string ErrorText
        {
            get { return output == null ? "" : output.o_Err; }
        }
        public int Hint1
        {
            get { return output == null ? 0 : output.o_Hint1; }
        }
        public int Hint2
        {
            get { return output == null ? 0 : output.o_Hint2; }
        }

        private EFI_LimitRestriction_Input input = new EFI_LimitRestriction_Input();

        private EFI_LimitRestriction_Output output = new EFI_LimitRestriction_Output();

        public EFI_LimitRestriction(CalculationInput input, GlobalOptions options, int freq, string fitype, double wc)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;

            Input.i_Flags = input.Flags;

            Input.i_CTyp = input.ComprType;
            // CTypStyle is 1 only for R744 with the HHK_CO2Trans compressor kind; the operating
            // mode is not checked here, unlike in EFI_Design.
            if (input.Refrigerant == enRef.R744 && input.ComprKind == enComprKind.HHK_CO2Trans)
                Input.i_CTypStyle = 1;
            else
                Input.i_CTypStyle = 0;
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_NET = input.MotorID;
            Input.i_OV = input.MotorVoltage;
            // The frequency comes from the freq argument rather than from input, so one input can
            // be checked at different frequencies.
            Input.i_FCF = freq;
            Input.i_FCV = input.FCVoltage;
            Input.i_FCOF = input.FCPowerFrequence;
            Input.i_OP = Converter.OpModeDLLNo(input);
            Input.i_Modul = (int)input.ModulID;
            if (Input.i_Modul == 8000)
                Input.i_Modul = 1100; // CO2 intern wie TRx (bei EFI alle 80xx -> 8000)
            Input.i_Tamb = input.EfiTempAmbient;
            Input.i_Altitude = input.EfiSeaHeight;
            Input.i_TM = Converter.TMDLLNo(input);
            Input.i_TLC = input.TempLiquidSubc;

            Input.i_FITyp = fitype;
            // wc is narrowed from double to float here.
            Input.i_WC = (float)wc;

            // For these four motor IDs with a non-empty compressor type, BNP_Standard supplies a
            // motor number and operating voltage. These replace NET and OV only when it returns 0.
            if (input.MotorID == 100 || input.MotorID == 200 || input.MotorID == 300 || input.MotorID == 400)
            {
                if (!String.IsNullOrEmpty(input.ComprType))
                {
                    BNP_Standard bnp = new BNP_Standard();
                    bnp.Input_Freq = input.PowerFrequence;
                    bnp.Input_Typ = input.ComprType;
                    bnp.input_Edition = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
                    try
                    {
                        // An exception becomes a fixed non-zero code, so the override below is
                        // skipped. The error set here is later overwritten by the result of
                        // Execute.
                        error = bnp.Invoke(false);
                    }
                    catch (System.Exception)
                    {
                        error = -999989;
                    }
                    if (error == 0)
                    {
                        Input.i_NET = bnp.Output_Number;
                        Input.i_OV = bnp.Output_OpVolt;
                    }
                }
            }
        }

        protected override void Execute()
        {
            // Only the input is dumped, unlike EFI_Design, which also writes the output.
            output = TordalioFunction.TordalioDLL.EFI_LimitRestriction(input);
            error = output.result;

            if (GlobalOptions.DumpDllCalls)
            {
                try
                {
                    using (FileStream fs = File.Open(GlobalOptions.DllCallDumpFile, FileMode.Append))
                    {
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine("--- EFILimitRestrictions ---");
                        sw.WriteLine("[Aufrufparameter]");
                        sw.Flush();
                        new DataContractJsonSerializer(typeof(EFI_LimitRestriction_Input)).WriteObject(sw.BaseStream, input);
                        sw.Flush();
                        fs.Close();
                    }
                }
                catch { /* should never happen and has no side-effects anyways */ }
            }
        }
    }
}

/*
 * Wraps one EFI_Design call. The constructor copies a CalculationInput into an EFI_Design_Input.
 * Execute passes that input to TordalioDLL.EFI_Design, keeps the returned output and stores its
 * result code in the inherited error field. ErrorText and the hint getters read from that output.
 * When GlobalOptions.DumpDllCalls is set, the input and output of each call are appended to the
 * dump file as JSON.
 */
using System.Runtime.Serialization.Json;
using BelraNex;
using System.IO;

namespace Tordalio
{
    public class EFI_Design : TordalioFunction
    {
        public EFI_Design_Input Input
        {
            get { return input; }
            set { input = value; }
        }
        public EFI_Design_Output Output
        {
            get { return output; }
        }
        /// <summary>
        /// Execute replaces output with whatever the call returns, so a null result is reported as
        /// "&lt;unknown error&gt;" and zero hints instead of throwing.
        /// </summary>
        public string ErrorText
        {
            get { return output == null ? "<unknown error>" : output.o_Err; }
        }
        public int Hint1
        {
            get { return output == null ? 0 : output.o_Hint1; }
        }
        public int Hint2
        {
            get { return output == null ? 0 : output.o_Hint2; }
        }
        public int Hint3
        {
            get { return output == null ? 0 : output.o_Hint3; }
        }

        private EFI_Design_Input input = new EFI_Design_Input();

        private EFI_Design_Output output = new EFI_Design_Output();

        /// <summary>
        /// co2step picks which entry of FCMotorFrequAry is used for a CO2 module; output supplies
        /// the optimised condensing pressure for the transcritical case below.
        /// </summary>
        public EFI_Design(CalculationInput input, GlobalOptions options, Tordalio.CalculationOutput output, int co2step=0)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;

            Input.i_Flags = input.Flags;
            Input.i_Mode = (int)input.Method;

            Input.i_Data.i_CTyp = input.ComprType;
            // An index past the end of the array gives 0 instead of throwing; for example, co2step
            // 2 with a two-element array yields 0.
            if (input.ModulID == enModulID.CO2)
                Input.i_Data.i_FCF = (input.FCMotorFrequAry.Length>co2step) ? input.FCMotorFrequAry[co2step] : 0f;
            else
                Input.i_Data.i_FCF = input.FCMotorFrequence;
            Input.i_Data.i_Net = input.MotorID;
            Input.i_Data.i_OV = input.MotorVoltage;
            Input.i_Data.i_OP = Converter.OpModeDLLNo(input);
            Input.i_Data.i_Modul = (int)input.ModulID;
            if (Input.i_Data.i_Modul == 8000)
                Input.i_Data.i_Modul = 1100; // CO2 intern wie TRx (bei EFI alle 80xx -> 8000)

            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_T0 = input.Temp0;
            Input.i_TC = input.TempCond;
            Input.i_EC = Converter.IPProtClass(input.ExtFIProtectionClass);
            // In transcritical R744 operation, i_TC carries a pressure: the manual CondPress when
            // CondPressManu is set, otherwise the OptimCondPress of the first entry of
            // CalcResList. If that list is empty, i_TC keeps TempCond.
            if (input.Refrigerant == enRef.R744 && input.ComprKind == enComprKind.HHK_CO2Trans && input.OpMode == enOpMode.HHK_CO2transcr)
            {
                if (input.CondPressManu)
                    Input.i_TC = input.CondPress;
                else
                {
                    foreach (OpPointResult c in output.CalcResList)
                    {
                        Input.i_TC = c.OptimCondPress;
                        break;
                    }
                }
            }
            Input.i_TS = input.TempSuction;
            Input.i_TL = input.TempLiquid;
            Input.i_TM = Converter.TMDLLNo(input);
            Input.i_TLC = input.TempLiquidSubc;
            Input.i_TN = input.TempUsefSuperh;

            Input.i_Tamb = input.EfiTempAmbient;
            Input.i_Altitude = input.EfiSeaHeight;

            Input.i_FCV = input.FCVoltage;
            Input.i_FCOF = input.FCPowerFrequence;
            // The frequency limits, FITyp and the electrical values below are always sent as fixed
            // values, not taken from input.
            Input.i_Data.i_FCFmin = 0;
            Input.i_Data.i_FCFmax = 0;

            Input.i_FITyp = "Auto";

            Input.i_Data.i_Pe = 0;
            Input.i_Data.i_Ie = 0;
            Input.i_Data.i_VG = 0;
            Input.i_Data.i_VH = 0;
            Input.i_Data.i_WC = 0;
        }

        protected override void Execute()
        {
            // The result code is stored before dumping, so a failure in the dump cannot change it;
            // exceptions there are swallowed.
            output = TordalioFunction.TordalioDLL.EFI_Design(input);
            error = output.result;

            if (GlobalOptions.DumpDllCalls)
            {
                try
                {
                    using (FileStream fs = File.Open(GlobalOptions.DllCallDumpFile, FileMode.Append))
                    {
                        // Each Flush is needed because the serializer writes straight to
                        // BaseStream, bypassing the writer's buffer; without it the text lines
                        // could land after the JSON. The bracketed input and output form a
                        // two-element JSON array below the header lines.
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine("--- EFIDesign ---");
                        sw.WriteLine("[Aufrufparameter]");
                        sw.WriteLine("[");
                        sw.Flush();
                        new DataContractJsonSerializer(typeof(EFI_Design_Input)).WriteObject(sw.BaseStream, input);
                        sw.Flush();
                        sw.WriteLine(",");
                        sw.Flush();
                        new DataContractJsonSerializer(typeof(EFI_Design_Output)).WriteObject(sw.BaseStream, output);
                        sw.Flush();
                        sw.WriteLine("");
                        sw.WriteLine("]");
                        sw.Flush();
                        fs.Close();
                    }
                }
                catch { /* should never happen and has no side-effects anyways */ }
            }
        }
    }
}

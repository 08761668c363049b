/*
 * Converts a CO2 pressure into a temperature through an external TordalioDLL call. The constructor
 * fills Input with the pressure and a unit flag. Execute sends Input, replaces Output and copies
 * the result code into error. With DumpDllCalls set, the call is timed, and the input, the elapsed
 * milliseconds and the output are appended to the dump file.
 */
#region Using Directives

using BelraNex;

#endregion

namespace Tordalio
{
    public class CO2CALC_Pressure2Temperature : TordalioFunction
    {
        public CO2CALC_Pressure2Temperature(GlobalOptions options, double press)
        {
            Input.i_Flags = 0;
            // Flag TRUE bei IP-Systemeinheiten sonst FALSE (SI)
            if ((options.IpUnits)) Input.i_Flags |= 1;
            
            Input.i_Pressure = press; 
        }

        BelraNex.CO2CALC_Pressure2Temperature_Input input = new CO2CALC_Pressure2Temperature_Input();
        BelraNex.CO2CALC_Pressure2Temperature_Output output = new CO2CALC_Pressure2Temperature_Output();

        public BelraNex.CO2CALC_Pressure2Temperature_Input Input { get { return input; } set { input = value; } }
        public BelraNex.CO2CALC_Pressure2Temperature_Output Output { get { return output; } }

        protected override void Execute()
        {
            // The stopwatch exists only when dumping was enabled before the call, so the later
            // sw.Stop relies on DumpDllCalls reading the same value both times.
            System.Diagnostics.Stopwatch sw = null;
            if (GlobalOptions.DumpDllCalls)
            {
                sw = new System.Diagnostics.Stopwatch();
                sw.Start();
            }
            
            output = (CO2CALC_Pressure2Temperature_Output)TordalioDLL.CO2CALC_Pressure2Temperature(Input);
            this.error = output.result;

            if (GlobalOptions.DumpDllCalls)
            {
                sw.Stop();
                try 
                { 
                    // Failures while writing the dump are ignored, and the output and error set
                    // above are kept. Each text block is flushed before a serializer writes
                    // directly to BaseStream, which keeps the file in order.
                    using (System.IO.FileStream stream = System.IO.File.Open(GlobalOptions.DllCallDumpFile, System.IO.FileMode.Append))
                    {
                        var wr = new System.IO.StreamWriter(stream);
                        wr.WriteLine("--- CO2CALC_Pressure2Temperature ---");
                        wr.WriteLine("[Aufrufparameter]");
                        wr.Flush();

                        var ser1 = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BelraNex.CO2CALC_Pressure2Temperature_Input));
                        ser1.WriteObject(wr.BaseStream, input);
                        wr.WriteLine("");

                        wr.WriteLine("[Ergebnis nach " + sw.ElapsedMilliseconds + " msec]");
                        wr.Flush();

                        var ser2 = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BelraNex.CO2CALC_Pressure2Temperature_Output));
                        ser2.WriteObject(wr.BaseStream, output);
                        wr.WriteLine("");
                        wr.Flush();

                        stream.Close();
                    } 
                }
                catch { }
            }
        }
    }
}

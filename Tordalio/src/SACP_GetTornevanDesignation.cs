/*
 * Fills the per-compressor configuration of a pack in the same way as SACP_Design and asks
 * TordalioDLL.SACP_GetTornevanDesignation for its designation. The library is called only for two
 * or more compressors; otherwise the default Output carries a fixed negative result.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Compressor Pack designation
    /// </summary>
    public class SACP_GetTornevanDesignation : TordalioFunction
    {
        public BelraNex.SACP_GetTornevanDesignation_Input Input { get; set; } = new BelraNex.SACP_GetTornevanDesignation_Input();
        public BelraNex.SACP_GetTornevanDesignation_Output Output { get; set; } = new BelraNex.SACP_GetTornevanDesignation_Output();


        public SACP_GetTornevanDesignation(CalculationInput input, GlobalOptions options)
        {
            Input.i_NumCompressor = input.TornevanCompressorCount;
            for (int i = 0; i < Input.i_NumCompressor; i++)
            {
                Input.i_CompressorConfig[i].i_Compressor = input.ComprType;
                Input.i_CompressorConfig[i].i_VSD = (int)input.TornevanMotorSetting[i];
                Input.i_CompressorConfig[i].i_MotorSize = input.Flags_PreselCapa ? 0 : (float)input.TornevanMotorSize[i];
                // Speed is the mains frequency times 60 for setting 0, so 60 Hz gives 3600.
                // Otherwise it is the compressor frequency, truncated to int, times 60.
                if((int)input.TornevanMotorSetting[i] == 0)
                {
                    Input.i_CompressorConfig[i].i_Speed = (int)Converter.PowerFreqHz(input.PowerFrequence) * 60;
                }
                else
                {
                    Input.i_CompressorConfig[i].i_Speed = (int)input.TornevanCompressorFrequency[i] * 60;
                }

            }
        }


        protected override void Execute()
        {
            // With fewer than two compressors the library is not called, and both the default
            // Output's result and error are set to -999999.
            if (Input.i_NumCompressor >= 2)
            {
                Output = TordalioDLL.SACP_GetTornevanDesignation(Input);
                error = Output.result;
            }
            else
            {
                error = Output.result = -999999;
            }
        }
    }
}

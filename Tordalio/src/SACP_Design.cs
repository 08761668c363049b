/*
 * Builds the full input for a compressor pack selection and runs it through
 * TordalioDLL.SACP_Design. The constructor maps many inputs into Input: capacity preselection, up
 * to four operating points, the subcooling method, mains frequency, per-compressor motor settings
 * and the oil cooler's coolant data. Execute stores Output and its result code, which the four
 * read-only properties expose.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Compressor Pack selection
    /// </summary>
    public class SACP_Design : TordalioFunction
    {

        public string ErrorText
        {
            // These getters read Output without a null check. They rely on the initializer's
            // default instance until Execute replaces it.
            get { return Output.o_Err; }
        }

        public int Hint1
        {
            get { return Output.o_Hint1; }
        }

        public int Hint2
        {
            get { return Output.o_Hint2; }
        }
        public int Hint3
        {
            get { return Output.o_Hint3; }
        }

        public BelraNex.SACP_Design_Input Input { get; set; } = new BelraNex.SACP_Design_Input();
        public BelraNex.SACP_Design_Output Output { get; set; } = new BelraNex.SACP_Design_Output();


        public SACP_Design(CalculationInput input, GlobalOptions options, bool captab = false)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_Flags = input.Flags;
            // Without preselected capacity, the capacity, application and speed mode are all sent
            // as 0.
            if(!input.Flags_PreselCapa)
            {
                Input.i_Q = 0;
                Input.i_App = 0;
                Input.i_VSD = 0;
            }
            else
            {
                Input.i_Q = input.Capacity;
                Input.i_App = (int)input.TornevanApplication;
                Input.i_VSD = (int)input.TornevanVsdMode;
            }
            
            // i_NumOp carries the full count, but only four slots exist, and any slot at or beyond
            // the count is zeroed. Example: with a count of 2, slots 0 and 1 take op[i,0] as T0
            // and op[i,1] as TC, while slots 2 and 3 get 0.
            Input.i_NumOp = input.TornevanOpPointCount;
            double[,] op = input.GetTornevanOpPoints();
            int i;
            for(i = 0; i < 4; i++)
            {
                if (i < input.TornevanOpPointCount)
                {
                    Input.i_T0[i] = op[i, 0];
                    Input.i_TC[i] = op[i, 1];
                } else
                {
                    Input.i_T0[i] = 0;
                    Input.i_TC[i] = 0;
                }
            }
            // Open and closed economiser map to modes 4 and 5 with no liquid temperature. Standard
            // and any other value use mode 1 with TempLiquid.
            switch(input.TornevanSubcoolingMethod)
            {
                case enSubcMethod.openECO:
                    Input.i_OP = 4;
                    Input.i_TL = 0.0;
                    break;
                case enSubcMethod.closedEco:
                    Input.i_OP = 5;
                    Input.i_TL = 0.0;
                    break;
                case enSubcMethod.Standard:
                default:
                    Input.i_OP = 1;
                    Input.i_TL = input.TempLiquid;
                    break;
            }
            // The mains frequency in whole Hz must be set before the compressor loop, which reuses
            // it for fixed-speed compressors.
            Input.i_FCOF = (int)Converter.PowerFreqHz(input.PowerFrequence);
            Input.i_OilSeparator = input.TornevanOilSeparator;
            Input.i_NumCompressor = input.TornevanCompressorCount;
            // Relies on i_CompressorConfig and the three per-compressor input arrays each holding
            // at least i_NumCompressor entries.
            for (i = 0; i < Input.i_NumCompressor; i++)
            {
                Input.i_CompressorConfig[i].i_Compressor = input.ComprType;
                Input.i_CompressorConfig[i].i_VSD = (int)input.TornevanMotorSetting[i];
                // Motor size is sent as 0 when capacity is preselected.
                Input.i_CompressorConfig[i].i_MotorSize = input.Flags_PreselCapa ? 0 : (float)input.TornevanMotorSize[i];
                // Setting 0 runs at mains speed, so a 50 Hz supply gives 50 * 60 = 3000. Any other
                // setting uses the compressor's own frequency, truncated to int before
                // multiplying, so 52.7 Hz gives 52 * 60 = 3120.
                if ((int)input.TornevanMotorSetting[i] == 0)
                {
                    Input.i_CompressorConfig[i].i_Speed = Input.i_FCOF * 60; // speed at mains frequency
                }
                else
                {
                    Input.i_CompressorConfig[i].i_Speed = (int)input.TornevanCompressorFrequency[i] * 60;
                }

            }
            Input.i_OilCoolerData.i_Type = input.TornevanOilCooler;
            Input.i_OilCoolerData.i_Coolant = (int)input.TornevanOilCoolerCoolant;
            Input.i_OilCoolerData.i_CoolantInletTemp = input.TornevanOilCoolerCoolantInletTemp;
            // Flag 0 sends the outlet temperature with a flow of 0. Any other flag value is
            // normalized to 1 and sends the volume flow with an outlet temperature of 0, so only
            // one of the two carries a value.
            if ((int)input.TornevanOilCoolerCoolantFlag == 0)
            {
                Input.i_OilCoolerData.i_CoolantFlag = 0;
                Input.i_OilCoolerData.i_CoolantOutletTemp = input.TornevanOilCoolerCoolantOutletTemp;
                Input.i_OilCoolerData.i_CoolantVolumeFlow = 0;
            }
            else
            {
                Input.i_OilCoolerData.i_CoolantFlag = 1;
                Input.i_OilCoolerData.i_CoolantOutletTemp = 0;
                Input.i_OilCoolerData.i_CoolantVolumeFlow = input.TornevanOilCoolerCoolantVolumeFlow;
            }
        }





        protected override void Execute()
        {
            Output = TordalioDLL.SACP_Design(Input);
            error = Output.result;
        }


    }
}

/*
 * Asks TordalioDLL.SACP_GetMotorList for the motors and speeds that fit one compressor of a pack,
 * given the mains frequency and that compressor's motor setting. Execute keeps Output and the
 * result code.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Compressor Pack ermittelt die Motoren und Drehzahlen
    /// </summary>
    public class SACP_GetMotorList : TordalioFunction
    {
        public BelraNex.SACP_GetMotorList_Input Input { get; set; } = new BelraNex.SACP_GetMotorList_Input();
        public BelraNex.SACP_GetMotorList_Output Output { get; set; } = new BelraNex.SACP_GetMotorList_Output();

        public SACP_GetMotorList(CalculationInput input, int motor)
        {
            Input.i_FCOF = (int)Converter.PowerFreqHz(input.PowerFrequence);
            // motor is a zero-based index into TornevanMotorSetting and must be within its range.
            Input.i_VSD = (int)input.TornevanMotorSetting[motor];
        }
     


        protected override void Execute()
        {
            Output = TordalioDLL.SACP_GetMotorList(Input);
            error = Output.result;
        }
    }
}

/*
 * Sets up and runs a single compressor design in TordalioDLL.SHK_Design. The constructor copies
 * file paths, type, refrigerant, capacity, the five temperatures and motor data from
 * CalculationInput. It then fills the frequency converter fields according to PowerCtrlType.
 * Execute stores Output and its result code, and ErrorText reads Output without a null check.
 */
using BelraNex;
using System;

namespace Tordalio
{
    /// <summary>
    /// Verdichter auslegen
    /// </summary>
    public class SHK_Design : TordalioFunction
    {

        public string ErrorText
        {
            get { return Output.o_Err; }
        }

        /// <summary>
        /// With no access modifier this property is private, so callers can only shape the call
        /// through the constructor.
        /// </summary>
        BelraNex.SHK_Design_Input Input { get; set; } = new BelraNex.SHK_Design_Input();
        public BelraNex.SHK_Design_Output Output { get; set; } = new BelraNex.SHK_Design_Output();


        public SHK_Design(CalculationInput input, GlobalOptions options)
        {
            Input.i_RPath = GlobalOptions.PathToRefrigerantFiles;
            Input.i_NPath = GlobalOptions.PathToNameplateFiles;
            Input.i_Flags = input.Flags;
            Input.i_Typ = input.ComprType;
            Input.i_CC = Converter.EditionDLL(options.CountryGroup, options.UserGroup);
            Input.i_Ref = Converter.Ref(input.Refrigerant);
            Input.i_Q = input.Capacity;
            Input.i_T0 = input.Temp0;
            Input.i_TC = input.TempCond;
            Input.i_TS = input.TempSuction;
            Input.i_TL = input.TempLiquid;
            Input.i_TN = input.TempUsefSuperh;
            Input.i_NET = input.MotorID;
            Input.i_DS = (int)input.MotorDesign;
            // Motor voltage is sent here and again as the converter voltage when an external
            // inverter is used.
            Input.i_OV = input.MotorVoltage;
            
            // Frequ.converter
            Input.i_FI = 0;
            Input.i_FCF = 0;
            Input.i_FCV = 0;
            Input.i_FCOF = 0;
            Input.i_FCMV = 0;
            // OpMode is sent as its enum integer value.
            Input.i_OP = (int)input.OpMode; 
            // Only an external frequency inverter changes the zeroed fields: i_FI becomes 2 and
            // the converter gets the motor frequency, motor voltage, mains frequency in whole Hz
            // and maximum voltage. None and any other value leave all five fields at 0.
            switch(input.PowerCtrlType)
            {
                case enPowCtrlType.FIExternal:
                    Input.i_FI = 2;
                    Input.i_FCF = input.FCMotorFrequence;
                    Input.i_FCV = input.MotorVoltage;
                    Input.i_FCOF = (int)Converter.PowerFreqHz(input.PowerFrequence);
                    Input.i_FCMV = input.FCMaxVoltage;
                    break;
                case enPowCtrlType.None:
                default:
                    break;
            }
        }

   



        protected override void Execute()
        {
            Output = TordalioDLL.SHK_Design(Input);
            error = Output.result;
        }

    }
}

/*
 * Wraps the TordalioDLL.WBCFG_DewTemp call, which returns O_T0D from a refrigerant, a module
 * number and the temperatures t0, tc and liquid temperature taken from a CalculationInput. The
 * constructor picks the temperatures and the I_ properties allow overrides. Execute sends them
 * with the refrigerant path and stores the result code in error.
 */
using BelraNex;
using System;

namespace Tordalio
{
    
    public class WBCFG_DewTemp : TordalioFunction
    {
        private string i_RPath = GlobalOptions.PathToRefrigerantFiles;
        private int i_Flags;
        private int i_Module;
        private string i_Ref = "";
        private double i_T0;
        private double i_TC;
        private double i_TL;
        private double o_T0D;

        private WBCFG_DewTemp_Input Input { get; set; } = new WBCFG_DewTemp_Input();
        public WBCFG_DewTemp_Output Output { get; set; } = new WBCFG_DewTemp_Output();

        public WBCFG_DewTemp(CalculationInput input)
        {
            i_Flags = input.Flags;
            i_Module = (int)input.ModulID;
            i_Ref = Converter.Ref(input.Refrigerant);
            // In PAR, EER or TORNEVAN mode the temperatures come from the first selected operating
            // point, so SelPerOpPoints must hold at least one entry. In every other mode the
            // single Temp0 and TempCond values are used.
            if (input.ModePAR || input.ModeEER || input.ModeTORNEVAN)
            {
                i_T0 = input.SelPerOpPoints[0].Temp0;
                i_TC = input.SelPerOpPoints[0].TempCA;
            }
            else
            {
                i_T0 = input.Temp0;
                i_TC = input.TempCond;
            }
            i_TL = input.TempLiquid;
        }

        public string I_RPath { get => i_RPath; set => i_RPath = value; }
        public int I_Flags { get => i_Flags; set => i_Flags = value; }
        public int I_Module { get => i_Module; set => i_Module = value; }
        public string I_Ref { get => i_Ref; set => i_Ref = value; }
        public double I_T0 { get => i_T0; set => i_T0 = value; }
        public double I_TC { get => i_TC; set => i_TC = value; }
        public double I_TL { get => i_TL; set => i_TL = value; }
        public double O_T0D { get => o_T0D; }

        protected override void Execute()
        {
            Input.i_RPath = i_RPath;
            Input.i_Flags = i_Flags;
            // Module 7000 is sent as 1700 only in the call itself; I_Module still reports 7000.
            Input.i_Module = i_Module == 7000 ? 1700 : i_Module;
            Input.i_Ref = i_Ref;
            Input.i_T0 = i_T0;
            Input.i_TC = i_TC;
            Input.i_TL = i_TL;

            Output = TordalioDLL.WBCFG_DewTemp(Input);

            error = Output.result;
            // On a nonzero result O_T0D keeps its previous value.
            if (error == 0)
            {
                o_T0D = Output.o_T0D;
            }
        }

    }
}

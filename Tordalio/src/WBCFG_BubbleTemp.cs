/*
 * Wraps the TordalioDLL.WBCFG_BubbleTemp call for a temperature tc. The constructor derives flags,
 * module number and refrigerant from the CalculationInput. Execute sends them with the refrigerant
 * path, stores the result code in error and sets O_TCB only on a zero code.
 */
using BelraNex;
using System;

namespace Tordalio
{
    
    public class WBCFG_BubbleTemp : TordalioFunction
    {
        /// <summary>
        /// Unlike the other inputs, the path is not set in the constructor; it is read from
        /// GlobalOptions when the object is created.
        /// </summary>
        private string i_RPath = GlobalOptions.PathToRefrigerantFiles;
        private int i_Flags;
        private int i_Module;
        private string i_Ref = "";
        private double i_TC;
        private double o_TCB;

        private WBCFG_BubbleTemp_Input Input { get; set; } = new WBCFG_BubbleTemp_Input();
        public WBCFG_BubbleTemp_Output Output { get; set; } = new WBCFG_BubbleTemp_Output();

        public WBCFG_BubbleTemp(CalculationInput input, double tc)
        {
            i_Flags = input.Flags;
            i_Module = (int)input.ModulID;
            // Modules LH and LSH are both sent as module number 1100. Every other module is sent
            // as its enum value.
            if ((input.ModulID == enModulID.LH) || (input.ModulID == enModulID.LSH))
            {
                i_Module = 1100;
            }
            i_Ref = Converter.Ref(input.Refrigerant);
            i_TC = tc;
        }

        public string I_RPath { get => i_RPath; set => i_RPath = value; }
        public int I_Flags { get => i_Flags; set => i_Flags = value; }
        public int I_Module { get => i_Module; set => i_Module = value; }
        public string I_Ref { get => i_Ref; set => i_Ref = value; }
        public double I_TC { get => i_TC; set => i_TC = value; }
        public double O_TCB { get => o_TCB; }

        protected override void Execute()
        {
            Input.i_RPath = i_RPath;
            Input.i_Flags = i_Flags;
            Input.i_Module = i_Module;
            Input.i_Ref = i_Ref;
            Input.i_TC = i_TC;

            Output = TordalioDLL.WBCFG_BubbleTemp(Input);

            error = Output.result;
            if (error == 0)
            {
                o_TCB = Output.o_TCB;
            }
        }
    }
}

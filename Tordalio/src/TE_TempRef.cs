/*
 * Wraps the TordalioDLL.TE_TempRef calculation, which takes two temperatures t0 and tc plus the
 * liquid temperature and returns six temperatures: three named after T0 and three after TC. Inputs
 * are captured in fields at construction and can be changed through the I_ properties. Execute
 * copies them into a TE_TempRef_Input record, makes the call and stores its result code in error.
 */
using BelraNex;
using System;

namespace Tordalio
{
    
    public class TE_TempRef : TordalioFunction
    {
        private string i_RPath = GlobalOptions.PathToRefrigerantFiles;
        private int i_Flags;
        private string i_Ref = "";
        private double i_T0;
        private double i_TC;
        private double i_TL;
        private double o_T0B;
        private double o_T0D;
        private double o_T0M;
        private double o_TCB;
        private double o_TCD;
        private double o_TCM;

        private TE_TempRef_Input Input { get; set; } = new TE_TempRef_Input();
        public TE_TempRef_Output Output { get; set; } = new TE_TempRef_Output();

        public TE_TempRef(CalculationInput input, double t0, double tc)
        {
            i_RPath = GlobalOptions.PathToRefrigerantFiles;
            i_Flags = input.Flags;
            i_Ref = Converter.Ref(input.Refrigerant);
            i_T0 = t0;
            i_TC = tc;
            // The liquid temperature is not a constructor argument; it is read once from the
            // CalculationInput. A later change to input.TempLiquid is therefore not seen unless
            // I_TL is set.
            i_TL = input.TempLiquid;
        }

        public string I_RPath { get => i_RPath; set => i_RPath = value; }
        public int I_Flags { get => i_Flags; set => i_Flags = value; }
        public string I_Ref { get => i_Ref; set => i_Ref = value; }
        public double I_T0 { get => i_T0; set => i_T0 = value; }
        public double I_TC { get => i_TC; set => i_TC = value; }
        public double I_TL { get => i_TL; set => i_TL = value; }
        public double O_T0B { get => o_T0B; }
        public double O_T0D { get => o_T0D; }
        public double O_T0M { get => o_T0M; }
        public double O_TCB { get => o_TCB; }
        public double O_TCD { get => o_TCD; }
        public double O_TCM { get => o_TCM; }


        protected override void Execute()
        {
            Input.i_RPath = i_RPath;
            Input.i_Flags = i_Flags;
            Input.i_Ref = i_Ref;
            Input.i_T0 = i_T0;
            Input.i_TC = i_TC;
            Input.i_TL = i_TL;

            Output = TordalioDLL.TE_TempRef(Input);

            error = Output.result;
            // All six outputs are copied together and only on a zero result code. On failure every
            // O_ property keeps its previous value.
            if (error == 0)
            {
                o_T0B = Output.o_T0B;
                o_T0D = Output.o_T0D;
                o_T0M = Output.o_T0M;
                o_TCB = Output.o_TCB;
                o_TCD = Output.o_TCD;
                o_TCM = Output.o_TCM;
            }

        }
    }
}

/*
 * Wraps one TordalioDLL calculation that returns a pressure for a refrigerant at a given
 * temperature. The constructor takes flags and refrigerant from a CalculationInput plus the
 * temperature. The I_ properties let a caller change these before Execute runs. Execute copies
 * them into the input record, calls TordalioDLL.TE_TempPress and keeps the result code in error.
 */
using BelraNex;

namespace Tordalio
{
   
    public class TE_TempPress : TordalioFunction
    {
        private string i_RPath = GlobalOptions.PathToRefrigerantFiles;
        private int i_Flags;
        private string i_Ref = "";
        private double i_T;
        private double o_P;

        private TE_TempPress_Input Input { get; set; } = new TE_TempPress_Input();
        public TE_TempPress_Output Output { get; set; } = new TE_TempPress_Output();

        public TE_TempPress(CalculationInput input, double temp)
        {
            i_RPath = GlobalOptions.PathToRefrigerantFiles;
            i_Flags = input.Flags;
            i_Ref = Converter.Ref(input.Refrigerant);
            i_T = temp;
        }

        public string I_RPath { get => i_RPath; set => i_RPath = value; }
        public int I_Flags { get => i_Flags; set => i_Flags = value; }
        public string I_Ref { get => i_Ref; set => i_Ref = value; }
        public double I_T { get => i_T; set => i_T = value; }
        public double O_P { get => o_P; }

        protected override void Execute()
        {
            Input.i_RPath = i_RPath;
            Input.i_Flags = i_Flags;
            Input.i_Ref = i_Ref;
            Input.i_T = i_T;

            Output = TordalioDLL.TE_TempPress(Input);

            // O_P is updated only on a zero result code. Otherwise it keeps its previous value,
            // which is 0 on a fresh object.
            error = Output.result;
            if (error == 0)
            {
                o_P = Output.o_P;
            }

        }
    }
}

/*
 * Holds one result set of the HHK_Design calculation as internal fields, each exposed through a
 * read-only public property of the same name with a capitalized first letter. Nothing here
 * validates, converts or recalculates the values; the text result defaults to an empty string and
 * every number to zero until assigned.
 */
using System;
using System.Linq;

namespace Tordalio {
    /// <summary>
    /// Input as outputed from the HHK_Design-DLL
    /// </summary>
    public class HHKDesignOutput {

        /// <summary>
        /// Internal rather than private so other code in the same assembly can write results
        /// directly, while code outside the assembly can only read them through the properties.
        /// </summary>
        internal string output_T = String.Empty;
        /// <summary>
        /// Integer results are kept as raw numbers, with no mapping to enums or flags.
        /// </summary>
        internal int output_OP;
        internal int output_FCF;
        internal int output_FCFmin;
        internal int output_FCFmax;
        internal double output_Q;
        internal double output_Qmin;
        internal double output_Qmax;
        internal double output_QU;
        internal double output_QN;
        internal double output_QC;
        internal double output_QH;
        internal double output_P;
        internal double output_I;
        internal double output_COS;
        internal double output_E;
        internal double output_EN;
        internal double output_VG;
        internal double output_M;
        internal double output_TH;
        internal double output_PC;
        internal int output_Hint;
        

        /// <summary>
        /// Never null unless null is assigned, because of the String.Empty initializer.
        /// </summary>
        public string Output_T {
            get { return this.output_T; }
        }
        
        public int Output_OP {
            get { return this.output_OP; }
        }

        public int Output_FCF {
            get { return this.output_FCF; }
        }

        public int Output_FCFmin {
            get { return this.output_FCFmin; }
        }

        public int Output_FCFmax {
            get { return this.output_FCFmax; }
        }

        public double Output_Q {
            get { return this.output_Q; }
        }

        public double Output_Qmin {
            get { return this.output_Qmin; }
        }

        public double Output_Qmax {
            get { return this.output_Qmax; }
        }

        public double Output_QU {
            get { return this.output_QU; }
        }

        public double Output_QN {
            get { return this.output_QN; }
        }

        public double Output_QC {
            get { return this.output_QC; }
        }

        public double Output_QH {
            get { return this.output_QH; }
        }

        public double Output_P {
            get { return this.output_P; }
        }

        public double Output_I {
            get { return this.output_I; }
        }

        public double Output_COS {
            get { return this.output_COS; }
        }

        public double Output_E {
            get { return this.output_E; }
        }

        public double Output_EN {
            get { return this.output_EN; }
        }

        public double Output_VG {
            get { return this.output_VG; }
        }

        public double Output_M {
            get { return this.output_M; }
        }

        public double Output_TH {
            get { return this.output_TH; }
        }

        public double Output_PC {
            get { return this.output_PC; }
        }

        /// <summary>
        /// Integer hint value returned with the result, passed through unchanged.
        /// </summary>
        public int Output_Hint {
            get { return this.output_Hint; }
        }


        /// <summary></summary>
        public HHKDesignOutput() {
        }
    }

}

/*
 * What HHK_Design returns, marshaled sequentially: result, two hint ints, a 256-character o_Err
 * buffer, then two blocks of figures suffixed 1 and 2, each opened by a 64-character o_T text, and
 * finally output_1 and output_2.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class HHK_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_T1 = "";
        public int o_OP1;
        public int o_FCF1;
        public int o_FCFmin1;
        public int o_FCFmax1;
        public double o_Q1;
        public double o_Qmin1;
        public double o_Qmax1;
        public double o_QU1;
        public double o_QN1;
        public double o_QC1;
        public double o_QH1;
        public double o_I1;
        public double o_COS1;
        public double o_E1;
        public double o_EN1;
        public double o_VG1;
        public double o_M1;
        public double o_TH1;
        public double o_PC1;
        /// <summary>
        /// The second block mirrors the first in type and order, four ints then fifteen doubles;
        /// position decides where each marshaled value lands, so keep the two blocks in step when
        /// editing either.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_T2 = "";
        public int o_OP2;
        public int o_FCF2;
        public int o_FCFmin2;
        public int o_FCFmax2;
        public double o_Q2;
        public double o_Qmin2;
        public double o_Qmax2;
        public double o_QU2;
        public double o_QN2;
        public double o_QC2;
        public double o_QH2;
        public double o_I2;
        public double o_COS2;
        public double o_E2;
        public double o_EN2;
        public double o_VG2;
        public double o_M2;
        public double o_TH2;
        public double o_PC2;
        /// <summary>
        /// output_1 and output_2 come after both blocks, at the very end of the layout.
        /// </summary>
        public double output_1;
        public double output_2;
    }
}

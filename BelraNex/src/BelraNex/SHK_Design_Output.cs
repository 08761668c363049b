/*
 * Receives results marshaled in declaration order: three integers and a 256-character error
 * buffer, then two groups of fields suffixed 1 and 2. Each group is a 64-character type buffer,
 * four integers and twenty-three doubles in the same sequence, and the second group starts right
 * after o_TH1, so any change to the first group moves every second-group offset.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SHK_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
        /// <summary>
        /// The first group starts here; after this buffer its four integers and 23 doubles hold 4 ×
        /// 4 + 23 × 8 = 200 bytes of data, not counting any alignment padding.
        /// </summary>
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
        public double o_P1;
        public double o_I1;
        public double o_COS1;
        public double o_E1;
        public double o_EN1;
        public double o_VG1;
        public double o_VH1;
        public double o_ML1;
        public double o_MH1;
        public double o_ME1;
        public double o_QS1;
        public double o_TI1;
        public double o_PI1;
        public double o_TL1;
        public double o_DT1;
        public double o_TH1;
        /// <summary>
        /// The second group starts here with the same sequence as the first; fields ending in 2
        /// match those ending in 1 by position.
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
        public double o_P2;
        public double o_I2;
        public double o_COS2;
        public double o_E2;
        public double o_EN2;
        public double o_VG2;
        public double o_VH2;
        public double o_ML2;
        public double o_MH2;
        public double o_ME2;
        public double o_QS2;
        public double o_TI2;
        public double o_PI2;
        public double o_TL2;
        public double o_DT2;
        public double o_TH2;
    }
}

/*
 * What OHF_Design returns, marshaled sequentially: result, two hint ints, a 256-character o_Err
 * buffer, then two blocks suffixed 1 and 2. Each block is a 64-character o_T text followed by
 * twelve doubles, with no int fields, ending in o_CV.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class OHF_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_T1 = "";
        public double o_Q1;
        public double o_QU1;
        public double o_QN1;
        public double o_QC1;
        public double o_QH1;
        public double o_P1;
        public double o_E1;
        public double o_EN1;
        public double o_VG1;
        public double o_M1;
        public double o_TH1;
        public double o_CV1;
        /// <summary>
        /// The second block repeats the first in type and order; since position decides where each
        /// value lands, both blocks have to be edited together.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_T2 = "";
        public double o_Q2;
        public double o_QU2;
        public double o_QN2;
        public double o_QC2;
        public double o_QH2;
        public double o_P2;
        public double o_E2;
        public double o_EN2;
        public double o_VG2;
        public double o_M2;
        public double o_TH2;
        public double o_CV2;
    }
}

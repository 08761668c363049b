/*
 * Receives results marshaled in declaration order: five integers, a 256-character error buffer,
 * two 64-character type buffers, three doubles and three floats. The floats follow the doubles, so
 * moving any field changes every offset after it.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SACC_OSDesign_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_NTyp;
        public int o_NSTyp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_PTyp = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_STyp = "";
        public double o_MF;
        public double o_OV;
        public double o_SMF;
        public float o_MFD;
        public float o_OVD;
        public float o_SMFD;
    }
}

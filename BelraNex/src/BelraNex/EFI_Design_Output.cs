/*
 * Fixed-layout result: a four-int header, a 256-character error buffer, two 64-character strings,
 * three ints and five doubles. Unlike the request, which goes out as a byte stream, this result is
 * marshaled by layout, so its field order fixes each value's offset.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class EFI_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Hint3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_FITyp = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_EC = "";
        public int o_FCF;
        public int o_FCFmin;
        public int o_FCFMax;
        public double o_I;
        public double o_IMax;
        public double o_P;
        public double o_QMax;
        public double o_QMin;
    }
}

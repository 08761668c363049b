/*
 * Sequential interop input: a 260-character path buffer, one 64-character buffer, then i_CC,
 * i_Freq, i_Net, i_Design and i_OpVolt as 32-bit ints.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_TechDataS_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_NPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Typ = "";
        public int i_CC;
        public int i_Freq;
        public int i_Net;
        public int i_Design;
        public int i_OpVolt;
    }
}

/*
 * Marshaled result of an int, two inline 64-character UTF-16 buffers and three ints; o_Net lands
 * at byte 260, that is 4 + 2 × 128.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_Sup_Output
    {
        public int result;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_MotorCode = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_VR = "";
        public int o_Net;
        public int o_Design;
        public int o_OpVolt;
    }
}

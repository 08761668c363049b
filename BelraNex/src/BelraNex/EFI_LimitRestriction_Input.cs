/*
 * Sequential interop input with two 260-character and three 64-character buffers, then ten ints,
 * three doubles and a float, in this order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class EFI_LimitRestriction_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_RPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_NPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_CTyp = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Ref = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_FITyp = "";
        public int i_Flags;
        public int i_CTypStyle;
        public int i_NET;
        public int i_OV;
        public int i_FCF;
        public int i_FCV;
        public int i_FCOF;
        public int i_OP;
        public int i_Modul;
        public int i_TM;
        /// <summary>
        /// The strings take 1424 bytes and the ints 40, so i_Tamb starts at byte 1464, already
        /// 8-aligned.
        /// </summary>
        public double i_Tamb;
        public double i_Altitude;
        public double i_TLC;
        /// <summary>
        /// i_WC is a float here, as it is in EFI_Design_Input_Data.
        /// </summary>
        public float i_WC;
    }
}

/*
 * Marshaled result with seven inline 64-character strings between result and o_WR, so these values
 * come back as text, not as numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_TechDataS_Output
    {
        public int result;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_VR = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_SCy = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_SCyy = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_WC = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_MCC = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_RLA14 = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string o_RLA15 = "";
        /// <summary>
        /// The only trailing int sits at byte 900, after the 4 bytes of result and seven 128-byte
        /// UTF-16 buffers.
        /// </summary>
        public int o_WR;
    }
}

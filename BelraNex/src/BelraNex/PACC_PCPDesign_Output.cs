/*
 * Receives a result code, two hint integers and an error text held in a fixed 256-character inline
 * buffer, in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PACC_PCPDesign_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string o_Err = "";
    }
}

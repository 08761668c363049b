/*
 * Marshaled sequentially: a 260-character path buffer, a 64-character text buffer, two integers
 * and one double, in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class WBCFG_BubbleTemp_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_RPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Ref = "";
        public int i_Flags;
        public int i_Module;
        public double i_TC;
    }
}

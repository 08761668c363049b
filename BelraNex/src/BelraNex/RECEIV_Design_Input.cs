/*
 * Request fields marshaled in declaration order, with three 64-character inline strings ahead of
 * five integers and three doubles; reordering or resizing any field shifts the offset of every
 * later one.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class RECEIV_Design_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_CpTyp = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_RcTyp = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Ref = "";
        public int i_Flags;
        public int i_CC;
        public int i_Cycle;
        public int i_NCp;
        public int i_Design;
        public double i_Q;
        public double i_Ch;
        public double i_T0;
    }
}

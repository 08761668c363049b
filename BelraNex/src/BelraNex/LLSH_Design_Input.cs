/*
 * Inputs for LLSH_Design in sequential Unicode layout: two 260-character path buffers, two
 * 64-character text buffers, ten ints and six doubles. Unlike LH_Design_Input it has no i_FI or
 * i_OpF and ends on the double i_FCF with no trailing float.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LLSH_Design_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_RPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_NPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Typ = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Ref = "";
        public int i_Flags;
        public int i_Serie;
        public int i_CC;
        public int i_Net;
        public int i_DS;
        public int i_OV;
        public int i_FCV;
        public int i_FCOF;
        public int i_FCMV;
        public int i_OP;
        public double i_Q;
        public double i_T0;
        public double i_Tamb;
        public double i_TS;
        public double i_TN;
        public double i_FCF;
    }
}

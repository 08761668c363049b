/*
 * Inputs for LWV_Design in sequential Unicode layout: one 260-character path buffer, two
 * 64-character buffers, three ints and eight doubles. Here i_Ref precedes i_Typ, the reverse of
 * the other design inputs, and there is no i_NPath.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LWV_Design_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string i_RPath = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Ref = "";
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Typ = "";
        public int i_Flags;
        public int i_Medium;
        public int i_Pass;
        public double i_QC;
        public double i_TC;
        public double i_TWI;
        public double i_TWO;
        public double i_Vol;
        public double i_DTU;
        public double i_Ri;
        public double i_Conc;
    }
}

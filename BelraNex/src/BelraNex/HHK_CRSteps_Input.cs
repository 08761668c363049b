/*
 * Inputs for HHK_CRSteps in sequential Unicode layout; i_Typ, i_Flags, i_Serie, i_CC and i_OP sit
 * in that order, so reordering them changes the layout.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class HHK_CRSteps_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Typ = "";
        public int i_Flags;
        public int i_Serie;
        public int i_CC;
        public int i_OP;
    }
}

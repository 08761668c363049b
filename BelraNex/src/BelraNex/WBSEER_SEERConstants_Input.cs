/*
 * Input record of three Int32 fields with sequential layout for interop marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class WBSEER_SEERConstants_Input
    {
        public int i_Flags;
        public int i_M;
        public int i_CH;
    }
}

/*
 * Marshaled result of an int and a float o_WC, unlike the string o_WC of the TechDataS result.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_TechData_Output
    {
        public int result;
        public float o_WC;
    }
}

/*
 * Marshaled results of HHK_TechData: result and o_Mult as ints, then o_PC as a double.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class HHK_TechData_Output
    {
        public int result;
        public int o_Mult;
        public double o_PC;
    }
}

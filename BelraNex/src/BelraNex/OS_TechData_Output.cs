/*
 * Holds a result code and one double, marshaled for interop in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class OS_TechData_Output
    {
        public int result;
        public double o_PC;
    }
}

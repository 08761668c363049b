/*
 * A result code and one double, marshaled in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class TE_TempPress_Output
    {
        public int result;
        public double o_P;
    }
}

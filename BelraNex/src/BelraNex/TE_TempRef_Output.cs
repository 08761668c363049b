/*
 * A result code followed by six doubles, marshaled in declaration order; moving a field changes
 * which value lands in which slot.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class TE_TempRef_Output
    {
        public int result;
        public double o_T0B;
        public double o_T0D;
        public double o_T0M;
        public double o_TCB;
        public double o_TCD;
        public double o_TCM;
    }
}

/*
 * Marshaled results of LWV_VolflowCheck: the int result, then o_Vmax, o_Volmin and o_Volmax as
 * doubles.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LWV_VolflowCheck_Output
    {
        public int result;
        public double o_Vmax;
        public double o_Volmin;
        public double o_Volmax;
    }
}

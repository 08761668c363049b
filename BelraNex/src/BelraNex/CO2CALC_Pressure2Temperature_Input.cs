/*
 * Sequential record of an int and a double; with default packing the double starts at offset 8.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class CO2CALC_Pressure2Temperature_Input
    {
        public int i_Flags;
        public double i_Pressure;
    }
}

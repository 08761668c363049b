/*
 * Result with a fixed inline array of 64 ints placed after result.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_Voltage_Output
    {
        public int result;
        /// <summary>
        /// Allocated with exactly the 64 slots that the marshaled layout reserves.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public int[] o_TVoltAry = new int[64];
    }
}

/*
 * Marshaled result record of four 32-bit ints; its layout matches BNP_Alt_Output field for field.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class BNP_Standard_Output
    {
        public int result;
        public int o_Net;
        public int o_Design;
        public int o_OpVolt;
    }
}

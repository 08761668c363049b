/*
 * Holds three integers laid out sequentially for interop marshaling, in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SACP_Catalogue_Input
    {
        public int i_FU;
        public int i_App;
        public int i_CNum;
    }
}

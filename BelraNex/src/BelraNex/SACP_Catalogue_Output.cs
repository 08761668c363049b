/*
 * Holds a single result code laid out for interop marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SACP_Catalogue_Output
    {
        public int result;
    }
}

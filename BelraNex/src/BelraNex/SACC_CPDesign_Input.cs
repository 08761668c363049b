/*
 * Request fields marshaled in declaration order: a 64-character inline type string, three integers
 * and one float.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class SACC_CPDesign_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string i_Typ = "";
        public int i_CC;
        public int i_EC;
        public int i_Eff;
        public float i_MT;
    }
}

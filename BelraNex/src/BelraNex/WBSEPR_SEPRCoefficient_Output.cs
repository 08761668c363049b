/*
 * Output record of one Int32 and nine doubles with sequential layout for interop marshalling.
 * Unlike the other output records, it has no FromData.
 */
using System;
using System.Runtime.InteropServices;

namespace BelraNex
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class WBSEPR_SEPRCoefficient_Output
    {
        public int result;
        public double o_SEPR;
        public double o_PA;
        public double o_EA;
        public double o_EB;
        public double o_EC;
        public double o_ED;
        public double o_QRB;
        public double o_QRC;
        public double o_QRD;
    }
}

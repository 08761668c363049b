/*
 * Holds one pair of doubles, written to the BinaryWriter as Q0 then PE, 16 bytes in all.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBSEPR_SEPRCoefficient_Input_QPArray
    {
        public double Q0;
        public double PE;

        public void ToData(BinaryWriter w)
        {
            w.Write(Q0);
            w.Write(PE);
        }
    }
}

/*
 * Decoded from a byte stream: four ints, a length-prefixed error string, then a two-dimensional
 * table of doubles.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class EFI_LimitRestriction_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_HintLimit;
        public string o_Err = "";
        public double[,] o_Restr = new double[0, 0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_HintLimit = r.ReadInt32();
            o_Err = r.ReadString();
            // An empty table comes back as a zero-by-zero array, never null.
            o_Restr = DataIO.ReadDoubles2(r);
        }
    }
}

/*
 * Reads a single Int32 from a BinaryReader into result.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBSEER_SEERConstants_Output
    {
        public int result;

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
        }
    }
}

/*
 * Read from a binary stream rather than marshaled: FromData takes one little-endian Int32 into
 * result.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class HHK_CRSteps_Output
    {
        public int result;

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
        }
    }
}

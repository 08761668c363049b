/*
 * Reads a 32-bit result code followed by an array of doubles from a binary stream.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_GetMotorList_Output
    {
        public int result;
        public double[] o_MotorList = new double[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_MotorList = DataIO.ReadDoubles(r);
        }
    }
}

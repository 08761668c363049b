/*
 * Decodes a variable-length result from a byte stream rather than from a fixed layout. It reads
 * two ints, then a counted list of records, and each record is read field by field in stream
 * order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class BNP_Motors_Output
    {
        public int result;
        public int o_Standard;
        public BNP_Motors_OutputData[] o_Data = new BNP_Motors_OutputData[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Standard = r.ReadInt32();
            o_Data = DataIO.ReadArray<BNP_Motors_OutputData>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class BNP_Motors_OutputData
    {
        public int o_Net;
        public int o_Design;
        public int o_OpVolt;
        public string o_MotorCode = "";

        /// <summary>
        /// Each record has twelve bytes of ints followed by a length-prefixed string, so records
        /// have no fixed size.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Net = r.ReadInt32();
            o_Design = r.ReadInt32();
            o_OpVolt = r.ReadInt32();
            o_MotorCode = r.ReadString();
        }
    }
}

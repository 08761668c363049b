/*
 * Reads a design result from a binary stream: four 32-bit integers, a length-prefixed error text,
 * a count, then an array of result records, each filled by SACP_Single_TORNEVAN_Data.FromData.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Hint3;
        public string o_Err = "";
        public int O_NResults;
        public SACP_Single_TORNEVAN_Data[] o_TData = new SACP_Single_TORNEVAN_Data[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Hint3 = r.ReadInt32();
            o_Err = r.ReadString();
            // This count is stored as read and is not passed to the array read that follows.
            O_NResults = r.ReadInt32();
            o_TData = DataIO.ReadArray<SACP_Single_TORNEVAN_Data>(r, e => e.FromData(r));
        }
    }
}

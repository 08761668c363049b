/*
 * Rebuilds an LWV_Design result from a binary stream: result, a single o_Hint, the length-prefixed
 * o_Err, then o_Data through DataIO.ReadArray.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class LWV_Design_Output
    {
        public int result;
        public int o_Hint;
        public string o_Err = "";
        /// <summary>
        /// Empty until FromData replaces it, so a fresh instance reports no entries rather than
        /// null.
        /// </summary>
        public LWV_Design_OutputData[] o_Data = new LWV_Design_OutputData[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint = r.ReadInt32();
            o_Err = r.ReadString();
            o_Data = DataIO.ReadArray<LWV_Design_OutputData>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class LWV_Design_OutputData
    {
        public string o_Typ = "";
        public int o_Pass;
        public double o_QC;
        public double o_TC;
        public double o_TWA;
        public double o_VI;
        public double o_WI;
        public double o_DP;

        /// <summary>
        /// Each entry reads one length-prefixed string, then an int and six doubles, 52 fixed
        /// bytes, in exactly this order.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Typ = r.ReadString();
            o_Pass = r.ReadInt32();
            o_QC = r.ReadDouble();
            o_TC = r.ReadDouble();
            o_TWA = r.ReadDouble();
            o_VI = r.ReadDouble();
            o_WI = r.ReadDouble();
            o_DP = r.ReadDouble();
        }
    }
}

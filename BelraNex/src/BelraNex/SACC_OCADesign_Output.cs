/*
 * Reads a result record from a binary stream: four 32-bit integers, a length-prefixed error
 * string, then an array of per-item records, each filled by its own FromData. The array field
 * starts as an empty array, so an instance that never runs FromData shows zero items rather than
 * null.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACC_OCADesign_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Total;
        public string o_Err = "";
        public SACC_OCADesign_Output_Data[] o_TData = new SACC_OCADesign_Output_Data[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Total = r.ReadInt32();
            o_Err = r.ReadString();
            // The lambda reads one element's seven fields in turn on the same reader, so the
            // element layout must match what the writer emits.
            o_TData = DataIO.ReadArray<SACC_OCADesign_Output_Data>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class SACC_OCADesign_Output_Data
    {
        public string o_Typ = "";
        public int o_Err;
        public int o_NTyp;
        public double o_QOL;
        public double o_QOD;
        public double o_OV;
        public double o_OVD;

        public void FromData(BinaryReader r)
        {
            o_Typ = r.ReadString();
            o_Err = r.ReadInt32();
            o_NTyp = r.ReadInt32();
            o_QOL = r.ReadDouble();
            o_QOD = r.ReadDouble();
            o_OV = r.ReadDouble();
            o_OVD = r.ReadDouble();
        }
    }
}

/*
 * Rebuilds an LH_Design result from a binary stream: FromData reads four ints and the
 * length-prefixed o_Err, then hands off to DataIO.ReadArray, whose callback has each
 * LH_Design_OutputData read three strings, seven ints and eleven doubles in declaration order.
 * Unlike the marshaled outputs, its texts have no fixed size and the number of entries varies.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class LH_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Hint3;
        public string o_Err = "";
        public LH_Design_OutputData[] o_Data = new LH_Design_OutputData[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Hint3 = r.ReadInt32();
            // ReadString takes a 7-bit-encoded length prefix before the bytes, so a
            // three-character ASCII text occupies four bytes.
            o_Err = r.ReadString();
            o_Data = DataIO.ReadArray<LH_Design_OutputData>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class LH_Design_OutputData
    {
        public string o_Typ = "";
        public string o_MC = "";
        public string o_VR = "";
        public int o_Op;
        public int o_FCF;
        public int o_FCFmin;
        public int o_FCFmax;
        public int o_Net;
        public int o_DS;
        public int o_OV;
        public double o_Q;
        public double o_Qmin;
        public double o_Qmax;
        public double o_QU;
        public double o_P;
        public double o_I;
        public double o_M;
        public double o_TC;
        public double o_DT;
        public double o_DTU;
        public double o_PF;

        /// <summary>
        /// Past the three strings, each entry reads a fixed 116 bytes: seven 4-byte ints and eleven
        /// 8-byte doubles.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Typ = r.ReadString();
            o_MC = r.ReadString();
            o_VR = r.ReadString();
            o_Op = r.ReadInt32();
            o_FCF = r.ReadInt32();
            o_FCFmin = r.ReadInt32();
            o_FCFmax = r.ReadInt32();
            o_Net = r.ReadInt32();
            o_DS = r.ReadInt32();
            o_OV = r.ReadInt32();
            o_Q = r.ReadDouble();
            o_Qmin = r.ReadDouble();
            o_Qmax = r.ReadDouble();
            o_QU = r.ReadDouble();
            o_P = r.ReadDouble();
            o_I = r.ReadDouble();
            o_M = r.ReadDouble();
            o_TC = r.ReadDouble();
            o_DT = r.ReadDouble();
            o_DTU = r.ReadDouble();
            o_PF = r.ReadDouble();
        }
    }
}

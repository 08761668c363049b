/*
 * Serializes a design request to a binary stream in one fixed sequence: two strings, seven 32-bit
 * integers, two doubles, two double arrays, the compressor configuration records and finally the
 * oil cooler record. Each nested type writes its own fields through ToData, and
 * SACP_CompressorConfig also has a matching FromData, so the same record layout is read back
 * inside result data.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_Design_Input
    {
        public string i_RPath = "";
        public string i_OilSeparator = "";
        public int i_Flags;
        public int i_App;
        public int i_VSD;
        public int i_NumOp;
        public int i_OP;
        public int i_FCOF;
        public int i_NumCompressor;
        public double i_Q;
        public double i_TL;
        public double[] i_T0 = new double[4];
        public double[] i_TC = new double[4];
        public SACP_CompressorConfig[] i_CompressorConfig = DataIO.NewArray<SACP_CompressorConfig>(3);
        public SACP_OilCoolerInput i_OilCoolerData = new SACP_OilCoolerInput();

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_OilSeparator);
            w.Write(i_Flags);
            w.Write(i_App);
            w.Write(i_VSD);
            w.Write(i_NumOp);
            w.Write(i_OP);
            w.Write(i_FCOF);
            w.Write(i_NumCompressor);
            w.Write(i_Q);
            w.Write(i_TL);
            DataIO.Write(w, i_T0);
            DataIO.Write(w, i_TC);
            // After the compressor records, a null oil cooler is replaced by a fresh default
            // instance, so the stream carries that record's fields in every case.
            DataIO.Write(w, i_CompressorConfig, e => e.ToData(w));
            (i_OilCoolerData ?? new SACP_OilCoolerInput()).ToData(w);
        }
    }

    [Serializable]
    public class SACP_CompressorConfig
    {
        public string i_Compressor = "";
        public int i_VSD;
        public int i_Speed;
        public float i_MotorSize;

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_Compressor);
            w.Write(i_VSD);
            w.Write(i_Speed);
            w.Write(i_MotorSize);
        }

        /// <summary>
        /// Reads the same four fields ToData writes, in the same order; the two methods must stay
        /// in step because result records reuse this type.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            i_Compressor = r.ReadString();
            i_VSD = r.ReadInt32();
            i_Speed = r.ReadInt32();
            i_MotorSize = r.ReadSingle();
        }
    }

    [Serializable]
    public class SACP_OilCoolerInput
    {
        public string i_Type = "";
        public int i_Coolant;
        public int i_CoolantFlag;
        public double i_CoolantInletTemp;
        public double i_CoolantOutletTemp;
        public double i_CoolantVolumeFlow;

        /// <summary>
        /// Writes a string, two 32-bit integers and three doubles, in this order.
        /// </summary>
        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_Type);
            w.Write(i_Coolant);
            w.Write(i_CoolantFlag);
            w.Write(i_CoolantInletTemp);
            w.Write(i_CoolantOutletTemp);
            w.Write(i_CoolantVolumeFlow);
        }
    }
}

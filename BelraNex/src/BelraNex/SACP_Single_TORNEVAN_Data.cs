/*
 * Reads one result record from a binary stream and builds its parts in a fixed order: five 32-bit
 * integers, an error string, an array of compressor configurations, then performance, oil cooler
 * and oil separator blocks. Each block type reads its own fields through FromData, and the parent
 * calls them one after another on the same reader, so each block starts where the previous one
 * stopped. The compressor configurations reuse SACP_CompressorConfig, whose FromData mirrors the
 * ToData used in requests.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_Single_TORNEVAN_Data
    {
        public int o_Error;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Hint3;
        public int o_NumCompressor;
        public string o_Err = "";
        public SACP_CompressorConfig[] o_CompressorConfig = new SACP_CompressorConfig[0];
        public SACP_PerformanceData o_PerformanceData = new SACP_PerformanceData();
        public SACP_OilCoolerData o_OilCoolerData = new SACP_OilCoolerData();
        public SACP_OilSeparatorData o_OilSeparatorData = new SACP_OilSeparatorData();

        public void FromData(BinaryReader r)
        {
            o_Error = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Hint3 = r.ReadInt32();
            o_NumCompressor = r.ReadInt32();
            o_Err = r.ReadString();
            // Each element is read with SACP_CompressorConfig.FromData: a string, two 32-bit
            // integers and one 4-byte float.
            o_CompressorConfig = DataIO.ReadArray<SACP_CompressorConfig>(r, e => e.FromData(r));
            // Fresh block instances are created before each read, so nothing from an earlier
            // FromData call on this record carries over into the new values.
            o_PerformanceData = new SACP_PerformanceData(); o_PerformanceData.FromData(r);
            o_OilCoolerData = new SACP_OilCoolerData(); o_OilCoolerData.FromData(r);
            o_OilSeparatorData = new SACP_OilSeparatorData(); o_OilSeparatorData.FromData(r);
        }
    }

    [Serializable]
    public class SACP_PerformanceData
    {
        public string o_Typ = "";
        public double o_Q0;
        public double o_QU;
        public double o_QC;
        public double o_QH;
        public double o_PwR;
        public double o_COPw;
        public double o_MHD;
        public double o_MND;
        public double o_ME;
        public double o_QS;
        public double o_PE;
        public double o_TL;
        public double o_TCout;
        public double o_TE;
        public double o_THcool;
        public double o_QA;
        public double o_VOL;
        public double o_TOL;

        /// <summary>
        /// Reads one string and then eighteen doubles, so this block takes 18 × 8 = 144 bytes after
        /// the string; the read order is the declaration order.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Typ = r.ReadString();
            o_Q0 = r.ReadDouble();
            o_QU = r.ReadDouble();
            o_QC = r.ReadDouble();
            o_QH = r.ReadDouble();
            o_PwR = r.ReadDouble();
            o_COPw = r.ReadDouble();
            o_MHD = r.ReadDouble();
            o_MND = r.ReadDouble();
            o_ME = r.ReadDouble();
            o_QS = r.ReadDouble();
            o_PE = r.ReadDouble();
            o_TL = r.ReadDouble();
            o_TCout = r.ReadDouble();
            o_TE = r.ReadDouble();
            o_THcool = r.ReadDouble();
            o_QA = r.ReadDouble();
            o_VOL = r.ReadDouble();
            o_TOL = r.ReadDouble();
        }
    }

    [Serializable]
    public class SACP_OilCoolerData
    {
        public string o_Type = "";
        public double o_Capacity;
        public double o_Load;
        public double o_OilVolumeFlow;
        public double o_CoolantPressureDrop;
        public double o_OilInletTemp;
        public double o_OilOutletTemp;
        public double o_CoolantVolumeFlow;
        public double o_CoolantInletTemp;
        public double o_CoolantOutletTemp;

        /// <summary>
        /// Reads a string and then nine doubles (72 bytes) in declaration order.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Type = r.ReadString();
            o_Capacity = r.ReadDouble();
            o_Load = r.ReadDouble();
            o_OilVolumeFlow = r.ReadDouble();
            o_CoolantPressureDrop = r.ReadDouble();
            o_OilInletTemp = r.ReadDouble();
            o_OilOutletTemp = r.ReadDouble();
            o_CoolantVolumeFlow = r.ReadDouble();
            o_CoolantInletTemp = r.ReadDouble();
            o_CoolantOutletTemp = r.ReadDouble();
        }
    }

    [Serializable]
    public class SACP_OilSeparatorData
    {
        public string o_Typ = "";
        public double o_OilVolume;
        public double o_Load;

        /// <summary>
        /// Reads a string and two doubles; this is the last block the parent reads, so whatever
        /// follows on the stream starts right after o_Load.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_Typ = r.ReadString();
            o_OilVolume = r.ReadDouble();
            o_Load = r.ReadDouble();
        }
    }
}

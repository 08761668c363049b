/*
 * Reads one binary result record from a BinaryReader into public fields. The record has five Int32
 * values, an error string, a string array, eighteen doubles, and then an array of detail records,
 * each read by WBCFG_Package_Output_Data.FromData. The order of the calls in each FromData is the
 * order in the stream, so a field can't be moved, added or removed unless the writer on the other
 * side changes the same way. The strings and arrays start as empty values, so an instance that was
 * never read holds no nulls there.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBCFG_Package_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public int o_NT;
        public int o_OP1;
        public string o_Err = "";
        public string[] o_TTyp = new string[0];
        public double o_Q0C;
        public double o_QC;
        public double o_QCR;
        public double o_QCC;
        public double o_QHC;
        public double o_QSC;
        public double o_PC;
        public double o_EC;
        public double o_IC;
        public double o_WCC;
        public double o_MC;
        public double o_MEC;
        public double o_QAC;
        public double o_TEC;
        public double o_THC;
        public double o_VOLC;
        public double o_TOLC;
        public double o_THCC;
        public WBCFG_Package_Output_Data[] o_TData = new WBCFG_Package_Output_Data[0];

        /// <summary>
        /// Fields are assigned one by one as their reads return. If the stream ends early,
        /// BinaryReader throws EndOfStreamException, so the fields read so far hold new values and
        /// the rest keep their old ones.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_NT = r.ReadInt32();
            o_OP1 = r.ReadInt32();
            // BinaryReader.ReadString expects a 7-bit encoded length prefix before the characters.
            o_Err = r.ReadString();
            // The layout of the string array in the stream is the one DataIO.ReadStrings defines,
            // not BinaryReader's.
            o_TTyp = DataIO.ReadStrings(r);
            o_Q0C = r.ReadDouble();
            o_QC = r.ReadDouble();
            o_QCR = r.ReadDouble();
            o_QCC = r.ReadDouble();
            o_QHC = r.ReadDouble();
            o_QSC = r.ReadDouble();
            o_PC = r.ReadDouble();
            o_EC = r.ReadDouble();
            o_IC = r.ReadDouble();
            o_WCC = r.ReadDouble();
            o_MC = r.ReadDouble();
            o_MEC = r.ReadDouble();
            o_QAC = r.ReadDouble();
            o_TEC = r.ReadDouble();
            o_THC = r.ReadDouble();
            o_VOLC = r.ReadDouble();
            o_TOLC = r.ReadDouble();
            o_THCC = r.ReadDouble();
            // The lambda calls FromData on the same reader r for each element that
            // DataIO.ReadArray hands it, so the detail records continue in the stream right after
            // o_THCC.
            o_TData = DataIO.ReadArray<WBCFG_Package_Output_Data>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class WBCFG_Package_Output_Data
    {
        public string o_MCode = "";
        public int o_No;
        public int o_OPS;
        public int o_FCF;
        public int o_FCFmin;
        public int o_FCFmax;
        public int o_Net;
        public int o_DS;
        public int o_Hint1;
        public int o_Hint2;
        public float o_CR;
        public float o_Mot;
        public double o_VG;
        public double o_Q0;
        public double o_Q;
        public double o_QCS;
        public double o_QHS;
        public double o_Part;
        public double o_QN;
        public double o_QS;
        public double o_P;
        public double o_I;
        public double o_COS;
        public double o_E;
        public double o_ENS;
        public double o_M;
        public double o_MES;
        public double o_TES;
        public double o_PES;
        public double o_TL;
        public double o_THS;
        public double o_QA;
        public double o_VOL;
        public double o_TOL;
        public double o_THCS;
        public double o_TJS;
        public double o_PJS;
        public double o_WC;
        public double o_Qmin;
        public double o_Qmax;

        public void FromData(BinaryReader r)
        {
            o_MCode = r.ReadString();
            o_No = r.ReadInt32();
            o_OPS = r.ReadInt32();
            o_FCF = r.ReadInt32();
            o_FCFmin = r.ReadInt32();
            o_FCFmax = r.ReadInt32();
            o_Net = r.ReadInt32();
            o_DS = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            // o_CR and o_Mot are read with ReadSingle (4 bytes each), unlike the 8-byte doubles
            // that follow. Changing either one to double would shift every later field of the
            // record and every record after it.
            o_CR = r.ReadSingle();
            o_Mot = r.ReadSingle();
            o_VG = r.ReadDouble();
            o_Q0 = r.ReadDouble();
            o_Q = r.ReadDouble();
            o_QCS = r.ReadDouble();
            o_QHS = r.ReadDouble();
            o_Part = r.ReadDouble();
            o_QN = r.ReadDouble();
            o_QS = r.ReadDouble();
            o_P = r.ReadDouble();
            o_I = r.ReadDouble();
            o_COS = r.ReadDouble();
            o_E = r.ReadDouble();
            o_ENS = r.ReadDouble();
            o_M = r.ReadDouble();
            o_MES = r.ReadDouble();
            o_TES = r.ReadDouble();
            o_PES = r.ReadDouble();
            o_TL = r.ReadDouble();
            o_THS = r.ReadDouble();
            o_QA = r.ReadDouble();
            o_VOL = r.ReadDouble();
            o_TOL = r.ReadDouble();
            o_THCS = r.ReadDouble();
            o_TJS = r.ReadDouble();
            o_PJS = r.ReadDouble();
            o_WC = r.ReadDouble();
            o_Qmin = r.ReadDouble();
            o_Qmax = r.ReadDouble();
        }
    }
}

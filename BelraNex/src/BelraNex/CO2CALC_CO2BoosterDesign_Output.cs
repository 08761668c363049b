/*
 * Decodes a booster design result from a byte stream, reading nested records depth-first. It reads
 * the header, then a counted list of CO2CALC_CO2Booster_OutData records, each with its own counted
 * component and state-point lists, then the ejector summary with its counted per-ejector list.
 * Each FromData consumes exactly its fields in stream order and leaves the reader at the next
 * record, which is how the parent continues. A change in any field's type or order shifts all
 * later reads.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class CO2CALC_CO2BoosterDesign_Output
    {
        public int result;
        public int o_Err2;
        public string o_Err = "";
        public double o_E;
        public CO2CALC_CO2Booster_OutData[] o_Data = new CO2CALC_CO2Booster_OutData[0];
        public CO2CALC_CO2BoosterDesign_EjectorData o_EjectorData = new CO2CALC_CO2BoosterDesign_EjectorData();

        /// <summary>
        /// Expects a reader positioned at the start of a result; every field, arrays included, is
        /// replaced rather than merged.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Err2 = r.ReadInt32();
            o_Err = r.ReadString();
            o_E = r.ReadDouble();
            // ReadArray reads a count and builds that many records; a count of 0 leaves o_Data as
            // an empty array.
            o_Data = DataIO.ReadArray<CO2CALC_CO2Booster_OutData>(r, e => e.FromData(r));
            // A fresh object is created before reading, so values from an earlier FromData call
            // never carry over.
            o_EjectorData = new CO2CALC_CO2BoosterDesign_EjectorData(); o_EjectorData.FromData(r);
        }
    }

    [Serializable]
    public class CO2CALC_CO2Booster_OutData
    {
        public int NC;
        public double QC;
        public double QU;
        public double Part;
        public double P;
        public double I;
        public double E;
        public double M;
        public double MFG;
        public double TH;
        public double PC;
        public double TS;
        public double MEvap;
        public double MCond;
        public CO2CALC_CO2Booster_CompData[] CompData = new CO2CALC_CO2Booster_CompData[0];
        public CO2CALC_CO2BoosterDesign_SP[] SP = new CO2CALC_CO2BoosterDesign_SP[0];

        /// <summary>
        /// Reads an int, then 13 doubles (104 bytes), then the two nested lists; the CompData list
        /// must be fully consumed before the SP count is read.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            NC = r.ReadInt32();
            QC = r.ReadDouble();
            QU = r.ReadDouble();
            Part = r.ReadDouble();
            P = r.ReadDouble();
            I = r.ReadDouble();
            E = r.ReadDouble();
            M = r.ReadDouble();
            MFG = r.ReadDouble();
            TH = r.ReadDouble();
            PC = r.ReadDouble();
            TS = r.ReadDouble();
            MEvap = r.ReadDouble();
            MCond = r.ReadDouble();
            CompData = DataIO.ReadArray<CO2CALC_CO2Booster_CompData>(r, e => e.FromData(r));
            SP = DataIO.ReadArray<CO2CALC_CO2BoosterDesign_SP>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class CO2CALC_CO2Booster_CompData
    {
        public string Typ = "";
        public string VR = "";
        public int FCF;
        public int FCFmin;
        public int FCFmax;
        public int hint1;
        public int hint2;
        public int hint3;
        public double QC;
        public double QU;
        public double Part;
        public double P;
        public double I;
        public double EN;
        public double M;
        public double TH;
        public double TS;
        public double VG;

        /// <summary>
        /// Each component starts with two length-prefixed strings, so its byte size varies; after
        /// them come six ints and ten doubles, 104 fixed bytes.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            Typ = r.ReadString();
            VR = r.ReadString();
            FCF = r.ReadInt32();
            FCFmin = r.ReadInt32();
            FCFmax = r.ReadInt32();
            hint1 = r.ReadInt32();
            hint2 = r.ReadInt32();
            hint3 = r.ReadInt32();
            QC = r.ReadDouble();
            QU = r.ReadDouble();
            Part = r.ReadDouble();
            P = r.ReadDouble();
            I = r.ReadDouble();
            EN = r.ReadDouble();
            M = r.ReadDouble();
            TH = r.ReadDouble();
            TS = r.ReadDouble();
            VG = r.ReadDouble();
        }
    }

    /// <summary>
    /// A line of the cycle between two state points: from Nr1 (T1, P1, H1) to Nr2 (T2, P2, H2).
    /// </summary>
    [Serializable]
    public class CO2CALC_CO2BoosterDesign_SP
    {
        public int Nr1;
        public int Nr2;
        public double T1;
        public double P2;
        public double P1;
        public double H1;
        public double T2;
        public double H2;

        /// <summary>
        /// The stream carries P2 before P1 and right after T1, not grouped by point as the summary
        /// describes; this read order must stay as it is.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            Nr1 = r.ReadInt32();
            Nr2 = r.ReadInt32();
            T1 = r.ReadDouble();
            P2 = r.ReadDouble();
            P1 = r.ReadDouble();
            H1 = r.ReadDouble();
            T2 = r.ReadDouble();
            H2 = r.ReadDouble();
        }
    }

    [Serializable]
    public class CO2CALC_CO2BoosterDesign_EjectorData
    {
        public int NE;
        public double PressureLift;
        public double MotiveMassflow;
        public double SuctionMassflow;
        public double EntrainmentRatio;
        public CO2CALC_CO2BoosterDesign_Ejector[] EjectorData = new CO2CALC_CO2BoosterDesign_Ejector[0];

        /// <summary>
        /// Reads one int and four doubles (36 bytes) before the per-ejector count; a count of 0
        /// yields a zero-length EjectorData array, not null.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            NE = r.ReadInt32();
            PressureLift = r.ReadDouble();
            MotiveMassflow = r.ReadDouble();
            SuctionMassflow = r.ReadDouble();
            EntrainmentRatio = r.ReadDouble();
            EjectorData = DataIO.ReadArray<CO2CALC_CO2BoosterDesign_Ejector>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class CO2CALC_CO2BoosterDesign_Ejector
    {
        public string Typ = "";
        public double Utilization;
        public double PressureLift;
        public double MotiveMassflow;
        public double SuctionMassflow;
        public double EntrainmentRatio;

        /// <summary>
        /// A length-prefixed string followed by five doubles, which take 40 bytes.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            Typ = r.ReadString();
            Utilization = r.ReadDouble();
            PressureLift = r.ReadDouble();
            MotiveMassflow = r.ReadDouble();
            SuctionMassflow = r.ReadDouble();
            EntrainmentRatio = r.ReadDouble();
        }
    }
}

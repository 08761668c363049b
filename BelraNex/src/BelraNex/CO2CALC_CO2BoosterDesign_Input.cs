/*
 * Serializes a booster design request to a byte stream. ToData writes the header fields in fixed
 * order, then the operating-condition array through DataIO, then the ejector block, and each
 * nested type writes its own fields. The reader at the other end depends on this exact sequence,
 * so reordering or retyping a field changes the wire format. Null strings, arrays, elements and
 * the nested ejector object are written as empty or default values, so nulls never stop the write.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class CO2CALC_CO2BoosterDesign_Input
    {
        public string i_NPath = "";
        public int i_System;
        public int i_Flags;
        public int i_WithLtStage;
        public int i_WithPaStage;
        public int i_Freq;
        public int i_OV;
        public int i_FCV;
        public bool i_WithEjector;
        /// <summary>
        /// Starts with three default entries; DataIO.Write writes a count before them and writes a
        /// fresh default for any null slot.
        /// </summary>
        public CO2CALC_CO2BoosterDesign_OC[] i_OC = DataIO.NewArray<CO2CALC_CO2BoosterDesign_OC>(3);
        public CO2CALC_CO2BoosterDesign_Ejectors EjectorOpCond = new CO2CALC_CO2BoosterDesign_Ejectors();

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_NPath);
            w.Write(i_System);
            w.Write(i_Flags);
            w.Write(i_WithLtStage);
            w.Write(i_WithPaStage);
            w.Write(i_Freq);
            w.Write(i_OV);
            w.Write(i_FCV);
            // BinaryWriter writes a bool as a single byte, unlike the four-byte ints before it.
            w.Write(i_WithEjector);
            DataIO.Write(w, i_OC, e => e.ToData(w));
            (EjectorOpCond ?? new CO2CALC_CO2BoosterDesign_Ejectors()).ToData(w);
        }
    }

    [Serializable]
    public class CO2CALC_CO2BoosterDesign_OC
    {
        public int IWT1;
        public int FI;
        public int OP;
        public int Serie;
        public int NC;
        public int Alt;
        public int FCF;
        public double dIWT1;
        public double QU;
        public double T0;
        public double TC;
        public double TS;
        public double TL;
        public double TLc;
        public double TGC;
        public double TN;
        public double TDS;
        public double MP;
        public double AC;
        public string[] Typ = new string[10];
        public float[] Part = new float[10];

        /// <summary>
        /// With the default arrays this writes 182 bytes: 7 ints (28), 12 doubles (96), a count
        /// plus ten one-byte empty strings (14), and a count plus ten floats (44).
        /// </summary>
        public void ToData(BinaryWriter w)
        {
            w.Write(IWT1);
            w.Write(FI);
            w.Write(OP);
            w.Write(Serie);
            w.Write(NC);
            w.Write(Alt);
            w.Write(FCF);
            w.Write(dIWT1);
            w.Write(QU);
            w.Write(T0);
            w.Write(TC);
            w.Write(TS);
            w.Write(TL);
            w.Write(TLc);
            w.Write(TGC);
            w.Write(TN);
            w.Write(TDS);
            w.Write(MP);
            w.Write(AC);
            DataIO.Write(w, Typ);
            DataIO.Write(w, Part);
        }
    }

    [Serializable]
    public class CO2CALC_CO2BoosterDesign_Ejectors
    {
        public int NE;
        public int Serie;
        public int OP;
        public string[] Ejectors = new string[10];

        public void ToData(BinaryWriter w)
        {
            w.Write(NE);
            w.Write(Serie);
            w.Write(OP);
            DataIO.Write(w, Ejectors);
        }
    }
}

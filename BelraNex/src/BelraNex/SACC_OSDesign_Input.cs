/*
 * Serializes a request to a binary stream: four strings, three 32-bit integers, two doubles and
 * then six nested records, in declaration order. Each nested record appends its own string, one
 * integer and three doubles through its ToData.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACC_OSDesign_Input
    {
        public string i_RPath = "";
        public string i_PTyp = "";
        public string i_STyp = "";
        public string i_Ref = "";
        public int i_Flags;
        public int i_Design;
        public int i_CC;
        public double i_T0;
        public double i_TC;
        public SACC_OSDesign_TTyp[] i_TTyp = DataIO.NewArray<SACC_OSDesign_TTyp>(6);

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_PTyp);
            DataIO.Write(w, i_STyp);
            DataIO.Write(w, i_Ref);
            w.Write(i_Flags);
            w.Write(i_Design);
            w.Write(i_CC);
            w.Write(i_T0);
            w.Write(i_TC);
            // Each record adds its string plus 4 + 3 × 8 = 28 bytes of numbers after the parent's
            // fields, one record after another.
            DataIO.Write(w, i_TTyp, e => e.ToData(w));
        }
    }

    [Serializable]
    public class SACC_OSDesign_TTyp
    {
        public string i_Typ = "";
        public int i_NTyp;
        public double i_MF;
        public double i_OV;
        public double i_TH;

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_Typ);
            w.Write(i_NTyp);
            w.Write(i_MF);
            w.Write(i_OV);
            w.Write(i_TH);
        }
    }
}

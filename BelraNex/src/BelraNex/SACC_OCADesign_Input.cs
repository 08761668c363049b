/*
 * Builds a request and serializes it to a binary stream, writing the scalar fields, a six-entry
 * string array and six nested records in a fixed order. Each nested record writes its own five
 * fields through its ToData, so the byte order of the whole request is the parent's order with
 * each child's fields inlined after the string array.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACC_OCADesign_Input
    {
        public string i_Ref = "";
        public int i_CC;
        public int i_Flags;
        public int i_Com;
        public double i_Tamb;
        public string[] i_TCTyp = new string[6];
        public SACC_OCDesign_TTyp[] i_TTyp = DataIO.NewArray<SACC_OCDesign_TTyp>(6);

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_Ref);
            w.Write(i_CC);
            w.Write(i_Flags);
            w.Write(i_Com);
            w.Write(i_Tamb);
            DataIO.Write(w, i_TCTyp);
            DataIO.Write(w, i_TTyp, e => e.ToData(w));
        }
    }

    [Serializable]
    public class SACC_OCDesign_TTyp
    {
        public string i_Typ = "";
        public int i_NTyp;
        public double i_QOL;
        public double i_OV;
        public double i_TOL;

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_Typ);
            w.Write(i_NTyp);
            w.Write(i_QOL);
            w.Write(i_OV);
            w.Write(i_TOL);
        }
    }
}

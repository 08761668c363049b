/*
 * Serializes a request to a binary stream in a fixed order: two strings, four 32-bit integers,
 * four doubles, a six-entry string array and six nested records. The nested record type is the one
 * declared with SACC_OCADesign_Input, so changing its ToData changes both request formats.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACC_OCWDesign_Input
    {
        public string i_RPath = "";
        public string i_Ref = "";
        public int i_CC;
        public int i_Flags;
        public int i_Com;
        public int i_TM;
        public double i_TWI;
        public double i_T0;
        public double i_TC;
        public double i_DTW;
        public string[] i_TCTyp = new string[6];
        public SACC_OCDesign_TTyp[] i_TTyp = DataIO.NewArray<SACC_OCDesign_TTyp>(6);

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_Ref);
            w.Write(i_CC);
            w.Write(i_Flags);
            w.Write(i_Com);
            w.Write(i_TM);
            w.Write(i_TWI);
            w.Write(i_T0);
            w.Write(i_TC);
            w.Write(i_DTW);
            DataIO.Write(w, i_TCTyp);
            DataIO.Write(w, i_TTyp, e => e.ToData(w));
        }
    }
}

/*
 * Writes a request record to a BinaryWriter in declaration order. It writes three strings through
 * DataIO.Write, eighteen Int32 values, nine doubles and one float, then four double arrays and two
 * string arrays. The receiver has to read the same sequence, so reordering the fields or the calls
 * changes the record.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBSEER_SEERCoefficient_Input
    {
        public string i_RPath = "";
        public string i_NPath = "";
        public string i_Ref = "";
        public int i_Flags;
        public int i_Modul;
        public int i_CC;
        public int i_Serie;
        public int i_M;
        public int i_CH;
        public int i_NC1;
        public int i_NC2;
        public int i_Alt;
        public int i_TM;
        public int i_TME;
        public int i_TOC;
        public int i_Freq;
        public int i_OV;
        public int i_FCV;
        public int i_FCOF;
        public int i_FCMV;
        public int i_OP;
        public double i_DT;
        public double i_TS;
        public double i_TLC;
        public double i_TLCE;
        public double i_TOL;
        public double i_TN;
        public double i_PDE;
        public double i_PDC;
        public double i_FCF;
        public float i_SP;
        /// <summary>
        /// Each array starts with four elements: zeros in the double arrays and nulls in the string
        /// arrays until they are set. DataIO.Write receives them as they are.
        /// </summary>
        public double[] i_WFAry = new double[4];
        public double[] i_T0Ary = new double[4];
        public double[] i_TIAry = new double[4];
        public double[] i_TLAry = new double[4];
        public string[] i_TypAry1 = new string[4];
        public string[] i_TypAry2 = new string[4];

        public void ToData(BinaryWriter w)
        {
            // These strings go through DataIO.Write, not w.Write, so their layout in the stream is
            // the one DataIO defines.
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_NPath);
            DataIO.Write(w, i_Ref);
            w.Write(i_Flags);
            w.Write(i_Modul);
            w.Write(i_CC);
            w.Write(i_Serie);
            w.Write(i_M);
            w.Write(i_CH);
            w.Write(i_NC1);
            w.Write(i_NC2);
            w.Write(i_Alt);
            w.Write(i_TM);
            w.Write(i_TME);
            w.Write(i_TOC);
            w.Write(i_Freq);
            w.Write(i_OV);
            w.Write(i_FCV);
            w.Write(i_FCOF);
            w.Write(i_FCMV);
            w.Write(i_OP);
            w.Write(i_DT);
            w.Write(i_TS);
            w.Write(i_TLC);
            w.Write(i_TLCE);
            w.Write(i_TOL);
            w.Write(i_TN);
            w.Write(i_PDE);
            w.Write(i_PDC);
            w.Write(i_FCF);
            // i_SP is a float, so w.Write picks the 4-byte overload. Changing its type would
            // change the record size and shift the arrays written after it.
            w.Write(i_SP);
            DataIO.Write(w, i_WFAry);
            DataIO.Write(w, i_T0Ary);
            DataIO.Write(w, i_TIAry);
            DataIO.Write(w, i_TLAry);
            DataIO.Write(w, i_TypAry1);
            DataIO.Write(w, i_TypAry2);
        }
    }
}

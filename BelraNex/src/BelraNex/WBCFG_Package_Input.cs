/*
 * Serializes a package request to a binary stream in declaration order: three strings, eighteen
 * 32-bit integers, eleven doubles and one float, followed by three ten-entry arrays. No field
 * carries a MarshalAs size, so the stream layout comes entirely from the sequence of writes in
 * ToData, and any reader must follow that same sequence.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBCFG_Package_Input
    {
        public string i_RPath = "";
        public string i_NPath = "";
        public string i_Ref = "";
        public int i_Flags;
        public int i_Mode;
        public int i_Modul;
        public int i_Serie;
        public int i_CC;
        public int i_NC;
        public int i_Alt;
        public int i_Method;
        public int i_TM;
        public int i_TOC;
        public int i_Mot;
        public int i_Freq;
        public int i_OV;
        public int i_FCV;
        public int i_FCOF;
        public int i_FCMV;
        public int i_OP;
        public int i_FI;
        public double i_Q;
        public double i_T0;
        public double i_TC;
        public double i_TS;
        public double i_TL;
        public double i_TLC;
        public double i_TOL;
        public double i_TN;
        public double i_PDE;
        public double i_PDC;
        public double i_FCF;
        public float i_SP;
        /// <summary>
        /// Each of the three arrays starts with ten entries: i_TTyp entries are null, i_Part
        /// entries are 0 and i_BCR entries are false until set.
        /// </summary>
        public string[] i_TTyp = new string[10];
        public float[] i_Part = new float[10];
        public bool[] i_BCR = new bool[10];

        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_NPath);
            DataIO.Write(w, i_Ref);
            w.Write(i_Flags);
            w.Write(i_Mode);
            w.Write(i_Modul);
            w.Write(i_Serie);
            w.Write(i_CC);
            w.Write(i_NC);
            w.Write(i_Alt);
            w.Write(i_Method);
            w.Write(i_TM);
            w.Write(i_TOC);
            w.Write(i_Mot);
            w.Write(i_Freq);
            w.Write(i_OV);
            w.Write(i_FCV);
            w.Write(i_FCOF);
            w.Write(i_FCMV);
            w.Write(i_OP);
            w.Write(i_FI);
            w.Write(i_Q);
            w.Write(i_T0);
            w.Write(i_TC);
            w.Write(i_TS);
            w.Write(i_TL);
            w.Write(i_TLC);
            w.Write(i_TOL);
            w.Write(i_TN);
            w.Write(i_PDE);
            w.Write(i_PDC);
            w.Write(i_FCF);
            // The float i_SP is written as 4 bytes, unlike the preceding doubles at 8 bytes each.
            w.Write(i_SP);
            // The three arrays go last, strings first, then floats, then booleans, each through
            // its own DataIO.Write overload.
            DataIO.Write(w, i_TTyp);
            DataIO.Write(w, i_Part);
            DataIO.Write(w, i_BCR);
        }
    }
}

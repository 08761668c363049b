/*
 * Serializes a design request to a byte stream: four strings, five ints and nine doubles in
 * declaration order, then the nested EFI_Design_Input_Data block. Strings go through DataIO.Write,
 * so null values are written as empty strings. A null i_Data is replaced by a default block, so
 * the stream always carries one.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class EFI_Design_Input
    {
        public string i_RPath = "";
        public string i_Ref = "";
        public string i_FITyp = "";
        public string i_EC = "";
        public int i_Flags;
        public int i_Mode;
        public int i_TM;
        public int i_FCV;
        public int i_FCOF;
        public double i_T0;
        public double i_TC;
        public double i_TS;
        public double i_TL;
        public double i_TLC;
        public double i_TN;
        public double i_Tamb;
        public double i_Altitude;
        public EFI_Design_Input_Data i_Data = new EFI_Design_Input_Data();

        /// <summary>
        /// With empty strings the header before i_Data takes 96 bytes: four one-byte length
        /// prefixes, 20 bytes of ints and 72 of doubles.
        /// </summary>
        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_RPath);
            DataIO.Write(w, i_Ref);
            DataIO.Write(w, i_FITyp);
            DataIO.Write(w, i_EC);
            w.Write(i_Flags);
            w.Write(i_Mode);
            w.Write(i_TM);
            w.Write(i_FCV);
            w.Write(i_FCOF);
            w.Write(i_T0);
            w.Write(i_TC);
            w.Write(i_TS);
            w.Write(i_TL);
            w.Write(i_TLC);
            w.Write(i_TN);
            w.Write(i_Tamb);
            w.Write(i_Altitude);
            (i_Data ?? new EFI_Design_Input_Data()).ToData(w);
        }
    }

    [Serializable]
    public class EFI_Design_Input_Data
    {
        public string i_CTyp = "";
        public int i_Net;
        public int i_OV;
        public int i_OP;
        public int i_Modul;
        public int i_FCFmin;
        public int i_FCFmax;
        public float i_FCF;
        public float i_WC;
        public double i_Pe;
        public double i_Ie;
        public double i_VG;
        public double i_VH;

        /// <summary>
        /// Writes one string, six ints, two floats and four doubles; i_FCF and i_WC go out as
        /// four-byte floats.
        /// </summary>
        public void ToData(BinaryWriter w)
        {
            DataIO.Write(w, i_CTyp);
            w.Write(i_Net);
            w.Write(i_OV);
            w.Write(i_OP);
            w.Write(i_Modul);
            w.Write(i_FCFmin);
            w.Write(i_FCFmax);
            w.Write(i_FCF);
            w.Write(i_WC);
            w.Write(i_Pe);
            w.Write(i_Ie);
            w.Write(i_VG);
            w.Write(i_VH);
        }
    }
}

/*
 * Reads a result record from a BinaryReader: three Int32 values, an error string, one double and a
 * double array. Then come three one-dimensional and four two-dimensional arrays of
 * WBSEER_SEERCoefficient_Output_Data. Each element is filled by its own FromData on the same
 * reader, so the whole nested result is one continuous stream in exactly this order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBSEER_SEERCoefficient_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public string o_Err = "";
        public double o_SEER;
        public double[] o_RTAry = new double[0];
        public WBSEER_SEERCoefficient_Output_Data[] o_MeanAryC = new WBSEER_SEERCoefficient_Output_Data[0];
        public WBSEER_SEERCoefficient_Output_Data[] o_MeanAryC1 = new WBSEER_SEERCoefficient_Output_Data[0];
        public WBSEER_SEERCoefficient_Output_Data[] o_MeanAryC2 = new WBSEER_SEERCoefficient_Output_Data[0];
        /// <summary>
        /// The two-dimensional fields start as [0,0] arrays, so they are empty but not null before
        /// FromData runs.
        /// </summary>
        public WBSEER_SEERCoefficient_Output_Data[,] o_MeanAry1 = new WBSEER_SEERCoefficient_Output_Data[0, 0];
        public WBSEER_SEERCoefficient_Output_Data[,] o_MeanAry2 = new WBSEER_SEERCoefficient_Output_Data[0, 0];
        public WBSEER_SEERCoefficient_Output_Data[,] o_OpAry1 = new WBSEER_SEERCoefficient_Output_Data[0, 0];
        public WBSEER_SEERCoefficient_Output_Data[,] o_OpAry2 = new WBSEER_SEERCoefficient_Output_Data[0, 0];

        /// <summary>
        /// A failed read throws partway through, leaving the fields already assigned with new
        /// values and the later ones with their previous values.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Err = r.ReadString();
            o_SEER = r.ReadDouble();
            o_RTAry = DataIO.ReadDoubles(r);
            o_MeanAryC = DataIO.ReadArray<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            o_MeanAryC1 = DataIO.ReadArray<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            o_MeanAryC2 = DataIO.ReadArray<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            // ReadArray2 fills a rectangular array with the same element callback as the
            // one-dimensional arrays. Every element therefore takes the same bytes, whichever
            // array it belongs to.
            o_MeanAry1 = DataIO.ReadArray2<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            o_MeanAry2 = DataIO.ReadArray2<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            o_OpAry1 = DataIO.ReadArray2<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
            o_OpAry2 = DataIO.ReadArray2<WBSEER_SEERCoefficient_Output_Data>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class WBSEER_SEERCoefficient_Output_Data
    {
        public double O_Q0;
        public double O_QU;
        public double O_QC;
        public double O_QH;
        public double O_P;
        public double O_I;
        public double O_COS;
        public double O_T0;
        public double O_TC;
        public double O_E;
        public double O_M;
        public double O_ME;
        public double O_QS;
        public double O_TE;
        public double O_TLS;
        public double O_TH;
        public double O_QA;
        public double O_VOL;
        public float O_CR;

        public void FromData(BinaryReader r)
        {
            O_Q0 = r.ReadDouble();
            O_QU = r.ReadDouble();
            O_QC = r.ReadDouble();
            O_QH = r.ReadDouble();
            O_P = r.ReadDouble();
            O_I = r.ReadDouble();
            O_COS = r.ReadDouble();
            O_T0 = r.ReadDouble();
            O_TC = r.ReadDouble();
            O_E = r.ReadDouble();
            O_M = r.ReadDouble();
            O_ME = r.ReadDouble();
            O_QS = r.ReadDouble();
            O_TE = r.ReadDouble();
            O_TLS = r.ReadDouble();
            O_TH = r.ReadDouble();
            O_QA = r.ReadDouble();
            O_VOL = r.ReadDouble();
            // O_CR is read with ReadSingle, so each element takes 18 × 8 + 4 = 148 bytes of the
            // stream.
            O_CR = r.ReadSingle();
        }
    }
}

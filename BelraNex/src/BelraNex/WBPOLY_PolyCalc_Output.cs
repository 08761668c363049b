/*
 * Reads a result record from a BinaryReader: two Int32 values, four double arrays through
 * DataIO.ReadDoubles, and then four doubles, in that order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBPOLY_PolyCalc_Output
    {
        public int result;
        public int o_Spec;
        public double[] o_Coef1 = new double[0];
        public double[] o_Coef2 = new double[0];
        public double[] o_Coef3 = new double[0];
        public double[] o_Coef4 = new double[0];
        public double o_T0min;
        public double o_T0max;
        public double o_TCmin;
        public double o_TCmax;

        /// <summary>
        /// The four trailing doubles come after the last coefficient array. Reading them correctly
        /// depends on DataIO.ReadDoubles consuming exactly the bytes of each array.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Spec = r.ReadInt32();
            o_Coef1 = DataIO.ReadDoubles(r);
            o_Coef2 = DataIO.ReadDoubles(r);
            o_Coef3 = DataIO.ReadDoubles(r);
            o_Coef4 = DataIO.ReadDoubles(r);
            o_T0min = r.ReadDouble();
            o_T0max = r.ReadDouble();
            o_TCmin = r.ReadDouble();
            o_TCmax = r.ReadDouble();
        }
    }
}

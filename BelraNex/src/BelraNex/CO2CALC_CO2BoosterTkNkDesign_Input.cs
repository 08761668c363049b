/*
 * Holds the inputs for one booster design calculation as plain public fields, with nothing run on
 * construction beyond the field initialisers. The fields form two matching groups, one suffixed
 * _MT and one _LT, each with scalar settings and five per-slot arrays. The Serializable attribute
 * lets the whole object be passed to .NET serializers that honour it.
 */
using System;

namespace BelraNex
{
    [Serializable()]
    public class CO2CALC_CO2BoosterTkNkDesign_Input
    {
        public int i_OpVolt;
        public int i_FCV;
        public int i_FCOF;
        public int i_Flags;
        public int i_Flags2;
        public double i_Q0_MT;
        public int i_Comp_MT;
        public double i_T0_MT;
        public double i_TC;
        public double i_HP;
        public double i_Pm;
        public double i_doh_T0_MT;
        public double i_doh_sg_MT;
        public double i_T_out_IWT_MT;
        public double i_IWT_MT;
        public double i_Q0_LT;
        public int i_Comp_LT;
        public double i_T0_LT;
        public double i_doh_T0_LT;
        public double i_doh_sg_LT;
        public double i_T_out_IWT_LT;
        public double i_IWT_LT;
        /// <summary>
        /// Starts as an empty string rather than null, so reading it before assignment gives "".
        /// </summary>
        public string i_NPath = "";
        /// <summary>
        /// Each per-slot array in both groups is created with six entries; the string arrays start
        /// with null elements and the numeric ones with zeros.
        /// </summary>
        public string[] i_Typ_MT = new string[6];
        public int[] i_Net_MT = new int[6];
        public int[] i_FI_MT = new int[6];
        public double[] i_FCF_MT = new double[6];
        public int[] i_DS_MT = new int[6];
        public string[] i_Typ_LT = new string[6];
        public int[] i_Net_LT = new int[6];
        public int[] i_FI_LT = new int[6];
        public double[] i_FCF_LT = new double[6];
        public int[] i_DS_LT = new int[6];
    }
}

/*
 * Holds the results of one booster design calculation, split into _MT and _LT groups of scalars,
 * per-slot Data records and Cond state points. CreateDrawableData turns a Cond array such as
 * o_CondDataMT into a row-per-point object table. All three classes are serializable plain field
 * holders.
 */
using System;

namespace BelraNex
{
    [Serializable()]
    public class CO2CALC_CO2BoosterTkNkDesign_Output
    {
        public int result;
        public int o_Comp_MT;
        public int o_Comp_LT;
        public int o_Hint1;
        public int o_Hint2;
        public int o_Hint3;
        public double o_M_MTe;
        public double o_M_FG;
        public double o_M_total;
        public double o_Q0_MT;
        public double o_QC;
        public double o_Pel_MT;
        public double o_I_MT;
        public double o_COP_MT;
        public double o_Ratio_MT;
        public double o_M_LT;
        public double o_Q0_LT;
        public double o_Pel_LT;
        public double o_I_LT;
        public double o_COP_LT;
        public double o_COP_total;
        public double o_Ratio_LT;
        /// <summary>
        /// Uses only its argument, not this object's fields, and returns one row per element with
        /// columns enthalpy, pressure, point label, temperature; a 14-element array gives a 14-by-4
        /// table. Every element is dereferenced, so a null entry throws NullReferenceException.
        /// </summary>
        public object[,] CreateDrawableData(
            CO2CALC_CO2BoosterTkNkDesign_Cond[] data
        )
        {
            object[,] ret = new object[data.Length, 4];
            for (int i = 0; i < data.Length; i++)
            {
                ret[i, 0] = data[i].Enthalpy;
                ret[i, 1] = data[i].Pressure;
                ret[i, 2] = data[i].Point;
                ret[i, 3] = data[i].Temperature;
            }
            return ret;
        }
        /// <summary>
        /// Both error strings start empty rather than null.
        /// </summary>
        public string o_Err = "";
        public string o_Err2 = "";
        public string[] o_Typ_MT = new string[6];
        public CO2CALC_CO2BoosterTkNkDesign_Data[] o_Data_MT =
            new CO2CALC_CO2BoosterTkNkDesign_Data[6];
        /// <summary>
        /// Created with fourteen null slots for MT and ten for LT below, so they must be filled
        /// before CreateDrawableData is given them.
        /// </summary>
        public CO2CALC_CO2BoosterTkNkDesign_Cond[] o_CondDataMT =
            new CO2CALC_CO2BoosterTkNkDesign_Cond[14];
        public string[] o_Typ_LT = new string[6];
        public CO2CALC_CO2BoosterTkNkDesign_Data[] o_Data_LT =
            new CO2CALC_CO2BoosterTkNkDesign_Data[6];
        public CO2CALC_CO2BoosterTkNkDesign_Cond[] o_CondDataLT =
            new CO2CALC_CO2BoosterTkNkDesign_Cond[10];
    }

    /// <summary>
    /// One per-slot result record; o_Data_MT and o_Data_LT each have six slots, which start null.
    /// </summary>
    [Serializable()]
    public class CO2CALC_CO2BoosterTkNkDesign_Data
    {
        public int Net;
        public double Pel;
        public double I_op;
        public double M;
        public double part;
        public double EN;
    }

    [Serializable()]
    public class CO2CALC_CO2BoosterTkNkDesign_Cond
    {
        public double Temperature;
        public double Enthalpy;
        public double Pressure;
        /// <summary>
        /// Defaults to an empty string, so a point without a label still fills column 2 of
        /// CreateDrawableData with "".
        /// </summary>
        public string Point = "";
    }
}

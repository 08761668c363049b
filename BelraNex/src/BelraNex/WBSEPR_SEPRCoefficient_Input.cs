/*
 * Writes two Int32 values and a double to a BinaryWriter, then the entries of i_QPArray, each
 * written by its own ToData.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBSEPR_SEPRCoefficient_Input
    {
        public int i_Flags;
        public int i_Op;
        public double i_DF;
        /// <summary>
        /// Starts with seven entries created by DataIO.NewArray.
        /// </summary>
        public WBSEPR_SEPRCoefficient_Input_QPArray[] i_QPArray = DataIO.NewArray<WBSEPR_SEPRCoefficient_Input_QPArray>(7);

        public void ToData(BinaryWriter w)
        {
            w.Write(i_Flags);
            w.Write(i_Op);
            w.Write(i_DF);
            DataIO.Write(w, i_QPArray, e => e.ToData(w));
        }
    }
}

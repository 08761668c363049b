/*
 * Writes a request record to a BinaryWriter: four Int32 values in field order, then a string array
 * through DataIO.Write.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBCFG_ScrollComb_Input
    {
        public int i_Comb;
        public int i_NC;
        public int i_Serie;
        public int i_CC;
        /// <summary>
        /// Starts with ten null slots, which DataIO.Write receives as they are.
        /// </summary>
        public string[] i_TTyp = new string[10];

        public void ToData(BinaryWriter w)
        {
            w.Write(i_Comb);
            w.Write(i_NC);
            w.Write(i_Serie);
            w.Write(i_CC);
            DataIO.Write(w, i_TTyp);
        }
    }
}

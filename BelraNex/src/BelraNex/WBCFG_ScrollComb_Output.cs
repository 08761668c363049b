/*
 * Reads a result record from a BinaryReader: one Int32 followed by a string array read through
 * DataIO.ReadStrings.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class WBCFG_ScrollComb_Output
    {
        public int result;
        public string[] o_TScroll = new string[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_TScroll = DataIO.ReadStrings(r);
        }
    }
}

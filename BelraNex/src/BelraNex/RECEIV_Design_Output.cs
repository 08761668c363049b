/*
 * Fills a result record from a binary stream, reading three 32-bit integers and then two
 * length-prefixed strings in a fixed order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class RECEIV_Design_Output
    {
        public int result;
        public int o_Hint1;
        public int o_Hint2;
        public string o_Err = "";
        public string o_RcTyp = "";

        /// <summary>
        /// The read order must match the writer exactly; a stream that ends early makes
        /// BinaryReader throw EndOfStreamException.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Hint1 = r.ReadInt32();
            o_Hint2 = r.ReadInt32();
            o_Err = r.ReadString();
            o_RcTyp = r.ReadString();
        }
    }
}

/*
 * Reads a 32-bit result code and then one length-prefixed string from a binary stream, in that
 * order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_GetTornevanDesignation_Output
    {
        public int result;
        public string o_TornevanDesignation = "";

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_TornevanDesignation = r.ReadString();
        }
    }
}

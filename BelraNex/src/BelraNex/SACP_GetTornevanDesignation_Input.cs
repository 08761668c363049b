/*
 * Writes a compressor count and then the compressor configuration records, each through its own
 * ToData, to a binary stream.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_GetTornevanDesignation_Input
    {
        public int i_NumCompressor;
        public SACP_CompressorConfig[] i_CompressorConfig = DataIO.NewArray<SACP_CompressorConfig>(3);

        public void ToData(BinaryWriter w)
        {
            w.Write(i_NumCompressor);
            DataIO.Write(w, i_CompressorConfig, e => e.ToData(w));
        }
    }
}

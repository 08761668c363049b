/*
 * Writes two 32-bit integers to a binary stream, i_FCOF first and then i_VSD.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class SACP_GetMotorList_Input
    {
        public int i_FCOF;
        public int i_VSD;

        public void ToData(BinaryWriter w)
        {
            w.Write(i_FCOF);
            w.Write(i_VSD);
        }
    }
}

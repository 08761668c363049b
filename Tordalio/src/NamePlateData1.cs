/*
 * Holds one 24-byte type record and the detail records that NamePlateData attaches to it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tordalio
{
	public class NamePlateData1
	{
		public string TypeName { get; set; }
		public int TypeCode { get; set; }
		public int MultiCount { get; set; }

		public static int RecordLength { get { return 24; } }

		public List<NamePlateData2> Data2 = new List<NamePlateData2>();
		public List<NamePlateData3> Data3 = new List<NamePlateData3>();
		public List<NamePlateData4> Data4 = new List<NamePlateData4>();

		// parameterless Konstruktor
		public NamePlateData1()
		{
			TypeName = "";
			TypeCode = 0;
			MultiCount = 0;
		}

		public void ReadFromFile(BinaryReader rd)
		{
			// All 15 name bytes are consumed so the reader stays aligned, and the length byte is
			// capped at 15; a length of 5 takes the first 5 bytes.
			int sz = rd.ReadByte();
			byte[] bts = rd.ReadBytes(15);
			if (sz > 15) { sz = 15; }

			TypeName = Encoding.Default.GetString(bts, 0, sz);
			TypeCode = rd.ReadInt32();
			MultiCount = rd.ReadInt32();
		}
	}
}

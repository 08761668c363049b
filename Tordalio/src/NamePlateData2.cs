using System.IO;
using System.Text;

namespace Tordalio
{
	public class NamePlateData2
	{
		/// <summary>
		/// TypeCode is the link to NamePlateData1
		/// </summary>
		public int TypeCode { get; set; }

		/// <summary>
		/// Motor code as character string. Not really intersting, but provided for completeness.
		/// </summary>
		public string MotorCode { get; set; }

		/// <summary>
		/// Motor characteristic value as number
		/// </summary>
		public int MKZ { get; set; }

		/// <summary>
		/// Power factor for high starting torque ( 1.1 ) or normal starting number
		/// </summary>
		public float VG { get; set; }

		public static int RecordLength { get { return 16; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		public NamePlateData2()
		{
			TypeCode = 0;
			MotorCode = "";
			MKZ = 0;
			VG = 0.0f;
		}

		/// <summary>
		/// 16-byte record: Int32 code, Int32 MKZ, length byte plus 3 code bytes, then a float (4 +
		/// 4 + 1 + 3 + 4).
		/// </summary>
		public void ReadFromFile(BinaryReader rd)
		{
			TypeCode = rd.ReadInt32();
			MKZ = rd.ReadInt32();
			int sz = rd.ReadByte();
			byte[] bts = rd.ReadBytes(3);
			// All 3 code bytes are consumed whatever the length byte says, and the length is
			// clamped to 3.
			if (sz > 3) { sz = 3; }
			MotorCode = Encoding.Default.GetString(bts, 0, sz);
			VG = rd.ReadSingle();
		}

	}
}

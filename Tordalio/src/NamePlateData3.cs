using System.IO;
using System.Text;

namespace Tordalio
{
	public class NamePlateData3
	{
		/// <summary>
		/// TypeCode is the link to NamePlateData1
		/// </summary>
		public int TypeCode { get; set; }

		/// <summary>
		/// Characteristic to distinguish different motor potencies.
		/// </summary>
		public int MKZ { get; set; }

		/// <summary>
		/// Delta/star connection
		/// </summary>
		public int Design { get; set; }

		/// <summary>
		/// Nominal voltage, V
		/// </summary>
		public int NormVolt { get; set; }

		/// <summary>
		/// Motor code
		/// </summary>
		public char Group { get; set; }

		/// <summary>
		/// Motor code as character string. Not really intersting, but provided for completeness.
		/// </summary>
		public string MotorCode { get; set; }

		/// <summary>
		/// Maximum current RLA, A
		/// </summary>
		public float MaxCurrent { get; set; }
		/// <summary>
		/// Locked rotor current LRA, A
		/// </summary>
		public float StartCurrent { get; set; }

		/// <summary>
		/// Locked rotor current LRA, A for part wingings
		/// </summary>
		public float StartCurrentPW { get; set; }

		/// <summary>
		/// Maximum continuous operating load current RLA, A
		/// </summary>
		public float MCCurrent { get; set; }

		/// <summary>
		/// Power factor for high starting torque ( 1.1 ) or normal starting number
		/// </summary>
		public float Factor { get; set; }

		public static int RecordLength { get { return 44; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		public NamePlateData3()
		{
			TypeCode = 0;
			MKZ = 0;
			Design = 0;
			NormVolt = 0;
			MotorCode = "";
			Group = '\0';
			MaxCurrent = 0.0f;
			StartCurrent = 0.0f;
			StartCurrentPW = 0.0f;
			MCCurrent = 0.0f;
			Factor = 0.0f;
		}

		/// <summary>
		/// 44-byte record: four Int32 values (16), one group byte, length byte plus 6 code bytes
		/// (7), then five floats (20).
		/// </summary>
		public void ReadFromFile(BinaryReader rd)
		{
			TypeCode = rd.ReadInt32();
			MKZ = rd.ReadInt32();
			Design = rd.ReadInt32();
			NormVolt = rd.ReadInt32();
			byte[] bt = rd.ReadBytes(1);
			// Exactly one byte is consumed for Group, and the first character of its decoding is
			// kept.
			Group = Encoding.Default.GetString(bt, 0, 1)[0];
			int sz = rd.ReadByte();
			// The length is clamped before decoding, and all 6 code bytes are read in any case so
			// the floats that follow stay aligned.
			if (sz > 6) { sz = 6; }
			bt = rd.ReadBytes(6);
			MotorCode = Encoding.Default.GetString(bt, 0, sz);
			MaxCurrent = rd.ReadSingle();
			StartCurrent = rd.ReadSingle();
			StartCurrentPW = rd.ReadSingle();
			MCCurrent = rd.ReadSingle();
			Factor = rd.ReadSingle();
		}
	}
}

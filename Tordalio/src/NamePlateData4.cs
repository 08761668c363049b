using System.IO;
using System.Text;

namespace Tordalio
{
	public class NamePlateData4
	{
		/// <summary>
		/// TypeCode is the link to NamePlateData1
		/// </summary>
		public int TypeCodeC { get; set; }

		/// <summary>
		/// Characteristic to distinguish different motor potencies.
		/// </summary>
		public int MKZC { get; set; }

		/// <summary>
		/// Delta/star connection
		/// </summary>
		public int DesignC { get; set; }

		/// <summary>
		/// Nominal voltage, V
		/// </summary>
		public int NormVoltC { get; set; }

		/// <summary>
		/// Motor code
		/// </summary>
		public char GroupC { get; set; }

		/// <summary>
		/// Motor code as character string. Not really intersting, but provided for completeness.
		/// </summary>
		public string MotorCodeC { get; set; }

		/// <summary>
		/// Maximum current RLA, A
		/// </summary>
		public string MaxCurrentC { get; set; }
		/// <summary>
		/// Locked rotor current LRA, A
		/// </summary>
		public string StartCurrentC { get; set; }

		/// <summary>
		/// Locked rotor current LRA, A for part wingings
		/// </summary>
		public string StartCurrentPWC { get; set; }

		/// <summary>
		/// Maximum continuous operating load current RLA, A
		/// </summary>
		public string MCCurrentC { get; set; }

		/// <summary>
		/// Rated load current RLA at 1.4 * nominal power in N-CH mode
		/// </summary>
		public string RLA14C { get; set; }

		/// <summary>
		/// Service factor
		/// </summary>
		public string RLA15C { get; set; }

		/// <summary>
		/// Power factor for high starting torque ( 1.1 ) or normal starting number
		/// </summary>
		public float FactorC { get; set; }

		public static int RecordLength { get { return 152; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		public NamePlateData4()
		{
			TypeCodeC = 0;
			MKZC = 0;
			DesignC = 0;
			NormVoltC = 0;
			MotorCodeC = "";
			GroupC = '\0';
			MaxCurrentC = "";
			StartCurrentC = "";
			StartCurrentPWC = "";
			MCCurrentC = "";
			RLA14C = "";
			RLA15C = "";
			FactorC = 0.0f;
		}

		/// <summary>
		/// 152-byte record: four Int32 values (16), group byte (1), 3-character code (4), six
		/// 20-character strings at 21 bytes each (126), a fill byte (1), and a float (4).
		/// </summary>
		public void ReadFromFile(BinaryReader rd)
		{
			TypeCodeC = rd.ReadInt32();
			MKZC = rd.ReadInt32();
			DesignC = rd.ReadInt32();
			NormVoltC = rd.ReadInt32();
			byte[] bt = rd.ReadBytes(1);
			GroupC = Encoding.Default.GetString(bt, 0, 1)[0];

			MotorCodeC = ReadString(rd, 3);
			MaxCurrentC = ReadString(rd, 20);
			StartCurrentC = ReadString(rd, 20);
			StartCurrentPWC = ReadString(rd, 20);
			MCCurrentC = ReadString(rd, 20);
			RLA14C = ReadString(rd, 20);
			RLA15C = ReadString(rd, 20);
			// The fill byte puts FactorC at offset 148; dropping it shifts the float and every
			// later record.
			rd.ReadByte(); // fill byte
			FactorC = rd.ReadSingle();
		}

		/// <summary>
		/// Always consumes size + 1 bytes: a length byte, then a fixed field whose length is
		/// clamped to size.
		/// </summary>
		string ReadString(BinaryReader rd, int size)
		{
			int sz = rd.ReadByte();
			byte[] bts = rd.ReadBytes(size);
			if (sz > size) { sz = size; }
			return Encoding.Default.GetString(bts, 0, sz);
		}

	}
}

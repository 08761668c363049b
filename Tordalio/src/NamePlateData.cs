/*
 * Loads binary nameplate records for three families, A, B and E, into dictionaries per family and
 * looks types up by name. For each family, LoadDataFiles reads the type-1 file first, which fills
 * the name-to-record and code-to-name maps. It then reads the type-2 file, the type-3 file by
 * default and the type-4 file on request, attaching each record to the type-1 record found through
 * its type code. Records whose code is unknown are dropped, so the type-1 file must be read before
 * the others. FindType searches A, then B, then E.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tordalio
{
	public class NamePlateData
	{
		/// <summary>
		/// Maps name to record; the first record read with a given name is kept.
		/// </summary>
		private Dictionary<string, NamePlateData1> typesA = new Dictionary<string, NamePlateData1>();
		/// <summary>
		/// Maps type code to name and links the records of files 2 to 4; the first record read with
		/// a given code is kept.
		/// </summary>
		private Dictionary<int, string> typeCodesA = new Dictionary<int, string>();

		private Dictionary<string, NamePlateData1> typesB = new Dictionary<string, NamePlateData1>();
		private Dictionary<int, string> typeCodesB = new Dictionary<int, string>();

		private Dictionary<string, NamePlateData1> typesE = new Dictionary<string, NamePlateData1>();
		private Dictionary<int, string> typeCodesE = new Dictionary<int, string>();

		// parameterless Konstruktor
		public NamePlateData()
		{
		}

		// read all name plate data
		public bool LoadDataFiles(bool loadData3 = true, bool loadData4 = false)
		{
			bool success = false;

			// Any exception, such as a missing file, makes the method return false, but records
			// loaded before it stay in the dictionaries. Nothing is cleared first, so a second
			// call appends the detail records again.
			try
			{
				LoadFileType1("BNPA1.DAT", typesA, typeCodesA);
				LoadFileType2("BNPA2.DAT", typesA, typeCodesA);
				if (loadData3)
				{
					LoadFileType3("BNPA3.DAT", typesA, typeCodesA);
				}
				if (loadData4)
				{
					LoadFileType4("BNPA4.DAT", typesA, typeCodesA);
				}

				LoadFileType1("BNPB1.DAT", typesB, typeCodesB);
				LoadFileType2("BNPB2.DAT", typesB, typeCodesB);
				if (loadData3)
				{
					LoadFileType3("BNPB3.DAT", typesB, typeCodesB);
				}
				if (loadData4)
				{
					LoadFileType4("BNPB4.DAT", typesB, typeCodesB);
				}

				LoadFileType1("BNPE1.DAT", typesE, typeCodesE);
				LoadFileType2("BNPE2.DAT", typesE, typeCodesE);
				if (loadData3)
				{
					LoadFileType3("BNPE3.DAT", typesE, typeCodesE);
				}
				if (loadData4)
				{
					LoadFileType4("BNPE4.DAT", typesE, typeCodesE);
				}

				success = true;
			}
			catch (Exception) { success = false; }

			return success;
		}

		/// <summary>
		/// A name in the A family hides the same name in B or E. The lookup is case-sensitive, and
		/// a null name throws.
		/// </summary>
		public NamePlateData1 FindType(string typeName)
		{
			// Search in A-files
			if (typesA.ContainsKey(typeName))
			{
				return typesA[typeName];
			}

			// Search in B-files
			if (typesB.ContainsKey(typeName))
			{
				return typesB[typeName];
			}

			// Search in E-files
			if (typesE.ContainsKey(typeName))
			{
				return typesE[typeName];
			}

			// Not found
			return null;
		}

		private void LoadFileType1(string fname, Dictionary<string, NamePlateData1> types, Dictionary<int, string> typeCodes)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(GlobalOptions.PathToNameplateFiles, fname)))
			{
				BinaryReader reader = new BinaryReader(stream);

				// Only whole records are counted and trailing bytes are never read: a 100-byte
				// file of 24-byte records gives 4 entries and leaves 4 bytes.
				int entries = (int)stream.Length / NamePlateData1.RecordLength;
				for (int i = 0; i < entries; i++)
				{
					NamePlateData1 npData = new NamePlateData1();
					npData.ReadFromFile(reader);
					if (!types.ContainsKey(npData.TypeName))
					{
						types.Add(npData.TypeName, npData);
					}

					// If a name was seen earlier under another code, this code still maps to that
					// name, so its detail records land on the earlier record.
					if (!typeCodes.ContainsKey(npData.TypeCode))
					{
						typeCodes.Add(npData.TypeCode, npData.TypeName);
					}
				}
				// Close the stream.
				stream.Close();
			}
		}

		private void LoadFileType2(string fname, Dictionary<string, NamePlateData1> types, Dictionary<int, string> typeCodes)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(GlobalOptions.PathToNameplateFiles, fname)))
			{
				BinaryReader reader = new BinaryReader(stream);

				int entries = (int)stream.Length / NamePlateData2.RecordLength;
				for (int i = 0; i < entries; i++)
				{
					NamePlateData2 npData = new NamePlateData2();
					npData.ReadFromFile(reader);
					if (typeCodes.ContainsKey(npData.TypeCode))
					{
						string typeName = typeCodes[npData.TypeCode];
						// types[typeName] always exists, because each code entered the code map
						// together with a name already present in types.
						types[typeName].Data2.Add(npData);
					}
				}
				// Close the stream.
				stream.Close();
			}
		}

		private void LoadFileType3(string fname, Dictionary<string, NamePlateData1> types, Dictionary<int, string> typeCodes)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(GlobalOptions.PathToNameplateFiles, fname)))
			{
				BinaryReader reader = new BinaryReader(stream);

				int entries = (int)stream.Length / NamePlateData3.RecordLength;
				for (int i = 0; i < entries; i++)
				{
					NamePlateData3 npData = new NamePlateData3();
					npData.ReadFromFile(reader);
					if (typeCodes.ContainsKey(npData.TypeCode))
					{
						string typeName = typeCodes[npData.TypeCode];
						types[typeName].Data3.Add(npData);
					}
				}
				// Close the stream.
				stream.Close();
			}
		}

		private void LoadFileType4(string fname, Dictionary<string, NamePlateData1> types, Dictionary<int, string> typeCodes)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(GlobalOptions.PathToNameplateFiles, fname)))
			{
				BinaryReader reader = new BinaryReader(stream);

				int entries = (int)stream.Length / NamePlateData4.RecordLength;
				for (int i = 0; i < entries; i++)
				{
					NamePlateData4 npData = new NamePlateData4();
					npData.ReadFromFile(reader);
					// Type-4 records link through TypeCodeC instead of TypeCode.
					if (typeCodes.ContainsKey(npData.TypeCodeC))
					{
						string typeName = typeCodes[npData.TypeCodeC];
						types[typeName].Data4.Add(npData);
					}
				}
				// Close the stream.
				stream.Close();
			}
		}


	}
}

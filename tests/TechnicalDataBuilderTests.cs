/*
 * Builds a small SQLite file of template and component tables, then checks that
 * TORNEVANTechnicalDataBuilder turns a configuration into a technical-data table with one value
 * column per compressor. The configuration uses lower-case names, which come back in the case they
 * are stored in. Motor size and VSD setting lead to a soft starter or an inverter, and a missing
 * component shows as NoValueFound. Each test instance gets its own folder and database.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using TORDALIO.TORNEVAN.TechnicalDataBuilder;
using Xunit;

namespace Tests
{
    public class TechnicalDataBuilderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tdb" + Guid.NewGuid().ToString("N"));

        public TechnicalDataBuilderTests()
        {
            Directory.CreateDirectory(folder);
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(folder, "td.db")))
            {
                con.Open();
                var cmd = con.CreateCommand();
                // tableTemplate lists the attribute tokens and their units; the td_ and motor2
                // tables hold the components, linked by the columns they share, such as the frame
                // ID and the motor type.
                cmd.CommandText = @"
CREATE TABLE tableTemplate ([table] TEXT, attributeToken TEXT, attributeHeadline TEXT, isToken INTEGER, attributeUnit TEXT,
  attributeValue1 TEXT, attributeValue2 TEXT, attributeValue3 TEXT);
INSERT INTO tableTemplate (attributeToken, attributeUnit) VALUES
  ('TORNEVAN_Weight','kg'), ('TORNEVAN_OilCooler_Weight','kg'), ('TORNEVAN_Compressor_Model',''), ('TORNEVAN_Motor_Weight','kg'),
  ('TORNEVAN_SoftS_Typ',''), ('TORNEVAN_FI_Typ',''), ('TORNEVAN_Power_Voltage','V'), ('TORNEVAN_Frame_Width','mm');
CREATE TABLE td_TORNEVAN (TORNEVAN_TORNEVAN TEXT, TORNEVAN_TORNEVANFrameID INTEGER, TORNEVAN_Weight REAL);
INSERT INTO td_TORNEVAN VALUES ('TV1', 7, 1200.4);
CREATE TABLE td_TORNEVANFrame (TORNEVAN_TORNEVANFrameID INTEGER, TORNEVAN_Oil_Separator TEXT, TORNEVAN_Frame_Width REAL);
INSERT INTO td_TORNEVANFrame VALUES (7, 'OS1', 2400), (7, 'OS2', 2600);
CREATE TABLE td_OilCooler (TORNEVAN_OilCooler_Model TEXT, TORNEVAN_OilCooler_Weight REAL);
INSERT INTO td_OilCooler VALUES ('OC1', 55.25);
CREATE TABLE td_OilSeparator (TORNEVAN_Oil_Separator TEXT);
INSERT INTO td_OilSeparator VALUES ('OS1');
CREATE TABLE td_Compressor (TORNEVAN_Compressor_Model TEXT);
INSERT INTO td_Compressor VALUES ('CSH1'), ('CSH2');
CREATE TABLE td_motor (TORNEVAN_Motor_Typ TEXT, TORNEVAN_Motor_MaxPower INTEGER, TORNEVAN_Motor_MaxFrequency INTEGER, TORNEVAN_Motor_Weight REAL);
INSERT INTO td_motor VALUES ('M50', 90, 50, 300), ('M70', 90, 70, 350);
CREATE TABLE motor2SoftStarter (TORNEVAN_Motor_Typ TEXT, TORNEVAN_SoftS_Typ TEXT);
INSERT INTO motor2SoftStarter VALUES ('M50', 'SS-90');
CREATE TABLE td_Softstarter (TORNEVAN_SoftS_Typ TEXT);
INSERT INTO td_Softstarter VALUES ('SS-90');
CREATE TABLE motor2Inverter (TORNEVAN_Motor_Typ TEXT, TORNEVAN_FI_Typ TEXT);
INSERT INTO motor2Inverter VALUES ('M70', 'FI-90');
CREATE TABLE td_Inverter (TORNEVAN_FI_Typ TEXT);
INSERT INTO td_Inverter VALUES ('FI-90');
CREATE TABLE td_PowerFrequency (TORNEVAN_Power_Frequency TEXT, TORNEVAN_Power_Voltage TEXT);
INSERT INTO td_PowerFrequency VALUES ('50', '400'), ('60', '460');";
                // All statements run in one call, and the connection closes when the using block
                // ends, before any builder opens the file.
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Pooled connections and SQLite objects not yet finalized can keep td.db open;
            // clearing the pools and running finalizers lets the folder be deleted, and an
            // IOException that still occurs is ignored so cleanup does not fail the test.
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private DataTable Build(params CompressorConfiguration[] compressors)
        {
            // The builder is given the file name and folder separately; powerFrequency 50 picks
            // the '50' row of td_PowerFrequency, which is why the voltage is 400.
            var builder = new TORNEVANTechnicalDataBuilder("td.db", folder, UnitSystem.SI);
            return builder.BuildTechnicalDataTable(new TornevanConfiguration
            {
                tornevanName = "tv1", oilSeparator = "os1", oilCooler = "oc1", powerFrequency = 50, compressorConfig = compressors
            });
        }

        private static string Value(DataTable table, string token, int column)
        {
            // Returns, as text, value column 1 to 3 of the first row whose attributeToken matches,
            // or null when the token is absent.
            foreach (DataRow row in table.Rows)
                if ((string)row["attributeToken"] == token)
                    return row["attributeValue" + column].ToString();
            return null;
        }

        [Fact]
        public void BuildsTableFromComponentsOfTheConfiguration()
        {
            DataTable table = Build(
                new CompressorConfiguration { compressor = "csh1", motorSize = 90, vsdSetting = VsdSetting.vsdFixed },
                new CompressorConfiguration { compressor = "csh2", motorSize = 90, vsdSetting = VsdSetting.vsd70 });

            // The table name comes from the unit name in its stored case, and the template's table
            // column is removed.
            Assert.Equal("TechnicalData_TV1", table.TableName);
            Assert.False(table.Columns.Contains("table"));
            Assert.Equal("CSH1", Value(table, "TORNEVAN_Compressor_Model", 1));
            Assert.Equal("CSH2", Value(table, "TORNEVAN_Compressor_Model", 2));
            // fixed speed takes the mains frequency and a soft starter, 70 Hz VSD the 70 Hz motor and an inverter
            Assert.Equal("SS-90", Value(table, "TORNEVAN_SoftS_Typ", 1));
            // SS-90 comes through motor2SoftStarter from M50 and FI-90 through motor2Inverter from
            // M70, both motors matched on size 90 and on frequency 50 or 70.
            Assert.Equal("FI-90", Value(table, "TORNEVAN_FI_Typ", 2));
            Assert.Equal("400", Value(table, "TORNEVAN_Power_Voltage", 1));
            // Frame 7 has two rows; the one with oil separator OS1 is chosen, which gives a width
            // of 2400.
            Assert.Equal("2400", Value(table, "TORNEVAN_Frame_Width", 1));
            // The stored 55.25 comes out formatted with one decimal as 55.3.
            Assert.Equal("55.3", Value(table, "TORNEVAN_OilCooler_Weight", 1));
            // total weight of the formatted values: unit "1200" + oil cooler "55.3" + motors "300" + "350"
            Assert.Equal((1200 + 55.3 + 300 + 350).ToString(), Value(table, "TORNEVAN_Weight", 1));
        }

        [Fact]
        public void MarksMissingValuesAndRejectsMoreThanThreeCompressors()
        {
            DataTable table = Build(new CompressorConfiguration { compressor = "unknown", motorSize = 90, vsdSetting = VsdSetting.vsdFixed });
            // An unknown compressor still gets its row, with NoValueFound in the value cell rather
            // than an empty string.
            Assert.Equal("NoValueFound", Value(table, "TORNEVAN_Compressor_Model", 1));

            var c = new CompressorConfiguration { compressor = "csh1", motorSize = 90 };
            // Only attributeValue1 to attributeValue3 exist, and a fourth compressor makes the
            // build throw IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Build(c, c, c, c));
        }
    }
}

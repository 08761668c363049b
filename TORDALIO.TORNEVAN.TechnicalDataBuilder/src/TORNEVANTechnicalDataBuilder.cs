using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace TORDALIO.TORNEVAN.TechnicalDataBuilder
{
    /// <summary>
    /// Defines the unit sytem which should be used.
    /// SI: Standard International, IP: Inch-Pound
    /// </summary>
    public enum UnitSystem
    {
        SI,      
        IP     
    }

    /// <summary>
    /// vsdFixed uses the configuration's power frequency as the motor's maximum frequency; the
    /// others fix it at 60, 70 or 50.
    /// </summary>
    public enum VsdSetting
    {
        vsdFixed,
        vsd60,
        vsd70,
        vsd50
    }
    /// <summary>
    /// Store informations about the Compressor.
    /// </summary>
    public struct CompressorConfiguration
    {
        /// <summary>
        /// Uppercased by CheckTornevanConfiguration before any lookup.
        /// </summary>
        public string compressor;
        public int motorSize;
        public VsdSetting vsdSetting;
    }
    /// <summary>
    /// Bundle all components of the TORNEVAN into a struct.
    /// </summary>
    public struct TornevanConfiguration
    {
        public string tornevanName;
        public string oilSeparator;
        public string oilCooler;
        public int powerFrequency;
        /// <summary>
        /// At most three entries; entry i fills column attributeValue{i+1}. Must not be null.
        /// </summary>
        public CompressorConfiguration[] compressorConfig;
    };

    /// <summary>
    /// Looks up each component of a configuration in a SQLite database and writes its values into a
    /// copy of the template table. Each build creates a new table, so tables returned earlier are
    /// not changed by later builds.
    /// </summary>
    public class TORNEVANTechnicalDataBuilder
    {
        private string PathToDatabase { get; }
        private string NameOfDatabase { get; }
        private UnitSystem UnitSystem { get; }
        private SQLiteConnection sqLiteConnection;
        private DataTable tdTable;

        /// <summary>
        /// Constructor of the TORNEVANTechnicalDataBuilder.
        /// </summary>
        /// <param name="nameOfDatabase">File name of the used database.</param>
        /// <param name="pathToDatabase">Path to the database.</param>
        /// <param name="unitSystem">Defines the struct of the resulting DataTable.</param>
        public TORNEVANTechnicalDataBuilder(string nameOfDatabase, string pathToDatabase, UnitSystem unitSystem)
        {
            PathToDatabase = pathToDatabase;
            NameOfDatabase = nameOfDatabase;
            UnitSystem = unitSystem;
            // The connection is opened here, so a missing or unreadable database fails in the
            // constructor.
            openConnectionToDB();
        }

        /// <summary>
        /// This function builds the DataTable which contains all the Technical Data, to the given TORNEVAN configuration.
        /// </summary>
        /// <param name="tornevanConfiguration">Struct which contains all the information regarding the TORNEVAN.</param>
        /// <returns>Resulting DataTable.</returns>
        public DataTable BuildTechnicalDataTable(TornevanConfiguration tornevanConfiguration)
        {
            // The struct is copied, but compressorConfig is the caller's array, so the compressor
            // names in it are uppercased too.
            tornevanConfiguration = CheckTornevanConfiguration(tornevanConfiguration); // All data should be given in UPPERCASE
            // The template must be loaded first: every write matches query columns against its
            // attributeToken rows.
            SetupDataTable(tornevanConfiguration.tornevanName);                   // Open an empty template for the Technical Data Table

            /* Append subpackage to the table */
            WriteTornevanDataToTable(tornevanConfiguration);
            WriteTornevanFrameDataToTable(tornevanConfiguration);
            WriteOilCoolerDataToTable(tornevanConfiguration);
            WriteOilSeparatorDataToTable(tornevanConfiguration);
            WriteCompressorDataToTable(tornevanConfiguration);
            WriteMotorDataToTable(tornevanConfiguration);
            WriteElectronicDeviceDataToTable(tornevanConfiguration);
            WritePowerFrequencyToTable(tornevanConfiguration);
            // Must run after the oil cooler and motor data are written, since it sums values read
            // back from the table.
            WriteTotalTornevanWeightToTable(tornevanConfiguration);

            // Runs last; after it the "table" column is gone.
            CleanUpDataTable();

            return tdTable;
        }

        /// <summary>
        /// Function for initializing the connection to the SQLite database.
        /// </summary>
        private void openConnectionToDB()
        {
            string dbSource = Path.Combine(PathToDatabase, NameOfDatabase);
            string connectionString = "Data Source=" + dbSource;        // SQLite specific! For other database use own query

            sqLiteConnection = new SQLiteConnection(connectionString);  // SQLite specific! For other database use own query
            sqLiteConnection.Open();
        }
        /// <summary>
        /// Make sure that every name is in UPPERCASE. 
        /// </summary>
        /// <param name="tornevanConfiguration">TORNEVAN configuration to check.</param>
        /// <returns>Checked TORNEVAN configuration.</returns>
        private static TornevanConfiguration CheckTornevanConfiguration(TornevanConfiguration tornevanConfiguration)
        {
            // SQLite compares text with = case-sensitively unless a column declares another
            // collation, so names are normalized before the lookups. ToUpper uses the current
            // culture, and a null name throws here.
            tornevanConfiguration.tornevanName = tornevanConfiguration.tornevanName.ToUpper();
            tornevanConfiguration.oilCooler = tornevanConfiguration.oilCooler.ToUpper();
            tornevanConfiguration.oilSeparator = tornevanConfiguration.oilSeparator.ToUpper();

            // Keeps the value columns within attributeValue1 to attributeValue3.
            if (tornevanConfiguration.compressorConfig.Length > 3)
            {
                throw new IndexOutOfRangeException("Maximum length of compressorConfig: 3");
            }

            for (int i = 0; i < tornevanConfiguration.compressorConfig.Length; i++)
            {
                tornevanConfiguration.compressorConfig[i].compressor = tornevanConfiguration.compressorConfig[i].compressor.ToUpper();
            }

            return tornevanConfiguration;
        }
        /// <summary>
        /// Initialize a DataTable with an predefined and empty template table.
        /// </summary>
        /// <param name="tornevanName">TORNEVAN name, will be set to the name of the TechnicalDataTable.</param>
        private void SetupDataTable(string tornevanName)
        {
            tdTable = new DataTable("TechnicalData_" + tornevanName);

            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            commandSQLite.CommandText = "SELECT * FROM tableTemplate";
            SQLiteDataReader readerSQLite = commandSQLite.ExecuteReader();

            // Load can take a primary key from the reader's schema; CleanUpDataTable clears it
            // before removing a column.
            tdTable.Load(readerSQLite);
        }

        /// <summary>
        /// Get TORNEVAN Data from DataTable and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteTornevanDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            commandSQLite.CommandText = "SELECT * FROM td_TORNEVAN WHERE TORNEVAN_TORNEVAN = @tornevanName";
            commandSQLite.Parameters.AddWithValue("@tornevanName", tornevanConfiguration.tornevanName);

            AppendComponentDataToTable(commandSQLite, 1); // Only one TORNEVAN needs to have 1 as column index
        }
        /// <summary>
        /// Get TORNEVAN Frame Data from DataTable and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteTornevanFrameDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            // The frame is chosen by both the frame id of the named TORNEVAN and the oil
            // separator.
            commandSQLite.CommandText = "SELECT * FROM td_TORNEVANFrame WHERE " +
                "TORNEVAN_TORNEVANFrameID = (SELECT TORNEVAN_TORNEVANFrameID From td_TORNEVAN WHERE TORNEVAN_TORNEVAN = @tornevanName) AND " +
                "TORNEVAN_Oil_Separator = @oilSeparator";
            commandSQLite.Parameters.AddWithValue("@tornevanName", tornevanConfiguration.tornevanName);
            commandSQLite.Parameters.AddWithValue("@oilSeparator", tornevanConfiguration.oilSeparator);

            AppendComponentDataToTable(commandSQLite, 1); // Only one TORNEVAN Frame is used -> 1
        }
        /// <summary>
        /// Get Oil-Cooler Data from DataTable and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteOilCoolerDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            commandSQLite.CommandText = "SELECT * FROM td_OilCooler WHERE TORNEVAN_OilCooler_Model = @oilCooler";
            commandSQLite.Parameters.AddWithValue("@oilCooler", tornevanConfiguration.oilCooler);

            AppendComponentDataToTable(commandSQLite, 1); // Only one Oil-Cooler per TORNEVAN system -> 1
        }
        /// <summary>
        /// Get Oil-Separator Data from DataTable and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteOilSeparatorDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            commandSQLite.CommandText = "SELECT * FROM td_OilSeparator WHERE TORNEVAN_Oil_Separator = @oilSeparator";
            commandSQLite.Parameters.AddWithValue("@oilSeparator", tornevanConfiguration.oilSeparator);

            AppendComponentDataToTable(commandSQLite, 1); // Only one Oil Separator per TORNEVAN system -> 1
        }
        /// <summary>
        /// Get Compressor Data from DataTable by iterating through the compressorConfiguration and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteCompressorDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            for (int indexCompressor = 0; indexCompressor < tornevanConfiguration.compressorConfig.Length; indexCompressor++)
            {
                SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
                commandSQLite.CommandText = "SELECT * FROM td_Compressor WHERE TORNEVAN_Compressor_Model = @compressor";
                commandSQLite.Parameters.AddWithValue("@compressor", tornevanConfiguration.compressorConfig[indexCompressor].compressor);

                AppendComponentDataToTable(commandSQLite, indexCompressor + 1); // We need the first column to be the attribute name
            }
        }
        /// <summary>
        /// Get Motor Data from DataTable by iterating through the compressorConfiguration and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteMotorDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            for (int indexCompressor = 0; indexCompressor < tornevanConfiguration.compressorConfig.Length; indexCompressor++)
            {
                SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
                commandSQLite.CommandText =
                    "SELECT * FROM td_motor" +
                    string.Format(" WHERE td_motor.TORNEVAN_Motor_MaxPower = {0}", tornevanConfiguration.compressorConfig[indexCompressor].motorSize) + // Search for right motor size
                    string.Format(" And td_motor.TORNEVAN_Motor_MaxFrequency = {0}", GetPowerFrequency(tornevanConfiguration.compressorConfig[indexCompressor].vsdSetting, tornevanConfiguration.powerFrequency)); // Search for the right power frequency

                AppendComponentDataToTable(commandSQLite, indexCompressor + 1); // We need the first column to be the attribute name
            }
        }
        /// <summary>
        /// Get Data of the Electronic Devices (soft-starter / inverter) by iterating through the compressorConfiguration and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WriteElectronicDeviceDataToTable(TornevanConfiguration tornevanConfiguration)
        {
            for (int indexCompressor = 0; indexCompressor < tornevanConfiguration.compressorConfig.Length; indexCompressor++)
            {
                SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();

                // Fixed speed uses a soft starter and any VSD setting an inverter; both are found
                // through the type of the same motor as in WriteMotorDataToTable.
                if (tornevanConfiguration.compressorConfig[indexCompressor].vsdSetting == VsdSetting.vsdFixed)
                {
                    commandSQLite.CommandText =
                        "SELECT * FROM td_Softstarter WHERE " +
                        " TORNEVAN_SoftS_Typ = " +
                        "(SELECT TORNEVAN_SoftS_Typ FROM motor2SoftStarter WHERE TORNEVAN_Motor_Typ = " +
                        "(SELECT TORNEVAN_Motor_Typ FROM td_Motor WHERE" +
                        string.Format(" TORNEVAN_Motor_MaxPower = {0} AND TORNEVAN_Motor_MaxFrequency = {1}))",
                        tornevanConfiguration.compressorConfig[indexCompressor].motorSize,
                        GetPowerFrequency(tornevanConfiguration.compressorConfig[indexCompressor].vsdSetting, tornevanConfiguration.powerFrequency));
                }
                else
                {
                    commandSQLite.CommandText =
                        "SELECT * FROM td_Inverter WHERE " +
                        "TORNEVAN_FI_Typ = " +
                        "(SELECT TORNEVAN_FI_Typ FROM motor2Inverter WHERE TORNEVAN_Motor_Typ = " +
                        "(SELECT TORNEVAN_Motor_Typ FROM td_Motor WHERE" +
                        string.Format(" TORNEVAN_Motor_MaxPower = {0} AND TORNEVAN_Motor_MaxFrequency = {1}))",
                        tornevanConfiguration.compressorConfig[indexCompressor].motorSize,
                        GetPowerFrequency(tornevanConfiguration.compressorConfig[indexCompressor].vsdSetting, tornevanConfiguration.powerFrequency));
                }
                AppendComponentDataToTable(commandSQLite, indexCompressor + 1); // We need the first column to be the attribute name
            }
        }
        /// <summary>
        /// Get powerFrequencySpecification Data from DataTable and attach to tdTable.
        /// </summary>
        /// <param name="tornevanConfiguration">Selects the right components from the DataTable.</param>
        private void WritePowerFrequencyToTable(TornevanConfiguration tornevanConfiguration)
        {
            SQLiteCommand commandSQLite = sqLiteConnection.CreateCommand();
            // The frequency is compared as a quoted text literal, e.g. '50'.
            commandSQLite.CommandText = string.Format("SELECT * FROM td_PowerFrequency WHERE TORNEVAN_Power_Frequency = '{0}'", tornevanConfiguration.powerFrequency);

            AppendComponentDataToTable(commandSQLite, 1); // Only one "Power-Frequency Specification" -> 1
        }
        private void WriteTotalTornevanWeightToTable(TornevanConfiguration tornevanConfiguration)
        {
            // A missing token row or an empty cell counts as 0.
            double getValue(string tokenColumn, string tokenToSearch, string attributeValue)
            {
                int tokenRowIndex = findTokenRow(tokenColumn, tokenToSearch);
                if (tokenRowIndex >= 0 && tdTable.Rows[tokenRowIndex][attributeValue].ToString() != "")
                {
                    return Convert.ToDouble(tdTable.Rows[tokenRowIndex][attributeValue]);
                }
                return 0;
            }
            int findTokenRow(string tokenColumn, string tokenToSearch)
            {
                int i = 0;
                bool rowFound = false;
                do
                {
                    if (tdTable.Rows[i][tokenColumn].ToString().Equals(tokenToSearch))
                    {
                        rowFound = true;
                    }
                    else
                    {
                        i++;
                    }
                } while (!rowFound && i < tdTable.Rows.Count);

                if (rowFound)
                {
                    return i;
                }
                else
                {
                    return -1;
                }
            }

            // Total = TORNEVAN weight + oil cooler weight + one motor weight per compressor, e.g.
            // 1200 + 80 + 2 × 350 = 1980. The values are the strings already written by
            // formatPrintValue, so weights of 100 or more have been rounded to whole numbers.
            double totalTornevanWeight = 0;
            totalTornevanWeight += getValue("attributeToken", "TORNEVAN_Weight", "attributeValue1");
            totalTornevanWeight += getValue("attributeToken", "TORNEVAN_OilCooler_Weight", "attributeValue1");
            for (int i = 0; i < tornevanConfiguration.compressorConfig.Length; i++)
            {
                totalTornevanWeight += getValue("attributeToken", "TORNEVAN_Motor_Weight", $"attributeValue{i + 1}");
            }

            int tokenIndex = findTokenRow("attributeToken", "TORNEVAN_Weight");
            if (tokenIndex >= 0)
            {
                // Overwrites the TORNEVAN's own weight with the total; plain ToString is used, so
                // decimals may appear.
                tdTable.Rows[tokenIndex]["attributeValue1"] = totalTornevanWeight.ToString();
            }
        }
        /// <summary>
        /// Append all values for the currently command.
        /// </summary>
        /// <param name="command">SQLiteCommand which contains the SQL Query.</param>
        /// <param name="indexValueColumn">Index of the target column for the get attribute values.</param>
        private void AppendComponentDataToTable(SQLiteCommand command, int indexValueColumn)
        {
            // Values come from the first result row of the query; tableReader is not reset for
            // further rows. A query with no rows leaves the target column empty.
            SQLiteDataReader commandReader = command.ExecuteReader();
            // tableReader only counts the template rows; values are matched and written through
            // tdTable.Rows with the same index.
            DataTableReader tableReader = tdTable.CreateDataReader();

            /* Iterate through all rows of the currently selected batch*/
            while (commandReader.Read())
            {
                /* Iterate through all rows of tdTable*/
                for (int indexTableRow = 0; tableReader.Read(); indexTableRow++)
                {
                    /* Iterate through all columns per row*/
                    for (int indexCommandField = 0; indexCommandField < commandReader.FieldCount; indexCommandField++)
                    {
                        /* Read all attributes from SQL Query*/
                        if (commandReader.GetName(indexCommandField) == tdTable.Rows[indexTableRow]["attributeToken"].ToString())
                        {
                            /* Format available Double-values with up to two decimal places after the period.  */
                            string value;
                            // Double and float columns are formatted by formatPrintValue; other
                            // types use ToString, so integers keep all their digits.
                            if (commandReader.GetFieldType(indexCommandField) == typeof(Double) ||
                                commandReader.GetFieldType(indexCommandField) == typeof(float))
                            {
                                value = formatPrintValue(commandReader.GetDouble(indexCommandField));
                            }
                            else
                            {
                                value = commandReader.GetValue(indexCommandField).ToString();
                            }
                            /* sets the attributeValue */
                            tdTable.Rows[indexTableRow][$"attributeValue{indexValueColumn}"] = value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the maximum frequency from the VSD-Setting.
        /// </summary>
        /// <param name="vsdSetting">Current VSD-Setting.</param>
        /// <param name="powerFrequency">Special PowerFrequency</param>
        /// <returns>PowerFrequency</returns>
        private int GetPowerFrequency(VsdSetting vsdSetting, int powerFrequency)
        {
            // Returns the fixed frequency for VSD settings and the given powerFrequency for
            // vsdFixed.
            switch (vsdSetting)
            {
                case VsdSetting.vsd60:
                    return 60;

                case VsdSetting.vsd70:
                    return 70;

                case VsdSetting.vsd50:
                    return 50;

                default:
                    break;
            }
            return powerFrequency;
        }
        /// <summary>
        /// Mark empty values and prepare object as return value.
        /// </summary>
        private void CleanUpDataTable()
        {
            /* Delete TableResource*/
            tdTable.PrimaryKey = null;
            // A column that is part of the primary key cannot be removed, so the key is cleared
            // first.
            tdTable.Columns.Remove("table");

            /* Mark empty rows*/
            for (int indexTableRow = tdTable.Rows.Count - 1; indexTableRow >= 0; indexTableRow--)
            {
                DataRow row = tdTable.Rows[indexTableRow];
                // Only attributeValue1 is checked; empty cells in the other value columns stay
                // empty.
                if ((row["attributeValue1"].ToString() == "") || (row["attributeValue1"] is null))
                {
                    row["attributeValue1"] = "NoValueFound";
                }
            }
            // Marks all rows unchanged, so the returned table carries no pending edits.
            tdTable.AcceptChanges();
        }
        /// <summary>
        /// Helper which formats a double into a string with up to two decimal places.
        /// </summary>
        /// <param name="value">Value to format.</param>
        /// <returns>Formatted string.</returns>
        private string formatPrintValue(double value)
        {
            string formatString;
            // Fewer decimals for larger values: 3.14159 gives "3.14", 42.26 gives "42.3", 1234.7
            // gives "1235". Negative values are all below 10 and keep two decimals, e.g. -250
            // gives "-250.00". The current culture sets the decimal separator.
            if (value < 10)
            {
                formatString = "0.00";
            }
            else if (value < 100)
            {
                formatString = "0.0";
            }
            else
            {
                formatString = "0";
            }
            return value.ToString(formatString);
        }
    }
}

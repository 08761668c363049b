/*
 * Holds per-user defaults such as country, language, unit system, report headlines, CSV format and
 * update preferences. It is binary-serializable with a version stamp, and SetValuesOnDeserialized
 * uses that stamp to fill fields an older stream did not carry. The country list is read from the
 * countries table on demand and cached; both CountryCode and Culture look codes up in that cache,
 * loading it first in the current Lang if it is empty. Static members resolve file locations from
 * application settings through ExpandPath, lazily load the limit diagram style, and append entries
 * to a daily log file under local application data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using GalreVel;
using Tordalio;

namespace Tordalio {
    //----------------------------------------------------------------------
    /// <summary>
    /// Contains language specific options (e.g. unit system) to be used as defaults
    /// </summary>
    [Serializable()]
    public class GlobalOptions {

        //------------------------------------------------------------------
        // Properties
        //------------------------------------------------------------------
        const int SERIALIZE_VERSION_1 = 1;
	    /// <summary>
	    /// Layout versions of the serialized form; SetValuesOnDeserialized compares the stored
	    /// serializedVersion against them to decide which defaults an older stream needs.
	    /// </summary>
	    const int SERIALIZE_VERSION_2 = 2;
	    const int CURRENT_SERIALIZE_VERSION = 2;
	    /// <summary>
	    /// Written into every serialized stream so a later load can tell which layout produced it;
	    /// it is restamped to CURRENT_SERIALIZE_VERSION after deserialization.
	    /// </summary>
	    private int serializedVersion = CURRENT_SERIALIZE_VERSION;
        /// <summary>
        /// Not serialized, because the list is rebuilt from the database; SetValuesOnDeserialized
        /// recreates it empty so the next lookup reloads it.
        /// </summary>
        [NonSerializedAttribute]
        private CountryList countryList = new CountryList();
        
        /// <summary>
        /// Has no setter of its own and changes only when CountryCode is set to a code found in the
        /// country list.
        /// </summary>
        enCountryGroup countryGroup;
        /// <summary>
        /// Default country code, and also the value stored when CountryCode is set to a code the
        /// list does not contain.
        /// </summary>
        string countryCode = "DE";
        /// <summary>
        /// Not serialized; after deserialization it holds an empty CountryData until CountryCode is
        /// assigned again.
        /// </summary>
        [NonSerializedAttribute]
        CountryList.CountryData myCountryData;
        enLanguage lang = enLanguage.EN;
        enUnitSystem unitSystem;
        string outputHeadLine1 = "";
        string outputHeadLine2 = "";
        string outputHeadLine3 = "";
        bool showOverview = true;
        bool calcWithHeatLoss;
        bool includeSubcooler;
        /// <summary>
        /// Export defaults: a semicolon as CSV separator and decimal character mode "A".
        /// </summary>
        string csvSeparator = ";";
        string decimalCharMode = "A";
        /// <summary>
        /// Both default to true and are also forced to true when a stream older than version 1 is
        /// loaded.
        /// </summary>
        bool checkForUpdates =true;
        bool sendUsageInfo =true;
		DateTime lastUpdateCheck;

        //----------------------------------------------------------------------
        /// <summary>
        /// Constructor returns instance of class. 
        /// </summary>
        public GlobalOptions() {
        }

        //----------------------------------------------------------------------
        // User group
        public bool Usergroup_Admin { get; set; }
        public bool Usergroup_BIM { get; set; }
        public bool Usergroup_OEM { get; set; }
        public bool Usergroup_Zalvalin { get; set; }
        public bool Usergroup_Mivalio { get; set; }
        public bool Usergroup_Norrivio { get; set; }
        public bool Usergroup_Telvero { get; set; }
        public bool Usergroup_TORNEVAN { get; set; }
        public bool Usergroup_Warr { get; set; }

        /// <summary>
        /// Auto-property whose backing field is serialized with the object; loading a version 1
        /// stream resets it to an empty string.
        /// </summary>
        public string PdfFontFamily { get; set; }



        //----------------------------------------------------------------------
        /// <summary></summary>
        public CountryList CountryList {
            get { return countryList; }
            set { countryList = value; }
        }


        /// <summary></summary>
        public virtual CountryList GetCountryList(enLanguage lang) {
            // Reuses the cached list while it holds entries for the requested language and
            // rebuilds it when it is empty or IsLang differs, for example after Lang changes from
            // EN to DE. The list is cleared before the query, so callers holding the same instance
            // see it empty until the rows are added.
            if (CountryList.Data.Count == 0 || CountryList.IsLang != lang) {
                // create list
                CountryList.Data.Clear();
                // The ORDER BY column is the language's enum name, so rows arrive sorted by the
                // country name column of that language; only the enum value goes into the SQL
                // text.
                string sql = "SELECT * FROM countries ORDER BY " + lang.ToString();
                SqlDataBase sqlDataBase = new SqlDataBase();
                SqlDBResult result = sqlDataBase.SqlQuery(enSqlDB.DbData, sql);

                // On failure nothing is added: the list stays cleared and IsLang keeps its old
                // value, so the next call queries again.
                if (result.Success) {
                    CountryList.IsLang = lang;
                    foreach (Dictionary<string, SqlDBResult.value> dataRow in result.Data) {
                        CountryList.CountryData cd = new CountryList.CountryData();
                        cd.Code = dataRow["CCODE"].s;
                        // Each listed language reads the name column of the same name; any other
                        // language falls back to the EN column.
                        switch (lang) {
                            case enLanguage.DE:
                                cd.Name = dataRow[enLanguage.DE.ToString()].s; break;
                            case enLanguage.EN:
                                cd.Name = dataRow[enLanguage.EN.ToString()].s; break;
                            case enLanguage.FR:
                                cd.Name = dataRow[enLanguage.FR.ToString()].s; break;
                            case enLanguage.IT:
                                cd.Name = dataRow[enLanguage.IT.ToString()].s; break;
                            case enLanguage.ES:
                                cd.Name = dataRow[enLanguage.ES.ToString()].s; break;
                            case enLanguage.PT:
                                cd.Name = dataRow[enLanguage.PT.ToString()].s; break;
                            case enLanguage.RU:
                                cd.Name = dataRow[enLanguage.RU.ToString()].s; break;
                            case enLanguage.CN:
                                cd.Name = dataRow[enLanguage.CN.ToString()].s; break;
                            case enLanguage.JP:
                                cd.Name = dataRow[enLanguage.JP.ToString()].s; break;
                            case enLanguage.KO:
                                cd.Name = dataRow[enLanguage.KO.ToString()].s; break;
                            case enLanguage.VN:
                                cd.Name = dataRow[enLanguage.VN.ToString()].s; break;
                            case enLanguage.FI:
                                cd.Name = dataRow[enLanguage.FI.ToString()].s; break;
                            case enLanguage.TH:
                                cd.Name = dataRow[enLanguage.TH.ToString()].s; break;
                            default:
                                cd.Name = dataRow[enLanguage.EN.ToString()].s; break;
                        }
                        // Only the exact group codes US, EU and CN map to their groups; any other
                        // value, including an empty one, becomes INT.
                        if (dataRow["CGROUP"].s == "US") {
                            cd.Group = enCountryGroup.US;
                        }
                        else if (dataRow["CGROUP"].s == "EU") {
                            cd.Group = enCountryGroup.EU;
                        }
                        else if (dataRow["CGROUP"].s == "CN") {
                            cd.Group = enCountryGroup.CN;
                        }
                        else {
                            cd.Group = enCountryGroup.INT;
                        }
                        cd.Culture = dataRow["CULTURE"].s;
                        cd.Default_Lang = Converter.Lang(dataRow["DEF_LANG"].s);
                        // Units default to SI unless DEF_UNIT equals the IP enum name exactly, and
                        // frequency defaults to 50 unless DEF_HZ is exactly "60".
                        if (dataRow["DEF_UNIT"].s == enUnitSystem.IP.ToString()) {
                            cd.Default_Units = enUnitSystem.IP;
                        }
                        else {
                            cd.Default_Units = enUnitSystem.SI;
                        }
                        if (dataRow["DEF_HZ"].s == "60") {
                            cd.Default_Hz = 60;
                        }
                        else {
                            cd.Default_Hz = 50;
                        }
                        CountryList.Data.Add(cd);
                    }
                }
            }
            // Returns the shared instance held in CountryList, so a caller keeping it sees any
            // later rebuild.
            return CountryList;
        }


        /// <summary></summary>
        public virtual Dictionary<string, string> GetLanguageList(enLanguage lang) {

            // get available languages from token table
            Dictionary<string, string> langList = new Dictionary<string, string>();
            // Takes enum values 0 through 13 by ordinal; each key is the enum name and each value
            // is the display token looked up in the requested language.
            for (int i = 0; i < 14; i++) {
                string l = ((enLanguage)i).ToString();
                langList.Add(l, DataBase.Token("SEL_Language_" + l, lang));
            }            
            return langList;
        }




        //----------------------------------------------------------------------
        // static properties
        //----------------------------------------------------------------------

        private static string ExpandPath(string path) {
            // first pass: replace environment variables
            path = Environment.ExpandEnvironmentVariables(path);
            // second pass: replace BITZERDEV* disk mountpoint
            if (path.Contains("%BITZERDEV")) {
                // get location of the EntryAssembly
                string tordalioDev = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "App_Data");
                // The unnumbered placeholder and its ten numbered forms 0 to 9 are all replaced by
                // the App_Data folder beside the entry assembly, so a setting can point into the
                // installed program folder.
                path = path.Replace("%BITZERDEV%", tordalioDev);
                for (int i = 0; i < 10; i++) {
                    string strHome = string.Format("%BITZERDEV{0}%", i);
                    path = path.Replace(strHome, tordalioDev);
                }
            }
            return path.TrimEnd(); // TrimEnd needed because of some User.config files in $HOME$ that contain trailing whitespace
        }
        /// <summary>Path to the Refrigerant files </summary>
        static public string PathToRefrigerantFiles {
            // Each path property expands the setting first; GetFullPath then resolves any
            // still-relative result against the current working directory.
            get { return Path.GetFullPath(GlobalOptions.ExpandPath(Properties.Settings.Default.RefrigerantPath)); }
        }

        /// <summary>Path to the Nameplate ini-file</summary>
        static public string PathToNameplateFiles {
            get { return Path.GetFullPath(GlobalOptions.ExpandPath(Properties.Settings.Default.NameplatePath)); }
        }

        /// <summary>Path to the DataBase.mdb</summary>
        static public string PathToDataBase {
            // DBPath names a folder and the file name comes from a separate setting, DBName here
            // and TechDataDbName below, so both databases live in one folder.
            get { return Path.GetFullPath(Path.Combine(GlobalOptions.ExpandPath(Properties.Settings.Default.DBPath), Properties.Settings.Default.DBName)); }
        }

        static public string PathToTechDataDataBase {
            get { return Path.GetFullPath(Path.Combine(GlobalOptions.ExpandPath(Properties.Settings.Default.DBPath), Properties.Settings.Default.TechDataDbName)); }
        }



        static public string PathToLicenceText {
            // Built on the already absolute images path; the trailing backslash marks the result
            // as a directory for later Path.Combine calls.
            get { return Path.Combine(PathToImagesDirectory, @"licence\"); }
        }


        /// <summary>Path to the default data</summary>
        static public string PathToDefaultDataDirectory {
            get { return Path.GetFullPath(GlobalOptions.ExpandPath(Properties.Settings.Default.DefDataPath)); }
        }

        /// <summary>Path to the images (png) needed by the program</summary>
        static public string PathToImagesDirectory {
            get { return Path.GetFullPath(GlobalOptions.ExpandPath(Properties.Settings.Default.ImagesPath)); }
        }


        //----------------------------------------------------------------------
        /// <summary></summary>
        public enCountryGroup CountryGroup {
            // Read-only; it follows the group of the last country code that was found in the list.
            get { return countryGroup; }
        }

        /// <summary></summary>
        public CountryList.CountryData MyCountryData {
            get { return myCountryData; }
            set { myCountryData = value; }
        }

        /// <summary></summary>
        public string CountryCode {
            get { return countryCode; }
            // Loads the list in the current Lang if it is empty, then looks the code up with a
            // case-sensitive comparison. A match stores the code and copies that country's data
            // and group. An unknown code such as "XX" or lowercase "de" stores "DE" but leaves
            // MyCountryData and CountryGroup as they were before.
            set {
                if (CountryList.Data.Count == 0) {
                    CountryList = this.GetCountryList(this.lang);
                }
                CountryList cl = CountryList;
                int index = cl.Data.FindIndex(dat => dat.Code == value);
                if (index > -1) {
                    // country code know and list found!
                    countryCode = value;

                    CountryList.CountryData cd = cl.Data[index];
                    myCountryData = cd;
                    countryGroup = cd.Group;
                }
                else {
                    countryCode = "DE";
                }
            }
        }
        public string Culture {
            // Looks the current code up on every read instead of using MyCountryData, so it still
            // works after deserialization, when that holds an empty entry; an empty list or an
            // unknown code yields "de-DE".
            get {
                string ccode = countryCode;
                if (CountryList.Data.Count == 0) {
                    CountryList = this.GetCountryList(this.lang);
                }
                CountryList cl = CountryList;
                int index = cl.Data.FindIndex(dat => dat.Code == ccode);
                if (index > -1) {
                    return cl.Data[index].Culture;
                }
                else {
                    return "de-DE";
                }
            }
        }

        /// <summary></summary>
        public enLanguage Lang {
            get { return lang; }
            set { lang = value; }
        }

        /// <summary></summary>
        public enUnitSystem UnitSystem {
            get { return unitSystem; }
            set { unitSystem = value; }
        }


        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool SiUnits {
            // SiUnits and IpUnits are two views of the one UnitSystem field: setting either to
            // false selects the other system.
            get { return (UnitSystem == enUnitSystem.SI); }
            set { UnitSystem = (value ? enUnitSystem.SI : enUnitSystem.IP); }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool IpUnits {
            get { return (UnitSystem == enUnitSystem.IP); }
            set { UnitSystem = (value ? enUnitSystem.IP : enUnitSystem.SI); }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public string OutputHeadLine1 {
            get { return outputHeadLine1; }
            set { outputHeadLine1 = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public string OutputHeadLine2 {
            get { return outputHeadLine2; }
            set { outputHeadLine2 = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public string OutputHeadLine3 {
            get { return outputHeadLine3; }
            set { outputHeadLine3 = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool CalcWithHeatLoss {
            get { return calcWithHeatLoss; }
            set { calcWithHeatLoss = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool IncludeSubcooler {
            get { return includeSubcooler; }
            set { includeSubcooler = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public enUserGroup UserGroup {
            get { return userGroup; }
            set { userGroup = value; }
        }
        enUserGroup userGroup;

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool UserGroup_Telvero {
            // Backed by its own field, separate from the Usergroup_Telvero auto-property above;
            // the two names differ in the case of one letter, and setting one does not change the
            // other.
            get { return userGroup_Telvero; }
            set { userGroup_Telvero = value; }
        }
        bool userGroup_Telvero;

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool ShowOverview {
            get { return showOverview; }
            set { showOverview = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        bool touchPadOptimized;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool TouchPadOptimized {
            get { return touchPadOptimized; }
            set { touchPadOptimized = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public string CSVSeparator {
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public string DecimalCharMode {
            get { return decimalCharMode; }
            set { decimalCharMode = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool CheckForUpdates {
            get { return checkForUpdates; }
            set { checkForUpdates = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public bool SendUsageInfo {
            get { return sendUsageInfo; }
            set { sendUsageInfo = value; }
        }

        //----------------------------------------------------------------------
        /// <summary></summary>
        public DateTime LastUpdateCheck {
            // Holds DateTime.MinValue until a value is assigned.
            get { return lastUpdateCheck; }
            set { lastUpdateCheck = value; }
        }
		
		
		
        /// <summary>
        /// Runs after the formatter has filled the serialized fields. The non-serialized country
        /// fields come back null, so they are recreated empty here before any property reads them.
        /// </summary>
        [OnDeserialized()]
        private void SetValuesOnDeserialized(StreamingContext context) {
            countryList = new CountryList();
            myCountryData = new CountryList.CountryData();

            // A stored version below 1 forces the update and usage flags on, and exactly version 1
            // clears PdfFontFamily. A version 0 stream therefore keeps its PdfFontFamily, and a
            // version above the current one is only restamped.
            if (serializedVersion != CURRENT_SERIALIZE_VERSION) {
                if (serializedVersion < SERIALIZE_VERSION_1) {
                    checkForUpdates = true;
                    sendUsageInfo = true;
                }
                else if (serializedVersion < SERIALIZE_VERSION_2) {
                    PdfFontFamily = "";
                }
                
                serializedVersion = CURRENT_SERIALIZE_VERSION;
            }
        }



        /// <summary>
        /// LimitDiagramSetting Style for LimitLineView
        /// </summary>
        private static LimitDiagramSettings settings = null;
        static public LimitDiagramSettings LimitDiagramSettings {
            get {
                // Created on first read and then cached for the process. The instance is assigned
                // before LoadStyleFile, so if loading throws, the swallowed exception leaves a
                // default-styled instance cached and the file is not read again; only a failing
                // constructor leaves it null, so the next read retries.
                if (settings == null) {
                    // The style file lives in the limits subfolder of the images directory.
                    string path = Path.Combine(PathToImagesDirectory, @"limits\LimitEditor.style");
                    try {
                        settings = new LimitDiagramSettings();
                        settings.LoadStyleFile(path);
                    }
                    catch {
                    }
                }
                return settings;
            }
        }


        [NonSerialized]
        private static Version projectVersion = new Version();

        /// <summary>
        /// Only its Revision is used here, in each log header; the default new Version() has
        /// Revision -1, so entries read "rev-1" until a version is assigned.
        /// </summary>
        public static Version ProjectVersion {
            get { return projectVersion; }
            set { projectVersion = value; }
        }

        /// <summary>return directory path for log files</summary>
        public static string LogFileDirectory {
            // Per-user folder under local application data; WriteLog creates it when it is
            // missing.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"TORDALIO\WindowsSoftware\log"); }
        }

        /// <summary>return dircetory path for serialized Select Calculation projects</summary>
        public static string ProjFileDirectory {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"TORDALIO\WindowsSoftware\proj"); }
        }



        /// <summary>
        /// Writes Log-file
        /// Logfile: local application data\TORDALIO\WindowsSoftware\log
        /// </summary>
        /// <param name="message">liste of messages</param>
        public static void WriteLog(params string[] message) {

            // Every failure, such as an unwritable folder or a locked file, is swallowed so that
            // logging never throws into the caller.
            try {
                string path = LogFileDirectory;
                Directory.CreateDirectory(path);

                DateTime actDT = DateTime.Now;
                // Year-month-day with zero-padded month and day; for example, month 3 and day 7
                // give "-03-07", so all entries written on one day share a file.
                string date = actDT.Year.ToString("####") + "-" + actDT.Month.ToString("00") + "-" + actDT.Day.ToString("00");

                string fileName = "TordalioSoftware_" + date + ".log";

                path = Path.Combine(path, fileName);

                // AppendText creates the file when needed and writes at its end, so earlier
                // entries of the day are kept.
                using (StreamWriter writer = File.AppendText(path)) {
                    // Each entry starts with a header of local short date, long time and project
                    // revision.
                    writer.WriteLine(actDT.ToShortDateString() + " " + actDT.ToLongTimeString() + 
                        " rev" + projectVersion.Revision.ToString() + ": ");
                    // A null array produces only the header, without the "~~~~~" line that closes
                    // other entries.
                    if (message != null) {
                        for (int i = 0; i < message.Length; i++) {
                            writer.Write("  ");
                            // Every message is indented by two spaces, and one that already ends
                            // in a newline is written as it is so that no empty line follows it.
                            if (message[i].EndsWith("\n")) {
                                writer.Write(message[i]);
                            }
                            else {
                                writer.WriteLine(message[i]);
                            }
                        }
                        writer.WriteLine("~~~~~");
                    }
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception) {
            }
        }


        /// <summary>
        /// Appends an "Object data:" section that lists the object's public fields found by
        /// reflection, then passes all lines to the other overload. Fields whose value is null are
        /// skipped, one-dimensional arrays are listed element by element as name[index]=value,
        /// arrays of higher rank are left out, and other values use ToString.
        /// </summary>
        public static void WriteLog(object o, params string[] message) {
            if (o != null) {
                List<string> msglist = new List<string>();
                msglist.AddRange(message);

                msglist.Add("Object data:");
                FieldInfo[] fields = o.GetType().GetFields();
                foreach (FieldInfo fi in fields) {
                    object value = fi.GetValue(o);
                    if (value != null) {
                        if (value.GetType().IsArray) {
                            if (value.GetType().GetArrayRank() == 1) {
                                int idx = 0;
                                foreach (object obj in (Array)value) {
                                    msglist.Add(fi.Name + "[" + idx.ToString() + "]=" + obj.ToString());
                                    idx++;
                                }
                            }
                        }
                        else {
                            msglist.Add(fi.Name + "=" + value.ToString());
                        }
                    }
                }
                WriteLog(msglist.ToArray());
            }
            else {
                // Without an object only the messages are logged.
                WriteLog(message);
            }

        }


        public static bool IsWebserverLive() {
            // True only when the machine name equals one fixed host name; IsWebserverTest checks
            // against a fixed set of three names.
            return Environment.MachineName == "WIN01";
        }

        public static bool IsWebserverTest() {
            string MN = Environment.MachineName;
            return (MN == "DEVHOST-A.example") || MN == "DEVHOST-B.example" || MN == "DEVHOST-C.example";
        }

        /// <summary>
        /// Process-wide switches that default to false and null until set.
        /// </summary>
        public static bool DumpDllCalls { get; set; } = false;
        public static string DllCallDumpFile { get; set; } = null;
    }



}

/*
 * Holds one user's session identifiers, login details and a GlobalOptions object with settings and
 * user group flags. Creating a UserData sets defaults, records the session in a monthly
 * UserSettings table and writes the options to a local file. For a known id the existing row is
 * updated; for a new id a row is inserted. SetMyTordalioAzureLogin reloads the group flags from
 * the UserPermissions table whenever the login id changes. Options are persisted, copied and
 * cloned by binary serialization, so GlobalOptions must stay serializable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tordalio
{
    /// <summary>
    /// Serializable because Clone serializes the whole object, which means every instance field
    /// must be serializable as well.
    /// </summary>
    [Serializable]
    public class UserData
    {
        private Guid userID = Guid.Empty;
        private String ezsessid = "";
        private String jsessionid= "";
        private String loginmb = "";
        private String myTordalioAzID = "";
        private String myTordalioAzName = "";
        private bool myTordalioAzUgOEM = false;
        private Dictionary<string, string> myTordalioData = new Dictionary<string, string>();
        private GlobalOptions options = new GlobalOptions();

        //Konstruktoren
        public UserData(Guid uid, String ezid = "", String logintm = "", String info = "", String jsid = "", Dictionary<string, string> sett = null)
        {
            // The constructor works in this order: group flags and default options, then the
            // session row, then the local options file, and the user id last. An empty uid is
            // replaced by Guid.NewGuid() before the row is written.
            Usergroup_Admin = false;
            Usergroup_BIM = false;
            Usergroup_OEM = false;
            Usergroup_TORNEVAN = false;
            Usergroup_Zalvalin = false;
            Usergroup_Mivalio = false;
            Usergroup_Norrivio = false;
            Usergroup_Warr = false;

            eZSESSID = ezid;
            LoginMB = logintm;
            Info = info;
            JSESSIONID = jsid;

            //Settings - Default needed
            Options.UserGroup = enUserGroup.Standard;
            Options.Lang = enLanguage.EN;
            Options.CountryCode = "DE";
            Options.UnitSystem = enUnitSystem.SI;
            Options.ShowOverview = true;
            Options.CSVSeparator = ";";

            // Get UserSettings 
            if (uid != Guid.Empty)
            {
                GetUserSettings(uid);
            }

            // update a new or existing user
            if (uid != Guid.Empty)
            {
                DateTime dt = DateTime.Now;
                // The table name ends in the four-digit year and the two-digit month of the
                // current date, so each month writes to its own UserSettings table.
                string ys = dt.Year.ToString("####") + dt.Month.ToString("00");
                // For a known id the session count is raised by one and the current MyTordalioAzID
                // is stored. On a new object that value is still the empty field default.
                string qry = "" +
                    "  UPDATE [dbo].[UserSettings_" + ys + "] " +
                    "         SET    LastSession = getdate(), " +
                    "                MyTordalioAzID = '" + this.MyTordalioAzID + "', " +
                    "                SessionCnt  = SessionCnt + 1 " +
                    "         WHERE  UserID = '" + uid.ToString() + "' ";
                SqlDataBase sdb = new SqlDataBase();
                sdb.SqlQuery(enSqlDB.DbUser, qry);
            }
            else
            {
                // A new id gets a row with a session count of 1, MyTordalioID 0 and the default
                // country, language and unit system set above.
                uid = Guid.NewGuid();
                DateTime dt = DateTime.Now;
                string ys = dt.Year.ToString("####") + dt.Month.ToString("00");
                string qry = "" +
                    "  INSERT INTO [dbo].[UserSettings_" + ys + "] ( UserID, LastSession, SessionCnt, CreateDate, MyTordalioID, MyTordalioAzID, " +
                    "                                                         Opt_Country, Opt_Language, Opt_UnitSystem ) " +
                    "         VALUES ( '" + uid.ToString() + "', getdate(), '1', getdate(), '0', '" + this.MyTordalioAzID + "', " +
                    "                  '" + Options.CountryCode.ToString() + "','" +
                    Options.Lang.ToString() + "', '" + Options.UnitSystem.ToString() + "' ) ";
                SqlDataBase sdb = new SqlDataBase();
                sdb.SqlQuery(enSqlDB.DbUser, qry);
            }

            // save settings local
            SaveUserSettings();

            // UserID is assigned only after the database and file steps, so it still holds
            // Guid.Empty while they run.
            this.UserID = uid;
        }

        //public Properties
        public Guid UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        public string eZSESSID
        {
            get { return ezsessid; }
            set { ezsessid = value; }
        }
        public string JSESSIONID
        {
            get { return jsessionid; }
            set { jsessionid = value; }
        }
        public string LoginMB
        {
            get { return loginmb; }
            set { loginmb = value; }
        }
        public string Info { get; set; }
        public string MyTordalioAzID { get => myTordalioAzID; set => myTordalioAzID = value; }
        public string MyTordalioAzName { get => myTordalioAzName; set => myTordalioAzName = value; }
        public bool MyTordalioAzUgOEM { get => myTordalioAzUgOEM; set => myTordalioAzUgOEM = value; }
        public Dictionary<string, string> MyTordalioData { get => myTordalioData; set => myTordalioData = value; }
        public bool EnableCO2Ejektor { get; set; } = true;
        public GlobalOptions Options { get => options; set => options = value; }

        /// <summary>
        /// Each group flag is stored in the options object. Loading or copying options therefore
        /// also replaces these flags.
        /// </summary>
        public bool Usergroup_Admin { get => options.Usergroup_Admin; set => options.Usergroup_Admin = value; }
        public bool Usergroup_BIM { get => options.Usergroup_BIM; set => options.Usergroup_BIM = value; }
        public bool Usergroup_OEM { get => options.Usergroup_OEM; set => options.Usergroup_OEM = value; }
        public bool Usergroup_Zalvalin { get => options.Usergroup_Zalvalin; set => options.Usergroup_Zalvalin = value; }
        public bool Usergroup_Mivalio { get => options.Usergroup_Mivalio; set => options.Usergroup_Mivalio = value; }
        public bool Usergroup_Norrivio { get => options.Usergroup_Norrivio; set => options.Usergroup_Norrivio = value; }
        public bool Usergroup_TORNEVAN { get => options.Usergroup_TORNEVAN; set => options.Usergroup_TORNEVAN = value; }
        public bool Usergroup_Warr { get => options.Usergroup_Warr; set => options.Usergroup_Warr = value; }


        //public methods
        public void SetMyTordalioAzureLogin(string id, string name, bool oem)
        {
            // Passing the same id again changes nothing, so group flags found by an earlier call
            // stay in place.
            if (id != myTordalioAzID)
            {
                myTordalioAzID = id;
                myTordalioAzName = name;
                myTordalioAzUgOEM = oem;
                // The login details and every group flag are reset before the new id is looked up.
                myTordalioData.Clear();
                this.MyTordalioData.Add("mail", id);
                this.MyTordalioData.Add("lastname", name);
                this.MyTordalioData.Add("firstname", "");
                Usergroup_Admin = false;
                Usergroup_BIM = false;
                Usergroup_OEM = false;
                Usergroup_TORNEVAN = false;
                Usergroup_Zalvalin = false;
                Usergroup_Mivalio = false;
                Usergroup_Norrivio = false;
                Usergroup_Warr = false;
                // An empty id keeps every group flag false, even when oem is true.
                if (!String.IsNullOrEmpty(myTordalioAzID))
                {
                    Usergroup_OEM = oem; // from MyTordalio Bezug to Distribution

                    string usr = "";
                    string dom = "";
                    // The id must contain exactly one '@'. If it does not, or if either part is
                    // empty, no lookup is made and only the OEM flag taken from oem applies.
                    string[] usrdomarr = myTordalioAzID.Split('@');
                    if (usrdomarr.Length == 2)
                    {
                        usr = usrdomarr[0];
                        dom = usrdomarr[1];
                    }

                    if (!String.IsNullOrEmpty(usr) && !String.IsNullOrEmpty(dom)) // Check User
                    {
                        string gg = ""; // UserGroup find in UsergPermissions

                        // Matches rows for the domain, ignoring case, whose MailUser is null,
                        // empty or equal to the user part. Single quotes are doubled so they fit
                        // inside the SQL string literals.
                        string qry = "" +
                         " SELECT  MailUser, MailDomain, UserGroup " +
                         " FROM    UserPermissions " +
                         " WHERE   ( LOWER(MailDomain) LIKE LOWER('" + dom.Replace("'", "''") + "') ) " +
                         " AND     (    (MailUser is null) " +
                         "             OR (MailUser like '') " +
                         "             OR (LOWER(MailUser) LIKE LOWER('" + usr.Replace("'", "''") + "')) " +
                         "         ) " +
                         " ORDER BY MailUser ";
                        SqlDataBase sdb = new SqlDataBase();
                        SqlDBResult rd = sdb.SqlQuery(enSqlDB.DbUser, qry);
                        if (rd.Success)
                        {
                            // A row with an empty MailUser is a domain-wide entry and sets the
                            // group only if none is set yet. A row naming the user always replaces
                            // the group, so a user entry wins over a domain entry whatever the row
                            // order. Among several user rows, the last one read wins.
                            foreach (Dictionary<string, SqlDBResult.value> rc in rd.Data)
                            {
                                String mu = rc["MailUser"].s;
                                SqlDBResult.value md = rc["MailDomain"];
                                if (String.IsNullOrEmpty(mu) && String.IsNullOrEmpty(gg))
                                {
                                    gg = rc["UserGroup"].s;
                                }
                                if (!String.IsNullOrEmpty(mu))
                                {
                                    gg = rc["UserGroup"].s;
                                }
                            }
                        }
                        if (!String.IsNullOrEmpty(gg))
                        {
                            // The prefix makes IndexOf return at least 2 on any match, so the test
                            // against 0 also catches a name at the start: for ADMIN, "__ADMIN"
                            // gives 2.
                            gg = "__" + gg;
                            if (gg.IndexOf("ADMIN") > 0) Usergroup_Admin = true;
                            if (gg.IndexOf("OEM") > 0 | oem) Usergroup_OEM = true;
                            if (gg.IndexOf("BIM") > 0) Usergroup_BIM = true;
                            if (gg.IndexOf("TORNEVAN") > 0) Usergroup_TORNEVAN = true;
                            Options.UserGroup = enUserGroup.Standard;
                            if (gg.IndexOf("WARR") > 0) Usergroup_Warr = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Encodes the options as short cookie values, with an empty string for an unset switch.
        /// Unit system IP gives i and any other gives s. A tab separator gives T, a comma K and
        /// anything else S. Decimal mode keeps K or P and maps anything else to A. User group BIM,
        /// OEM or TORNEVAN gives B, O or A, and any other group gives an empty value.
        /// </summary>
        public Dictionary<string, string> GetCookieSettFromOptions()
        {
            return new Dictionary<string, string>() {
                { "lng",Options.Lang.ToString() },
                { "unt", Options.UnitSystem == enUnitSystem.IP ? "i":"s" },
                { "ctr", Options.CountryCode.ToString() },
                { "whl", Options.CalcWithHeatLoss ? "X" : "" },
                { "isc", Options.IncludeSubcooler ? "X" : "" },
                { "ovw", !Options.ShowOverview ? "N" : "" },
                { "csv", Options.CSVSeparator == "\t" ? "T": (Options.CSVSeparator == "," ? "K" : "S") },
                { "tpo", Options.CalcWithHeatLoss ? "X" : "" },
                { "dcm", Options.DecimalCharMode == "K" ? "K" : (Options.DecimalCharMode == "P" ? "P" : "A") },
                { "lug",  Options.UserGroup == enUserGroup.BIM ? "B" : ( Options.UserGroup == enUserGroup.OEM ? "O": ( Options.UserGroup==enUserGroup.TORNEVAN ? "A" : "")) }
            };
        }

        public void SaveUserSettings()
        {
            SaveOptions(OptionsFileName);
        }

        public void SetUserHeadlines()
        {
            // keine eigenen Bezeichnungen mehr
        }
        
        public void GetUserHeadlines()
        {
            // keine eigenen Bezeichnungen mehr
        }
        
        public void GetUserSettings(Guid uid)
        {
            // Setting von DB nicht mehr lesen - is schon in Options    
        }
 
        /// <summary>
        /// Returns false when the file is missing, unreadable or holds no GlobalOptions; in that
        /// case the current options stay unchanged.
        /// </summary>
        public bool LoadUserSettings()
        {
            return LoadOptions(OptionsFileName);
        }

        /// <summary>
        /// Builds a fixed subfolder under the user's application data folder and creates it on
        /// every read. Directory.CreateDirectory does nothing when the folder already exists.
        /// </summary>
        public string ApplicationDataDirectory
        {
            get
            {
                string drc = Path.Combine(
                         Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                         "Tordalio");
                Directory.CreateDirectory(drc);
                return  drc;
            }
        }

        public string OptionsFileName
        {
            get
            {
                string path = Path.Combine(ApplicationDataDirectory, "user.options");
                return path; 
            }
        }

        public void SaveUserHistory(enLoggingEvents loggevnt, List<string> param50)
        {
        }

        /// <summary>
        /// Passes the current options language and defText to DataBase.Token.
        /// </summary>
        public string GetToken(string tok, string defText = null)
        {
            return DataBase.Token(tok, Options.Lang, defText);
        }


        /// <summary>
        /// FileMode.Create replaces an existing file. Any exception, whether from opening or from
        /// serializing, gives false.
        /// </summary>
        public bool SaveOptions(string name)
        {
            bool erg = false;
            try
            {
                using (FileStream fs = new FileStream(name, FileMode.Create))
                {
                    SaveOptions(fs);
                    fs.Close();
                    erg = true;
                }
            }
            catch (System.Exception)
            {
               
            }
            return erg;
        }
        public void SaveOptions(System.IO.Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, this.options);
        }
        public bool LoadOptions(string name)
        {
            bool erg = false;
            try
            {
                using (FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    erg = LoadOptions(fs);
                    fs.Close();
                }
            }
            catch (System.Exception)
            {
            }
            return erg;
        }
        /// <summary>
        /// Unlike the file overload, this one lets exceptions from the stream or formatter reach
        /// the caller. A deserialized object of another type gives false and keeps the current
        /// options.
        /// </summary>
        public bool LoadOptions(System.IO.Stream stream)
        {
            bool erg = false;
            BinaryFormatter bf = new BinaryFormatter();
            GlobalOptions ro = bf.Deserialize(stream) as GlobalOptions;
            if (ro != null)
            {
                this.options = ro;
                erg = true;
            }
            return erg;
        }

        /// <summary>
        /// Gives this object its own copy of source's options by serializing them to memory and
        /// reading them back, so later changes to one do not reach the other. Resetting the
        /// position makes the read start at the beginning of the stream.
        /// </summary>
        public void CopyOptions(UserData source)
        {

            using (MemoryStream ms = new MemoryStream())
            {
                source.SaveOptions(ms);
                ms.Position = 0;
                LoadOptions(ms);
            }
        }

        /// <summary>
        /// Makes a deep copy of the whole object through binary serialization, including options
        /// and MyTordalioData. The static IncludesTORNEVAN is not part of the copy.
        /// </summary>
        public UserData Clone()
        {
            UserData copy;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, this);
                ms.Position = 0;
                copy = bf.Deserialize(ms) as UserData;
            }
            return copy;
        }

        /// <summary>
        /// Holds the country code, language and unit system returned by GetDefaultSettings, which
        /// start as DE, EN and SI.
        /// </summary>
        public class DefaultSettings
        {
            public string ccode;
            public enLanguage defaultlang;
            public enUnitSystem defaultunit;
            public DefaultSettings()
            {
                ccode = "DE";
                defaultlang = enLanguage.EN;
                defaultunit = enUnitSystem.SI;
            }
        }

        public bool EnableTORNEVAN   // baut TORNEVAN Menüteil ein
        {
            get
            {
                // When GlobalOptions.IsWebserverTest() is true, every user gets this menu part.
                // Otherwise either the BIM or the TORNEVAN flag is enough, since each pair reads
                // the same options flag.
                if (GlobalOptions.IsWebserverTest()) return true;
                return (Usergroup_BIM && options.Usergroup_BIM) ||
                       (Usergroup_TORNEVAN && options.Usergroup_TORNEVAN) ;
            }
        }

        public static bool IncludesTORNEVAN { get; set; } = true;

        /// <summary>
        /// Reads the first countries row for the culture from the data database. An empty culture,
        /// no matching row or any exception leaves DE, EN and SI. A DEF_UNIT of IP gives the IP
        /// system; any other value gives SI.
        /// </summary>
        public DefaultSettings GetDefaultSettings(string culture)
        {
            // for all combinations
            DefaultSettings ersdef = new DefaultSettings();
            try
            {
                if (!String.IsNullOrEmpty(culture))
                {

                    String qry = "" +
                        " SELECT *" +
                        " FROM   countries " +
                        " WHERE  culture = '" + culture.Replace("'", "''") + "' ";

                    SqlDataBase sdb = new SqlDataBase();
                    SqlDBResult rd = sdb.SqlQuery(enSqlDB.DbData, qry);

                    if (rd.Success)
                    {
                        foreach (Dictionary<string, SqlDBResult.value> rc in rd.Data)
                        {
                            String cc = rc["CCODE"].s;
                            String lg = rc["DEF_LANG"].s;
                            String uu = rc["DEF_UNIT"].s;
                            ersdef.ccode = cc;
                            ersdef.defaultlang = Converter.Lang(lg);
                            ersdef.defaultunit = uu == "IP" ? enUnitSystem.IP : enUnitSystem.SI;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // nothing found - ignore & default
            }
            return ersdef;
        }
    }
}

using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace WinSoftware
{
    #region Class RegistryData
    /// <summary>
    /// Class to get/store registry data.
    /// </summary>
    public class RegistryData
    {
        /// <summary>
        /// Path to storage location in registry.
        /// </summary>
        private const string CurrentUserPath = @"Software\TORDALIO\WindowsSoftware";

        // names of storage locations.
        private const string NameShowWelcomeDialog = "ShowWelcomeDlg";
        private const string NameUserGuid = "ApplicationTag";
        private const string NameLastUpdateCheck = "LastUpdateCheck";
        private const string NameIgnoreUpdateVersion = "IgnoreUpdateVersion";
        private const string NameCountryCode = "CountryCode";
        private const string NameLanguage = "Language";
        private const string NameUnitSystem = "UnitSystem";
        private const string NameOutputHeadline1 = "OutputHeadline1";
        private const string NameOutputHeadline2 = "OutputHeadline2";
        private const string NameOutputHeadline3 = "OutputHeadline3";
        private const string NameCalculateWithHeatLoss = "CalculateWithHeatLoss";
        private const string NameCalculateIncludeSubcooler = "CalculateIncludeSubcooler";
        private const string NameCSVSeparator = "CSVSeparator";
        private const string NameCheckForUpdates = "CheckForUpdates";
        private const string NameSendUsageInfo = "SendUsageInfo";
        private const string NameUserGroup = "UserGroup";
        private const string NameEnableTORNEVAN = "Testcode";
        private const string NamePdfFontFamily = "PdfFontFamily";


        #region Helper
        /// <summary>
        /// Opens/creates the user section in the registry.
        /// </summary>
        /// <param name="subdir">Subdirectory.</param>
        /// <param name="create">If <see langword="true"/> the key will be created otherwise the key will be opened.</param>
        /// <param name="writable">If <see langword="true"/> the key is writable.</param>
        /// <returns>Registry key or <see langword="null"/></returns>
        protected RegistryKey OpenCurrentUserKey(string subdir, bool create, bool writable)
        {
            RegistryKey current = null;
            try
            {
                string path = Path.Combine(CurrentUserPath, subdir);
                if (create || writable)
                {
                    current = Registry.CurrentUser.CreateSubKey(path);
                }
                else
                {
                    current = Registry.CurrentUser.OpenSubKey(path, writable);
                }
            }
            catch (Exception)
            {
                current = null;
            }
            return current;
        }
        /// <summary>
        /// Reads an int (DWORD) from a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to read.</param>
        /// <param name="def">Value to return if name is not found.</param>
        /// <returns>Value or <paramref name="def"/>.</returns>
        protected int ReadDWORD(RegistryKey rk, string name, int def = 0)
        {
            int ret = def;
            try
            {
                if (rk != null)
                {
                    var kind = rk.GetValueKind(name);
                    if (kind == RegistryValueKind.DWord)
                    {
                        ret = (int)rk.GetValue(name, def);
                    }
                }
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// Writes an int (DWORD) to a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to write.</param>
        /// <param name="value">Value to write.</param>
        protected void WriteDWORD(RegistryKey rk, string name, int value)
        {
            try
            {
                if (rk != null)
                {
                    rk.SetValue(name, value, RegistryValueKind.DWord);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads an long (QWORD) from a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to read.</param>
        /// <param name="def">Value to return if name is not found.</param>
        /// <returns>Value or <paramref name="def"/>.</returns>
        protected long ReadLong(RegistryKey rk, string name, long def = 0)
        {
            long ret = def;
            try
            {
                if (rk != null)
                {
                    var kind = rk.GetValueKind(name);
                    if (kind == RegistryValueKind.QWord)
                    {
                        ret = (long)rk.GetValue(name, def);
                    }
                }
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// Writes an long (QWORD) to a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to write.</param>
        /// <param name="value">Value to write.</param>
        protected void WriteLong(RegistryKey rk, string name, long value)
        {
            try
            {
                if (rk != null)
                {
                    rk.SetValue(name, value, RegistryValueKind.QWord);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads a string (REG_SZ) from a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to read.</param>
        /// <param name="def">Value to return if name is not found.</param>
        /// <returns>Value or <paramref name="def"/>.</returns>
        protected string ReadString(RegistryKey rk, string name, string def = "")
        {
            string ret = def;
            try
            {
                if (rk != null)
                {
                    var kind = rk.GetValueKind(name);
                    if (kind == RegistryValueKind.String)
                    {
                        ret = (string)rk.GetValue(name, def);
                    }
                }
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// Writes an string (REG_SZ) to a registry key.
        /// </summary>
        /// <param name="rk">Registry key.</param>
        /// <param name="name">Name of value to write.</param>
        /// <param name="value">Value to write.</param>
        protected void WriteString(RegistryKey rk, string name, string value)
        {
            try
            {
                if (rk != null)
                {
                    rk.SetValue(name, value, RegistryValueKind.String);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads a boolean value from the primary primary key.
        /// </summary>
        /// <param name="name">Name of value to read.</param>
        /// <param name="def">Default value if name is not found.</param>
        /// <returns><see langword="true"/> or <see langword="false"/></returns>
        protected bool ReadBool(string name, bool def = false)
        {
            bool res = def;
            try
            {
                using (RegistryKey rk = OpenCurrentUserKey("", false, false))
                {
                    res = ReadDWORD(rk, name, def != false ? 1 : 0) != 0;
                    if (rk != null) { rk.Close(); }
                }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Writes a boolean value from the primary primary key.
        /// </summary>
        /// <param name="name">Name of value to write.</param>
        /// <param name="value"><see langword="true"/> or <see langword="false"/></param>
        protected void WriteBool(string name, bool value)
        {
            try
            {
                using (RegistryKey rk = OpenCurrentUserKey("", false, true))
                {
                    WriteDWORD(rk, name, (value) ? 1 : 0);
                    if (rk != null) { rk.Close(); }
                }
            }
            catch { }
        }
        /// <summary>
        /// Reads a string from the primary primary key.
        /// </summary>
        /// <param name="name">Name of value to read.</param>
        /// <param name="def">Default value if name is not found.</param>
        /// <returns>value as string.</returns>
        protected string ReadString(string name, string def = "")
        {
            string res = def;
            try
            {
                using (RegistryKey rk = OpenCurrentUserKey("", false, false))
                {
                    res = ReadString(rk, name, def);
                    if (rk != null) { rk.Close(); }
                }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Writes a string to the primary primary key.
        /// </summary>
        /// <param name="name">Name of value to write.</param>
        /// <param name="value">Value to write.</param>
        protected void WriteString(string name, string value)
        {
            try
            {
                using (RegistryKey rk = OpenCurrentUserKey("", false, true))
                {
                    WriteString(rk, name, value);
                    if (rk != null) { rk.Close(); }
                }
            }
            catch { }
        }

        #endregion

        public bool ShowWelcomeDialog
        {
            get
            {
                bool ret = false;
                try
                {
                    using (RegistryKey rk = OpenCurrentUserKey("", true, true))
                    {
                        ret = ReadDWORD(rk, NameShowWelcomeDialog, 1) != 0;
                        if (ret)
                        {
                            WriteDWORD(rk, NameShowWelcomeDialog, 0);
                        }
                        if (rk != null) { rk.Close(); }
                    }
                }
                catch { }
                return ret;
            }
        }
        /// <summary>
        /// Gets a unique guid assigned to the user.
        /// </summary>
        public Guid UserGuid
        {
            get
            {
                Guid ret = Guid.Empty;
                try
                {
                    using (RegistryKey rk = OpenCurrentUserKey("", false, true))
                    {
                        if (!Guid.TryParse(ReadString(rk, NameUserGuid, ""), out ret))
                        {
                            ret = Guid.NewGuid();
                            WriteString(rk, NameUserGuid, ret.ToString());
                        }
                        if (rk != null) { rk.Close(); }
                    }
                }
                catch { }
                return ret;
            }
        }
        /// <summary>
        /// Gets or sets the timestamp of the last update check.
        /// </summary>
        public DateTime LastUpdateCheck
        {
            get
            {
                DateTime ret = DateTime.Now;
                try
                {
                    using (RegistryKey rk = OpenCurrentUserKey("", false, false))
                    {
                        long l = ReadLong(rk, NameLastUpdateCheck, 0);
                        if (l != 0)
                        {
                            ret = new DateTime(l);
                        }
                        else
                        {
                            ret = new DateTime(0);
                        }
                        if (rk != null) { rk.Close(); }
                    }
                }
                catch { }
                return ret;
            }
            set
            {
                try
                {
                    using (RegistryKey rk = OpenCurrentUserKey("", false, true))
                    {
                        long l = value.Ticks;
                        WriteLong(rk, NameLastUpdateCheck, l);
                        if (rk != null) { rk.Close(); }
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Gets or sets the last checked update version which was selected to be ignored.
        /// </summary>
        public string IgnoreUpdateVersion
        {
            get
            {
                return ReadString(NameIgnoreUpdateVersion);
            }
            set
            {
                WriteString(NameIgnoreUpdateVersion, value);
            }
        }
        public string CountryCode
        {
            get
            {
                return ReadString(NameCountryCode, "DE");
            }
            set
            {
                WriteString(NameCountryCode, value);
            }
        }
        public Tordalio.enLanguage Language
        {
            get
            {
                Tordalio.enLanguage ret;
                if (!Enum.TryParse<Tordalio.enLanguage>(ReadString(NameLanguage), out ret))
                {
                    ret = Tordalio.enLanguage.EN;
                }
                return ret;
            }
            set
            {
                WriteString(NameLanguage, value.ToString());
            }
        }
        public Tordalio.enUnitSystem UnitSystem
        {
            get
            {
                Tordalio.enUnitSystem ret;
                if (!Enum.TryParse<Tordalio.enUnitSystem>(ReadString(NameUnitSystem), out ret))
                {
                    ret = Tordalio.enUnitSystem.SI;
                }
                return ret;
            }
            set
            {
                WriteString(NameUnitSystem, value.ToString());
            }
        }
        /// <summary>
        /// 1st PDF output headline.
        /// </summary>
        public string OutputHeadline1
        {
            get
            {
                return ReadString(NameOutputHeadline1);
            }
            set
            {
                WriteString(NameOutputHeadline1, value);
            }
        }
        /// <summary>
        /// 2nd PDF output headline.
        /// </summary>
        public string OutputHeadline2
        {
            get
            {
                return ReadString(NameOutputHeadline2);
            }
            set
            {
                WriteString(NameOutputHeadline2, value);
            }
        }
        /// <summary>
        /// 3rd PDF output headline.
        /// </summary>
        public string OutputHeadline3
        {
            get
            {
                return ReadString(NameOutputHeadline3);
            }
            set
            {
                WriteString(NameOutputHeadline3, value);
            }
        }
        /// <summary>
        /// Determines if heat loss in suction line should be calculated.
        /// </summary>
        public bool CalculateWithHeatLoss
        {
            get
            {
                return ReadBool(NameCalculateWithHeatLoss, false);
            }
            set
            {
                WriteBool(NameCalculateWithHeatLoss, value);
            }
        }
        /// <summary>
        /// Determines wether a subcooler should be included in all compressor calculations of a water cooled condenser.
        /// </summary>
        public bool CalculateIncludeSubcooler
        {
            get
            {
                return ReadBool(NameCalculateIncludeSubcooler, false);
            }
            set
            {
                WriteBool(NameCalculateIncludeSubcooler, value);
            }
        }
        public string CSVSeparator
        {
            get
            {
                string r = ReadString(NameCSVSeparator, ";");
                if (r.Length > 1)
                {
                    r = r.Substring(0, 1);
                }
                else if (r.Length == 0)
                {
                    r = ";";
                }
                return r;
            }
            set
            {
                WriteString(NameCSVSeparator, value);
            }
        }
        /// <summary>
        /// Determine if there will be searched for updates.
        /// </summary>
        public bool CheckForUpdates
        {
            get
            {
                return ReadBool(NameCheckForUpdates, true);
            }
            set
            {
                WriteBool(NameCheckForUpdates, value);
            }
        }
        /// <summary>
        /// Determine if the user allows sending usage information
        /// </summary>
        public bool SendUsageInfo
        {
            get
            {
                return ReadBool(NameSendUsageInfo, true);
            }
            set
            {
                WriteBool(NameSendUsageInfo, value);
            }
        }
        /// <summary>
        /// Writes user group data to the registry.
        /// </summary>
        /// <param name="data"><see cref="UserGroupData"/> to write to the registry.</param>
        /// <param name="version">The application version to assign to the current instance of <paramref name="data"/>.</param>
        public void WriteUserGroupData(UserGroupData data, string version)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                data.ApplicationVersion = new Version(version);
                bf.Serialize(ms, data);
                string data64 = Convert.ToBase64String(ms.ToArray());
                WriteString(NameUserGroup, data64);
            }
            catch { }
        }
        /// <summary>
        /// Reads the user group data from the registry.
        /// </summary>
        /// <param name="version">The current application version.</param>
        /// <returns>User group data read from the registry or <see langword="new"/> <see cref="UserGroupData"/> if no data exist.</returns>
        /// <remarks>If last read <see cref="UserGroupData"/> instance is older than <paramref name="version"/> a new instance of <see cref="UserGroupData"/> is returned.</remarks>
        public UserGroupData ReadUserGroupData(string version)
        {
            UserGroupData ret = new UserGroupData();
            try
            {
                string data64 = ReadString(NameUserGroup);
                if (!string.IsNullOrEmpty(data64))
                {
                    MemoryStream ms = new MemoryStream(Convert.FromBase64String(data64));
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new UserGroupDataBinder();
                    object data = bf.Deserialize(ms);
                    if (data is UserGroupData)
                    {
                        UserGroupData d = (UserGroupData)data;
                        if (d.ApplicationVersion.CompareTo(new Version(version)) >= 0)
                        {
                            ret = d;
                        }
                    }
                }
            }
            catch { }
            return ret;
        }
        public bool EnableTORNEVAN
        {
            get
            {
                return ReadBool(NameEnableTORNEVAN);
            }
            set
            {
                WriteBool(NameEnableTORNEVAN, value);
            }
        }
        /// <summary>
        /// Gets or sets the font name to use for pdf output.
        /// </summary>
        public string PdfFontFamily
        {
            get
            {
                return ReadString(NamePdfFontFamily, "");
            }
            set
            {
                WriteString(NamePdfFontFamily, value);
            }
        }
    }
    #endregion

    #region Class UserGroupDataBinder
    /// <summary>
    /// Restricts deserialization to the types of <see cref="UserGroupData"/>.
    /// </summary>
    internal sealed class UserGroupDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(UserGroupData).FullName) { return typeof(UserGroupData); }
            if (typeName == typeof(Tordalio.enUserGroup).FullName) { return typeof(Tordalio.enUserGroup); }
            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
    #endregion

    #region Class UserGroupData
    /// <summary>
    /// Class to hold user group specific information
    /// </summary>
    [Serializable]
    public class UserGroupData
    {
        /// <summary>
        /// Internal field for the <see cref="UserGroup"/> property.
        /// </summary>
        private Tordalio.enUserGroup userGroup;
        /// <summary>
        /// Internal field for the <see cref="OEM"/> and <see cref="BIM"/> properties.
        /// </summary>
        internal int flags;
        /// <summary>
        /// Internal field for major version.
        /// </summary>
        protected int versionMajor;
        /// <summary>
        /// Internal field for minor version.
        /// </summary>
        protected int versionMinor;
        /// <summary>
        /// Internal field for build version.
        /// </summary>
        protected int versionBuild;
        /// <summary>
        /// Gets or sets the user group associated with this instance of <see cref="UserGroupData"/>.
        /// </summary>
        public Tordalio.enUserGroup UserGroup
        {
            get { return userGroup; }
            set { userGroup = value; }
        }
        /// <summary>
        /// Gets or sets the application build version associated with this instance of <see cref="UserGroupData"/>.
        /// </summary>
        public Version ApplicationVersion
        {
            get
            {
                return new Version(versionMajor, versionMinor, versionBuild);
            }
            set
            {
                versionMajor = value.Major;
                versionMinor = value.Minor;
                versionBuild = value.Build;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether data was written for OEM.
        /// </summary>
        public bool OEM
        {
            get { return (flags & (1 << 0)) != 0; }
            set
            {
                if (value)
                {
                    flags |= (1 << 0);
                }
                else
                {
                    flags &= ~(1 << 0);
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether data was written for BIM.
        /// </summary>
        public bool BIM
        {
            get { return (flags & (1 << 1)) != 0; }
            set
            {
                if (value)
                {
                    flags |= (1 << 1);
                }
                else
                {
                    flags &= ~(1 << 1);
                }
            }
        }
    }

    #endregion
}

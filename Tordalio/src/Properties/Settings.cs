/*
 * Strongly typed settings read through ApplicationSettingsBase. Seven read-only application-scoped
 * values give the database names and the data, image, refrigerant, name-plate and default-data
 * folders. Six user-scoped trace levels can be changed at run time. Each property reads the base
 * indexer with its own name as key, so a property name and its string key must stay equal.
 */
using System.Configuration;

namespace Tordalio.Properties
{
    /// <summary>
    /// Application settings of the Tordalio core (data paths and trace levels); %BITZERDEV% is expanded by GlobalOptions.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that Default can be shared across threads; it
        /// is created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Application-scoped settings have only getters; their values come from the configuration
        /// file or else the default in the attribute.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("%BITZERDEV%/")]
        public string DBPath
        {
            get { return (string)this["DBPath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("tordalio.db")]
        public string DBName
        {
            get { return (string)this["DBName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("tornevan.db")]
        public string TechDataDbName
        {
            get { return (string)this["TechDataDbName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("%BITZERDEV%/images/")]
        public string ImagesPath
        {
            get { return (string)this["ImagesPath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("%BITZERDEV%/refrigerants/")]
        public string RefrigerantPath
        {
            get { return (string)this["RefrigerantPath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("%BITZERDEV%/nameplate/")]
        public string NameplatePath
        {
            get { return (string)this["NameplatePath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("%BITZERDEV%/defdata/")]
        public string DefDataPath
        {
            get { return (string)this["DefDataPath"]; }
        }

        /// <summary>
        /// User-scoped trace levels each default to Error; setting one changes the value in memory,
        /// and it is kept only if Save is called.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceUI
        {
            get { return (string)this["TraceUI"]; }
            // The string key must match the property name, or the indexer throws at run time.
            set { this["TraceUI"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceWeb
        {
            get { return (string)this["TraceWeb"]; }
            set { this["TraceWeb"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceCalc
        {
            get { return (string)this["TraceCalc"]; }
            set { this["TraceCalc"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceSQL
        {
            get { return (string)this["TraceSQL"]; }
            set { this["TraceSQL"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceTordalio
        {
            get { return (string)this["TraceTordalio"]; }
            set { this["TraceTordalio"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Error")]
        public string TraceOther
        {
            get { return (string)this["TraceOther"]; }
            set { this["TraceOther"] = value; }
        }
    }
}

using System.Configuration;
using System.Drawing;

namespace WinSoftware.Properties
{
    /// <summary>
    /// User settings of the window (last LOT folder, last project window size), kept in the user's config file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastLotDir
        {
            get { return (string)this["LastLotDir"]; }
            set { this["LastLotDir"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1200, 800")]
        public Size LastPrjWndSize
        {
            get { return (Size)this["LastPrjWndSize"]; }
            set { this["LastPrjWndSize"] = value; }
        }
    }
}

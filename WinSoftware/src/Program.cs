using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    static class Program
    {
        /// <summary>
        /// The user's data and options, read at the start from the registry (and user.options).
        /// </summary>
        public static UserData MyUser { get; private set; }

        /// <summary>
        /// WinForms needs a single-threaded apartment for dialogs, the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // This must be set before LoadUser, because ReadUserGroupData below uses the version
            // string.
            GlobalOptions.ProjectVersion = Assembly.GetExecutingAssembly().GetName().Version;
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
            MyUser = LoadUser(new RegistryData());

            Application.Run(new MainForm());
        }

        /// <summary>
        /// Creates the user's data with the options that user.options and the registry hold (the registry wins).
        /// </summary>
        internal static UserData LoadUser(RegistryData registry)
        {
            // the UserData constructor rewrites user.options with defaults: read what it held before
            string optionsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Tordalio", "user.options");
            // The whole file is read into memory before the constructor runs. If the file is
            // missing, stored stays null and only defaults and registry values apply.
            byte[] stored = File.Exists(optionsFile) ? File.ReadAllBytes(optionsFile) : null;

            UserData user = new UserData(registry.UserGuid);
            if (stored != null)
            {
                // If user.options cannot be read, it is ignored. The user keeps the constructor's
                // defaults, and the registry values below overwrite most of them anyway.
                try
                {
                    user.LoadOptions(new MemoryStream(stored));
                }
                catch (Exception)
                {
                }
            }

            // This has to come before the registry values are copied into the options, so a first
            // start uses the culture-derived values.
            if (registry.ShowWelcomeDialog)   // first start: country, language and units after the system's culture
            {
                UserData.DefaultSettings def = user.GetDefaultSettings(CultureInfo.CurrentCulture.Name);
                registry.CountryCode = def.ccode;
                registry.Language = def.defaultlang;
                registry.UnitSystem = def.defaultunit;
            }

            // These assignments come after LoadOptions, which is what gives the registry
            // precedence over user.options.
            GlobalOptions o = user.Options;
            o.Lang = registry.Language;
            o.UnitSystem = registry.UnitSystem;
            o.CountryCode = registry.CountryCode;
            o.OutputHeadLine1 = registry.OutputHeadline1;
            o.OutputHeadLine2 = registry.OutputHeadline2;
            o.OutputHeadLine3 = registry.OutputHeadline3;
            o.CalcWithHeatLoss = registry.CalculateWithHeatLoss;
            o.IncludeSubcooler = registry.CalculateIncludeSubcooler;
            o.CSVSeparator = registry.CSVSeparator;
            o.CheckForUpdates = registry.CheckForUpdates;
            o.SendUsageInfo = registry.SendUsageInfo;
            o.PdfFontFamily = registry.PdfFontFamily;

            UserGroupData group = registry.ReadUserGroupData(GlobalOptions.ProjectVersion.ToString());
            o.UserGroup = group.UserGroup;
            user.Usergroup_OEM = group.OEM;
            user.Usergroup_BIM = group.BIM;
            user.Usergroup_TORNEVAN = registry.EnableTORNEVAN;

            // The merged result is written back, so user.options matches the registry on the next
            // start.
            user.SaveUserSettings();
            return user;
        }
    }
}

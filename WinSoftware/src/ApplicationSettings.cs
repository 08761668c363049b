namespace WinSoftware
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Einstellungen der Anwendung
    /// </summary>
    [Serializable]
    public class ApplicationSettings
    {
        /// <summary>
        /// aktuelle Version der serialisierten Einstellungen
        /// </summary>
        private const int CURRENT_SERIALIZE_VERSION = 1;

        /// <summary>
        /// GUI um Benutzer zu idendifizieren
        /// </summary>
        private Guid userGuid;

        /// <summary>
        /// liste mit letzten verwendeten Dateien
        /// </summary>
        private List<string> lastUsedProjectFiles;

        /// <summary>
        /// zeitpunkt der letzten Update Prüfung
        /// </summary>
        private DateTime lastUpdateCheck;

        /// <summary>
        /// ignorierte Setupversion
        /// </summary>
        private string ignoreVersion;

        /// <summary>
        /// settings serialize version
        /// </summary>
        private int serializedVersion = CURRENT_SERIALIZE_VERSION;

        /// <summary>
        /// Gets or sets UserGuid
        /// GUID um Benutzer zu identifizieren
        /// </summary>
        public Guid UserGuid
        {
            get
            {
                return this.userGuid;
            }

            set
            {
                this.userGuid = value;
            }
        }

        /// <summary>
        /// Gets LastUsedProjectFiles
        /// fertige Projektliste mit letzten Projektdateien
        /// </summary>
        public List<string> LastUsedProjectFiles
        {
            get
            {
                // The field can be null after construction or deserialization. It is created on
                // first access, so the getter never returns null.
                if (this.lastUsedProjectFiles == null)
                {
                    this.lastUsedProjectFiles = new List<string>();
                }

                // The live list is returned, so callers' changes are written by the next Save.
                return this.lastUsedProjectFiles;
            }
        }

        /// <summary>
        /// Gets or sets LastUpdateCheck
        /// zeitpunkt der letzten Update Prüfung
        /// </summary>
        public DateTime LastUpdateCheck
        {
            get
            {
                return this.lastUpdateCheck;
            }

            set
            {
                this.lastUpdateCheck = value;
            }
        }

        /// <summary>
        /// Gets or sets IgnoreVersion
        /// Setupversion so in dieser Version ist ist wurde der update Dialog von 
        /// setup abgebrochen
        /// </summary>
        public string IgnoreVersion
        {
            get
            {
                return this.ignoreVersion;
            }

            set
            {
                this.ignoreVersion = value;
            }
        }

        /// <summary>
        /// legt Alte settings ungültig
        /// </summary>
        /// <param name="context">StreamingContext</param>
        [OnDeserialized]
        private void SetValuesOnDeserialized(StreamingContext context)
        {
            // Files written under a different version lose their last update check time. The
            // version is then reset, so the next Save writes the current version.
            if (this.serializedVersion != CURRENT_SERIALIZE_VERSION)
            {
                // The default DateTime equals DateTime.MinValue.
                this.LastUpdateCheck = new DateTime();
                this.serializedVersion = CURRENT_SERIALIZE_VERSION;
            }
        }

        /// <summary>
        /// Speichert einstellungen unter dem angegebenen Namen
        /// </summary>
        /// <param name="name">Name  der Einstellungsdatei</param>
        public void Save(string name)
        {
            try
            {
                // FileMode.Create truncates an existing file. Every exception is swallowed, so
                // Save never reports a failure.
                using (FileStream f = new FileStream(name, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(f, this);
                    f.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lädt ApplicationSettings
        /// </summary>
        /// <param name="name">dateiname</param>
        /// <returns>initialisiertes ApplicationSettings Objekt</returns>
        public static ApplicationSettings Load(string name)
        {
            ApplicationSettings a = null;
            try
            {
                using (FileStream f = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Only these four type names are accepted, and the assembly name is ignored.
                    // Any other type throws, so Load falls back to defaults. A new field of
                    // another type must be added in BindToType.
                    bf.Binder = new SettingsBinder();
                    // The cast yields null if the root object is of another type. That case is
                    // handled below like a failed read.
                    a = bf.Deserialize(f) as ApplicationSettings;
                    f.Close();
                }
            }
            catch (Exception)
            {
            }

            // Load never returns null. A missing, unreadable or rejected file yields fresh default
            // settings.
            if (a == null)
            {
                a = new ApplicationSettings();
            }

            return a;
        }

        /// <summary>
        /// lässt beim Laden nur die Typen der Einstellungen zu
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// liefert den zulässigen Typ oder verweigert das Laden
            /// </summary>
            /// <param name="assemblyName">Name der Assembly</param>
            /// <param name="typeName">Name des Typs</param>
            /// <returns>zulässiger Typ</returns>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ApplicationSettings).FullName)
                {
                    return typeof(ApplicationSettings);
                }

                if (typeName == typeof(List<string>).FullName)
                {
                    return typeof(List<string>);
                }

                if (typeName == typeof(Guid).FullName)
                {
                    return typeof(Guid);
                }

                if (typeName == typeof(DateTime).FullName)
                {
                    return typeof(DateTime);
                }

                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }
    }
}

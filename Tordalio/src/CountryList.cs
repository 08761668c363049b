/*
 * Holds a list of CountryData records and a language setting; both are plain get/set properties
 * with no logic, and the list starts empty but can be replaced as a whole.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Tordalio
{
    public class CountryList
    {
        /// <summary>
        /// One country record: code, name, group, culture, and the default language, unit system,
        /// integer Hz value and Default_IP flag.
        /// </summary>
        public struct CountryData
        {
            public String Code;
            public String Name;

            public enCountryGroup Group;
            public String Culture;
            public enLanguage Default_Lang;
            public enUnitSystem Default_Units;
            public int Default_Hz;
            public bool Default_IP;
        }

        private enLanguage isLang;

        public enLanguage IsLang
        {
            get { return isLang; }
            set { isLang = value; }
        }

        private List<CountryData> data = new List<CountryData>();

        public List<CountryData> Data
        {
            get { return data; }
            set { data = value; }
        }

    }
}

/*
 * Turns one database or web-service result row into a document description, then answers questions
 * about it such as its viewer URL and which title or language to show for a requested language.
 * The row arrives as column names mapped to typed values. The constructor walks every column and
 * fills the matching property, ignoring unknown columns. The private As* helpers convert a typed
 * value to bool, string or int by its type tag, falling back to false, empty text or zero. Titles
 * are kept per language in Languages, filled through SetLanguage.
 */
using BelraNex;
using static Tordalio.SqlDBResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tordalio
{
    public class DocumentInfo
    {
        public string VersionDocument {get;set;}
        public int VersionNo { get; set; }
        public string VersionLanguage { get; set; }
        // Main Infos
        public string FileFormat { get; set; }
        public string MajorGroup { get; set; }
        public string MinorGroup { get; set; }
        public int SAP_OrderNumber { get; set; }
        public string Date { get; set; }
        public string DateTs { get; set; }
        public int Timestamp { get; set; }
        public bool Deleted { get; set; }

        // Specific E-Box Informationen (1=Ja; 0=Nein)
        public bool Online { get; set; }
        public bool HasVideo { get; set; }
        public string WsBlackList { get; set; }
        public string WsWhiteList { get; set; }
        public string NotFor { get; set; }
        public string OnlyFor { get; set; }
        public bool Print { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// FileFormat is upper-cased when read from the row, so a stored "pdf" still makes this
        /// true.
        /// </summary>
        public bool IsPDF { get { return FileFormat == "PDF"; } }
        // Sprachen
        public readonly Dictionary<string, string> Languages = new Dictionary<string, string>();

        /// <summary>
        /// Properties not named by any column keep their defaults. When two columns set the same
        /// property, such as vers_no and version for VersionNo, the one enumerated later wins.
        /// </summary>
        public DocumentInfo(Dictionary<string, SqlDBResult.value> dbrow)
        {
            foreach (KeyValuePair<string, SqlDBResult.value> kvp in dbrow)
            {
                switch (kvp.Key)
                {
                    case "vers_doc":
                    case "dcode":
                        VersionDocument = kvp.Value.s;
                        break;
                    case "fullcode":
                        DocumentCode = kvp.Value.s;
                        break;
                    case "vers_no":
                        int n;
                        // A non-numeric number gives -1 rather than 0.
                        VersionNo = (int.TryParse(kvp.Value.s, out n)) ? n : -1;
                        break;
                    case "vers_lng":
                        VersionLanguage = kvp.Value.s;
                        break;
                    case "fileformat":
                        // Upper-cased so IsPDF can compare against "PDF" exactly.
                        FileFormat = kvp.Value.s.ToUpper();
                        break;
                    case "majorgrp":
                        MajorGroup = kvp.Value.s;
                        break;
                    case "minorgrp":
                        MinorGroup = kvp.Value.s;
                        break;
                    case "sapnr":
                        SAP_OrderNumber = AsInteger(kvp.Value);
                        break;
                    case "date":
                        // AsString renders a DateTime column with ToShortDateString, so the
                        // TryParse below reads it back in the same current culture.
                        Date = AsString(kvp.Value);
                        DateTime dt;
                        // On success DateTs holds whole seconds since 1970-01-01 as text. File
                        // times count 100 ns ticks, so dividing by TicksPerSecond gives seconds;
                        // for example, "1970-01-02" (unspecified kind, taken as UTC) gives
                        // "86400". Unparseable text is copied to DateTs unchanged.
                        if (DateTime.TryParse(Date, out dt))
                        {
                            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            DateTs = (dt.ToFileTimeUtc() - start.ToFileTimeUtc()) / TimeSpan.TicksPerSecond + "";
                        }
                        else
                            DateTs = Date;
                        break;
                    case "timestamp":
                        Timestamp = AsInteger(kvp.Value);
                        break;
                    case "deleted":
                        // Only the presence of non-blank text counts, so any value, even "0", sets
                        // Deleted to true.
                        Deleted = !String.IsNullOrWhiteSpace(kvp.Value.s);
                        break;
                    case "online":
                        Online = AsBool(kvp.Value);
                        break;
                    case "hasvideo":
                        HasVideo = AsBool(kvp.Value);
                        break;
                    case "wsblacklist":
                        WsBlackList = kvp.Value.s;
                        break;
                    case "wswhitelist":
                        WsWhiteList = kvp.Value.s;
                        break;
                    case "notfor":
                        NotFor = kvp.Value.s;
                        break;
                    case "onlyfor":
                        OnlyFor = kvp.Value.s;
                        break;
                    case "print":
                        Print = AsBool(kvp.Value);
                        break;
                    case "note":
                        Note = kvp.Value.s;
                        break;
                    // Sprachen
                    case "version":
                        // Sprache und Versionsnummer. Findet sich in der result-Tabelle von WebServices für die Zeitstempelabfrage
                        string[] vs = dbrow["version"].s.Split("-".ToCharArray());
                        int m;
                        VersionNo = (int.TryParse(vs[0], out m)) ? m : -1;
                        VersionLanguage = (vs.Length > 1) ? vs[1] : "";
                        break;
                    // Sprache1
                    case "l1":
                    // Sprache2
                    case "l2":
                    // Sprache3
                    case "l3":
                        // The title comes from the partner column with the same digit, so l2 pairs
                        // with t2. The row must contain that t column, or the dictionary indexer
                        // throws KeyNotFoundException.
                        string lkey = "t" + kvp.Key[1];
                        SetLanguage(kvp.Value.s, dbrow[lkey].s);
                        break;
                }
            }
        }

        /// <summary>
        /// A Bool-typed value is used as stored, Dbl counts as true from 0.5 up, and Int only above
        /// zero; strings and any other type give false.
        /// </summary>
        bool AsBool(value v)
        {
            bool ret = false;
            switch (v.type)
            {
                case enSqlResType.Bool:
                    ret = v.b;
                    break;
                case enSqlResType.Dbl:
                    ret = v.d >= 0.5;
                    break;
                case enSqlResType.Int:
                    ret = v.i > 0;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Renders a value as text by its type tag: numbers use ToString in the current culture and
        /// dates their short date form; any other type gives an empty string.
        /// </summary>
        string AsString(value v)
        {
            switch (v.type)
            {
                case enSqlResType.Str: return v.s;
                case enSqlResType.Int: return v.i.ToString();
                case enSqlResType.Dbl: return v.d.ToString();
                case enSqlResType.DateTime: return v.dt.ToShortDateString();
            }
            return "";
        }
        /// <summary>
        /// Reads a value as int by its type tag. Unparseable strings and unknown types give 0,
        /// doubles are truncated toward zero (2.9 gives 2), and dates become whole seconds since
        /// 1970-01-01.
        /// </summary>
        int AsInteger(value v)
        {
            int ret = 0;
            switch (v.type)
            {
                case enSqlResType.Str:
                    int.TryParse(v.s, out ret);
                    break;
                case enSqlResType.Int:
                    ret = v.i;
                    break;
                case enSqlResType.Dbl:
                    ret = (int)v.d;
                    break;
                case enSqlResType.DateTime:
                    ret = (int)((v.dt - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerSecond);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Viewer path built from DocumentCode; for example, code "X1" gives
        /// "img/info/X1/index.html", and a null code leaves that segment empty.
        /// </summary>
        public string URL
        {
            get { return "img/info/" + DocumentCode + "/index.html"; }
        }

        public bool SupportsLanguage(string lang)
        {
            return Languages.ContainsKey(lang);
        }
        /// <summary>
        /// Falls back in order: the requested language, then "EN", then the first entry in
        /// enumeration order, and finally DocumentCode when no titles are known.
        /// </summary>
        public string DocumentTitle(string lang)
        {
            if (Languages.ContainsKey(lang))
                return Languages[lang];
            if (Languages.ContainsKey("EN"))
                return Languages["EN"];
            if (Languages.Count > 0)
                return Languages.First().Value;
            return DocumentCode;
        }
        /// <summary>
        /// Uses the same fallback order as DocumentTitle but returns the language key, ending with
        /// an empty string when Languages is empty, so both methods agree on which entry is shown.
        /// </summary>
        public string DocumentLanguage(string lang)
        {
            // prefer the requested language
            if (!SupportsLanguage(lang))
            {
                // prefer EN [english], use first language we know otherwise
                if (Languages.ContainsKey("EN"))
                    lang = "EN";
                else if (Languages.Count > 0)
                    lang = Languages.First().Key;
                else
                    lang = "";
            }
            return lang;
        }

        public string DocumentCode { get; set; }
        /// <summary>
        /// Update language and title
        /// </summary>
        /// <param name="language"></param>
        /// <param name="title"></param>
        public void SetLanguage(string language, string title)
        {
            // Blank language keys are dropped, and a repeated key replaces the earlier title.
            if (!String.IsNullOrWhiteSpace(language))
                Languages[language] = title;
        }
    }
}

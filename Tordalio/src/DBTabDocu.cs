/*
 * Holds one document record in the shape of the docu table described below, built either from a
 * DocumentInfo or from a database row in one of two column layouts. Up to three language codes and
 * titles sit in numbered slots that SupportsLanguage checks. DocumentCode and URL derive an
 * identifier and a relative page path from DocCode and VersNo.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
  public class DBTabDocu
  { //    CREATE TABLE [docu](
    //    [dcode] [varchar] (7)   NULL,
    //    [version] [varchar] (10)   NULL,
    //    [fileformat] [varchar] (10)   NULL,
    //    [majorgrp] [varchar] (10)   NULL,
    //    [minorgrp] [varchar] (10)   NULL,
    //    [sapnr] [int] NULL,
    //    [date] [char] (8)   NULL,
    //    [timestamp] [int] NULL,
    //    [deleted] [char] (1)   NULL,
    //    [l1] [char] (2)   NULL,
    //    [l2] [char] (2)   NULL,
    //    [l3] [char] (2)   NULL,
    //    [t1] [varchar] (100)   NULL,
    //    [t2] [varchar] (100)   NULL,
    //    [t3] [varchar] (100)   NULL,
    //    [online] [tinyint] NULL,
    //    [wsblacklist] [varchar] (255)   NULL,
    //    [wswhitelist] [varchar] (255)   NULL,
    //    [notfor] [varchar] (50)   NULL,
    //    [onlyfor] [varchar] (50)   NULL)

    #region properties

    public string DocCode { get; set; }

    public string Format { get; set; }

    public int VersNo { get; set; }

    public string VersLang { get; set; }

    public string MajorGroup { get; set; }

    public string MinorGroup { get; set; }

    public int SAP_OrderNumber { get; set; }

    public string Date { get; set; }

    public int Timestamp { get; set; }

    public bool Deleted { get; set; }

    public string Language_1 { get; set; }

    public string Language_2 { get; set; }

    public string Language_3 { get; set; }

    public string Title_1 { get; set; }

    public string Title_2 { get; set; }

    public string Title_3 { get; set; }

    public bool Online { get; set; }

    public string WsBlackList { get; set; }

    public string WsWhiteList { get; set; }

    public string NotFor { get; set; }

    public string OnlyFor { get; set; }

    /// <summary>
    /// Lower-cases before comparing with "pdf", so it matches the upper-cased Format that both row
    /// layouts store.
    /// </summary>
    public bool IsPDF {  get {  return (this.Format.ToLower() == "pdf"); } }

    /// <summary>
    /// Joins code and version number with a dash: DocCode "FA-120A" with VersNo 3 gives
    /// "FA-120A-3", and with VersNo -1 from a failed parse gives "FA-120A--1".
    /// </summary>
    public string DocumentCode { get { return string.Format("{0}-{1}", this.DocCode, this.VersNo); } }

    /// <summary>
    /// Relative path built from DocumentCode, e.g. "img/info/FA-120A-3/index.html".
    /// </summary>
    public string URL { get { return string.Format("img/info/{0}/index.html", this.DocumentCode); } }

    #endregion properties
    #region methods

    /// <summary>
    /// Exact, case-sensitive match against the three language slots; an empty lang also matches any
    /// slot holding the empty string.
    /// </summary>
    public bool SupportsLanguage(string lang)
    {
      return (Language_1 == lang || Language_2 == lang || Language_3 == lang);
    }
    #endregion methods

    #region constructors

    public DBTabDocu()
    {
    }
    /// <summary>
    /// Copies the scalar fields and starts all language and title slots as empty strings. It then
    /// fills the slots in the order doc.Languages enumerates its pairs; only the first three pairs
    /// are kept, and later ones fall through the switch without effect.
    /// </summary>
    public DBTabDocu (DocumentInfo doc)
    {
      this.DocCode = doc.VersionDocument;
      this.VersNo = doc.VersionNo;
      this.VersLang = doc.VersionLanguage;

      this.Format = doc.FileFormat;
      this.MajorGroup = doc.MajorGroup;
      this.MinorGroup = doc.MinorGroup;
      this.SAP_OrderNumber = doc.SAP_OrderNumber;
      this.Date = doc.Date;
      this.Timestamp = doc.Timestamp;
      this.Deleted = doc.Deleted;

      this.Online = doc.Online;
      this.WsBlackList = doc.WsBlackList;
      this.WsWhiteList = doc.WsWhiteList;
      this.NotFor = doc.NotFor;
      this.OnlyFor = doc.OnlyFor;

      this.Language_1 = "";
      this.Language_2 = "";
      this.Language_3 = "";

      this.Title_1 = "";
      this.Title_2 = "";
      this.Title_3 = "";
      int i = 0;
      foreach (KeyValuePair<string, string> kv in doc.Languages)
      {
        switch (i++)
        {
          case 0:
            this.Language_1 = kv.Key;
            this.Title_1 = kv.Value;
            break;
          case 1:
            this.Language_2 = kv.Key;
            this.Title_2 = kv.Value;
            break;
          case 2:
            this.Language_3 = kv.Key;
            this.Title_3 = kv.Value;
            break;
        }
      }
    }
    /// <summary>
    /// The two row layouts are told apart by the presence of a vers_doc column. Every other column
    /// read in the chosen branch must exist, because the dictionary indexer throws on a missing
    /// key.
    /// </summary>
    public DBTabDocu(Dictionary<string, SqlDBResult.value> dbrow)
    {
      if (dbrow.ContainsKey("vers_doc"))
      {
        // This layout fills no language or title slots, so they stay null and SupportsLanguage
        // finds no non-null code in them.
        this.DocCode = dbrow["vers_doc"].s;
        int i=0;
        // A non-numeric vers_no yields -1 instead of an exception.
        this.VersNo = int.TryParse(dbrow["vers_no"].s, out i) ? i : -1;
        this.VersLang = dbrow["vers_lng"].s;

        // Stored upper-case; IsPDF lower-cases again before comparing.
        this.Format = dbrow["fileformat"].s.ToUpper();
        this.MajorGroup = dbrow["majorgrp"].s;
        this.MinorGroup = dbrow["minorgrp"].s;
        this.SAP_OrderNumber = dbrow["sapnr"].i;
        this.Date = dbrow["date"].s;
        this.Timestamp = dbrow["timestamp"].i;
        // Any non-empty deleted marker counts as deleted; only null or empty means live.
        this.Deleted = !string.IsNullOrEmpty(dbrow["deleted"].s);

        // Only exactly 1 means online; 0 or any other value is offline.
        this.Online = dbrow["online"].i == 1;
        this.WsBlackList = dbrow["wsblacklist"].s;
        this.WsWhiteList = dbrow["wswhitelist"].s;
        this.NotFor = dbrow["notfor"].s;
        this.OnlyFor = dbrow["onlyfor"].s;
      }
      else
      {
        this.DocCode = dbrow["dcode"].s;
        this.Format = dbrow["fileformat"].s.ToUpper();
        // The version string carries number and language joined by a dash. "3-EN" gives VersNo 3
        // and VersLang "EN", "3" alone gives VersLang "", and a non-numeric first part gives
        // VersNo -1.
        string[] vrs = dbrow["version"].s.Split("-".ToCharArray());
        int i = 0;
        this.VersNo = int.TryParse(vrs[0], out i) ? i : -1;
        this.VersLang = (vrs.Length > 1 ? vrs[1] : "");
        this.MajorGroup = dbrow["majorgrp"].s;
        this.MinorGroup = dbrow["minorgrp"].s;
        this.SAP_OrderNumber = dbrow["sapnr"].i;
        this.Date = dbrow["date"].s;
        this.Timestamp = dbrow["timestamp"].i;
        this.Deleted = !string.IsNullOrEmpty(dbrow["deleted"].s);

        this.Language_1 = dbrow["l1"].s;
        this.Language_2 = dbrow["l2"].s;
        this.Language_3 = dbrow["l3"].s;
        this.Title_1 = dbrow["t1"].s;
        this.Title_2 = dbrow["t2"].s;
        this.Title_3 = dbrow["t3"].s;

        this.Online = dbrow["online"].i == 1;
        this.WsBlackList = dbrow["wsblacklist"].s;
        this.WsWhiteList = dbrow["wswhitelist"].s;
        this.NotFor = dbrow["notfor"].s;
        this.OnlyFor = dbrow["onlyfor"].s;
      }
    }
    #endregion constructors
  }
}

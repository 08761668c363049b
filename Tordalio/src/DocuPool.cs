/*
 * Keeps an in-memory pool of document versions read from docu_vers, grouped by document code, with
 * language titles attached from docu_lang. It answers two queries: all current online documents
 * per code filtered by country, and the best PDF and non-PDF version of one code for a requested
 * language. Load has to run before SelectDocuVersionFromPool, which reads DocPool without a null
 * check. The group order and document groups are cached in static fields on first access.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

namespace Tordalio
{
  public class DocuPool
  {
    #region properties

    /// <summary>
    /// Keys are DocumentInfo.VersionDocument values in sorted order; each list holds every row for
    /// that code, across version numbers and version languages.
    /// </summary>
    SortedDictionary<string, List<DocumentInfo>> docPool;

    public SortedDictionary<string, List<DocumentInfo>> DocPool
    {
      get { return docPool; }
      set { docPool = value; }
    }
 
    /// <summary>
    /// Timestamp of the last load. It starts at 0, so Load() with the default argument only queries
    /// while DocPool is still null.
    /// </summary>
    private int LastTimeStamp { set; get; }

    private static Dictionary<string, int> docuOrder;

    private static DBTabDocuGrp docuGroups;

    /// <summary>
    /// Built on first access and then shared; maps each group code to a rank from 1 to 15.
    /// </summary>
    public static Dictionary<string, int> DocuOrder
    {
      get
      {
        if (docuOrder == null)
        {
          docuOrder = new Dictionary<string, int>(){ { "A", 1 } , { "P", 2 } , { "B", 3 } , { "Q", 4 } , { "T", 5 } , { "H", 6 } , { "W", 7 } , { "E", 8 } , { "C", 9 } , { "F", 10 } , { "V", 11 } , { "U", 12 } , { "G", 13 } , { "I", 14 } , { "IP", 15 } 
                                            };
        }
        return docuOrder;
      }
    }
    /// <summary>
    /// Dictionary of unique Docugroups and the list of document codes in this Docugroup
    /// </summary>
    public static DBTabDocuGrp DocuGroups
    {
      get
      {
        // Loaded once. If the query fails, the empty set is still cached and later accesses do not
        // retry.
        if (docuGroups == null)
        {
          docuGroups = new DBTabDocuGrp();
          string usqlg = " select *  from docugrp  order by docgrp ";

          SqlDataBase sql = new SqlDataBase();
          SqlDBResult sqlg = sql.SqlQuery(enSqlDB.DbData, usqlg);
          if (sqlg.Success)
          {
            foreach (Dictionary<string, SqlDBResult.value> r in sqlg.Data)
            {
              // Group keys are upper-cased, so two rows whose docgrp values differ only in case
              // would make Set.Add throw.
              string grp = r["docgrp"].s.ToUpper();
              List<string> lst = new List<string>();
              // Every other non-blank column value joins the list, in the order the row dictionary
              // enumerates its columns.
              foreach (KeyValuePair<string, SqlDBResult.value> kv in r)
              {
                if (kv.Key != "docgrp" && !string.IsNullOrWhiteSpace(kv.Value.s))
                {
                  lst.Add(kv.Value.s);
                }
              }
              docuGroups.Set.Add(grp, lst);
            }
          }
        }
        return docuGroups;
      }
    }

    #endregion properties
    #region methods

    /// <summary>
    /// Rebuilds the pool from scratch, without merging, when it is missing or the timestamp differs
    /// from the last load. Only rows newer than timestamp and not marked ignore are read, and a
    /// repeated call with the same timestamp returns without a query.
    /// </summary>
    public void Load(int timestamp = 0)
    {
      if (DocPool == null || timestamp != LastTimeStamp)
      {
        string usqla = 
            "  SELECT *" 
          + "  FROM   docu_vers"
          + "  WHERE  timestamp > " + timestamp.ToString()  + " "
          + "AND   (ignore IS NULL OR ignore LIKE '') ";

        // Recorded before the query runs, so a failed query still counts as loaded for this
        // timestamp and leaves an empty pool.
        LastTimeStamp = timestamp;
        this.DocPool = new SortedDictionary<string, List<DocumentInfo>>();

        GetDocuPool(usqla);

      }
    }
    /// <summary>
    /// Returns a fresh dictionary of DBTabDocu per code, holding only entries that are the newest
    /// version of their code, not deleted, online and allowed for the country.
    /// </summary>
    public Dictionary<string, List<DBTabDocu>> Load(string countryCode, int timestamp = 0)
    {
      Load(timestamp);
      Dictionary<string, List<DBTabDocu>> dqPool = new Dictionary<string, List<DBTabDocu>>();
      foreach (KeyValuePair<string, List<DocumentInfo>> kv in DocPool)
      {
        //check that version is the newest
        foreach (DocumentInfo doc in kv.Value)
        {
          // An entry is newest when no entry of the same code has a higher VersionNo. Ties all
          // pass, so versions 3-EN and 3-DE are both kept while a 2-FR entry is dropped.
          bool isLastVersion = true;
          foreach (DocumentInfo doc2 in kv.Value)
          {
            if (doc2.VersionNo > doc.VersionNo)
            {
              isLastVersion = false;
              break;
            }
          }

          if (isLastVersion && !doc.Deleted && doc.Online)
          {
            // An empty countryCode turns the country filter off. Otherwise OnlyFor must contain
            // the code and NotFor must not, by substring matching; OnlyFor "DE,AT" admits "DE".
            if (   string.IsNullOrEmpty(countryCode) 
                || ( (string.IsNullOrEmpty(doc.OnlyFor) || doc.OnlyFor.Contains(countryCode))
                   && (string.IsNullOrEmpty(doc.NotFor) || !doc.NotFor.Contains(countryCode))))
            {
              // A code appears in the result only once at least one of its entries passes.
              List<DBTabDocu> lst;
              if (dqPool.ContainsKey(kv.Key))
              {
                lst = dqPool[kv.Key];
              }
              else
              {
                lst = new List<DBTabDocu>();
                dqPool[kv.Key] = lst;
              }
              lst.Add(new DBTabDocu(doc));
            }
          }
        }

      }
      return dqPool;
    }
    /// <summary>
    /// return all logical documents related to dcode *( example for dcode = 'FA-120A' this method returns for example: FA-1210A-120A (pdf  EN) and FA-WEB-120A (html  EN, DE, FR, ...)
    /// and sort then by language priority
    /// </summary>
    public List<TechDocuResultList.datarow> SelectDocuVersionFromPool(string dcode, enLanguage lng, enUnitSystem unt, string cntr, string google, bool useHomePageDownloadLink)
    {
      //lst next documents of same type: same language, otherwise this sequence: en, de, fr
      List<TechDocuResultList.datarow> lstDocu = new List<TechDocuResultList.datarow>();

      // An unknown dcode yields an empty list.
      if (DocPool.ContainsKey(dcode))
      {
        List<DocumentInfo> lst = DocPool[dcode];
        string lang = Converter.LangStr(lng);

        DocumentInfo pdfDoc = null;
        DocumentInfo htmlDoc = null;

        foreach (DocumentInfo doc in lst)
        {
          //check that documentversion is the newest
          bool isLastVersion = true;
          foreach (DocumentInfo doc2 in lst)
          {
            if (doc2.VersionNo > doc.VersionNo)
            {
              isLastVersion = false;
              break;
            }
          }
          // Same newest, deleted and online rules as Load(countryCode), but the country filter
          // always applies. With an empty cntr, Contains("") is true, so every entry with a
          // non-empty NotFor is excluded.
          if (isLastVersion && !doc.Deleted && doc.Online)
          {
            if (string.IsNullOrEmpty(doc.OnlyFor) || doc.OnlyFor.Contains(cntr))
            {
              if (string.IsNullOrEmpty(doc.NotFor) || !doc.NotFor.Contains(cntr))
              {
                bool supportsLanguage = doc.SupportsLanguage(lang);
                bool supportsEnglish = doc.SupportsLanguage("EN");
                bool supportsGermanFrench = supportsEnglish && doc.SupportsLanguage("DE") && 
                                            doc.SupportsLanguage("FR");

                // At most one PDF and one non-PDF candidate survive. A later entry replaces the
                // current one only when it reaches a tier the current one lacks: first the
                // requested language, then English, then English, German and French together; on
                // equal footing the earlier entry stays. For lang "IT", an EN-only PDF followed by
                // an IT PDF switches to the IT one, and a second IT PDF does not replace it.
                if (doc.IsPDF)
                {
                  if (pdfDoc == null)
                  {
                    pdfDoc = doc;
                  }
                  else
                  {
                    bool supportsLanguagePrev = pdfDoc.SupportsLanguage(lang);
                    bool supportsEnglishPrev = pdfDoc.SupportsLanguage("EN");
                    bool supportsGermanFrenchPrev = supportsEnglishPrev 
                                                    && pdfDoc.SupportsLanguage("DE") 
                                                    && pdfDoc.SupportsLanguage("FR");
                    if ( (supportsLanguage && !supportsLanguagePrev) 
                      || (supportsEnglish && !supportsLanguagePrev  && !supportsEnglishPrev )
                      || (supportsGermanFrench && !supportsLanguagePrev  && !supportsEnglishPrev  && !supportsGermanFrenchPrev ))
                    {
                      pdfDoc = doc;
                    }
                  }
                }
                else
                {
                  if (htmlDoc == null)
                  {
                    htmlDoc = doc;
                  }
                  else
                  {
                    bool supportsLanguagePrev = htmlDoc.SupportsLanguage(lang);
                    bool supportsEnglishPrev = htmlDoc.SupportsLanguage("EN");
                    bool supportsGermanFrenchPrev = supportsEnglishPrev && htmlDoc.SupportsLanguage("DE") && 
                                                    htmlDoc.SupportsLanguage("FR");
                    if ((supportsLanguage && !supportsLanguagePrev)
                      || (supportsEnglish && !supportsLanguagePrev && !supportsEnglishPrev)
                      || (supportsGermanFrench && !supportsLanguagePrev && !supportsEnglishPrev && !supportsGermanFrenchPrev))
                    {
                      htmlDoc = doc;
                    }
                  }
                }
              }
            }
          }
        }
        // The PDF row, if any, is added before the non-PDF row.
        if (pdfDoc != null)
        {
          TechDocuResultList.datarow row = new TechDocuResultList.datarow();
          row.isheadln = false;
          row.docucode = pdfDoc.DocumentCode;
          row.majorgrp = pdfDoc.MajorGroup;
          row.minorgrp = pdfDoc.MinorGroup;
          row.htmlurl = "";
          row.isHtml = false;
          row.lang = "";
          row.format = pdfDoc.FileFormat;
          // Language codes are joined with " | ", e.g. "EN | DE".
          foreach (KeyValuePair<string, string> kvp in pdfDoc.Languages)
          {
            if (row.lang.Length > 0)
            {
              row.lang += " | ";
            }
            row.lang += kvp.Key;
          }
          row.docutitle = pdfDoc.DocumentTitle(lang);
          row.pathlocal = "";
          // The software download link carries lower-cased language, country, unit system and
          // document code as query parameters, each followed by "&"; the google text is then
          // appended unchanged.
          row.urlSWDownload = "https://www.compressor-docs.example/websoftware/Download.aspx?";
          row.urlSWDownload += "lng=" + lng.ToString().ToLower() + "&";
          row.urlSWDownload += "cnt=" + cntr.ToString().ToLower() + "&";
          row.urlSWDownload += "unt=" + unt.ToString().ToLower() + "&";
          row.urlSWDownload += "doc=" + pdfDoc.VersionDocument.ToLower() + "&";

          row.urlSWDownload += google;
          // The homepage link, built from DocumentCode, is used only when requested; otherwise the
          // row repeats the software link.
          row.urlHPDownload = useHomePageDownloadLink ? Converter.HomepageDocuDownloadLink(pdfDoc.DocumentCode.ToLower(), OnlineResourceType.PDF)
                                                     : row.urlSWDownload;
          lstDocu.Add(row);
        }
        if (htmlDoc != null)
        {
          TechDocuResultList.datarow row = new TechDocuResultList.datarow();
          row.isheadln = false;
          row.docucode = htmlDoc.DocumentCode;
          row.majorgrp = htmlDoc.MajorGroup;
          row.minorgrp = htmlDoc.MinorGroup;
          row.isHtml = true;
          row.htmlurl = htmlDoc.URL;
          row.lang = "";
          // Non-PDF entries with video are labelled "VIDEO" instead of their file format.
          row.format = htmlDoc.HasVideo ? "VIDEO" : htmlDoc.FileFormat;
          foreach (KeyValuePair<string, string> kvp in htmlDoc.Languages)
          {
            if (row.lang.Length > 0)
            {
              row.lang += " | ";
            }
            row.lang += kvp.Key;
          }
          row.docutitle = htmlDoc.DocumentTitle(lang);
          string htmlDownloadLanguage = htmlDoc.DocumentLanguage(lang);


          row.pathlocal = "";
          row.urlSWDownload = "https://www.compressor-docs.example/websoftware/Download.aspx?";
          row.urlSWDownload += "lng=" + lng.ToString().ToLower() + "&";
          row.urlSWDownload += "cnt=" + cntr.ToString().ToLower() + "&";
          row.urlSWDownload += "unt=" + unt.ToString().ToLower() + "&";
          row.urlSWDownload += "doc=" + htmlDoc.VersionDocument.ToLower() + "&";

          row.urlSWDownload += google;
          // For the non-PDF row the homepage link is always set. It is built from VersionDocument
          // rather than DocumentCode plus the language chosen above, and useHomePageDownloadLink
          // has no effect here.
          row.urlHPDownload = Converter.HomepageDocuDownloadLink(htmlDoc.VersionDocument.ToLower(), OnlineResourceType.HTML,
                                                                 htmlDownloadLanguage);
          lstDocu.Add(row);
        }
      }

      return lstDocu;
    }

    /// <summary>
    /// executes sql and adds the resulting data to the docu pool 
    /// </summary>
    /// <param name="docuSql"></param>
    private void GetDocuPool(string docuSql)
    {
      // Groups each result row into DocPool under its VersionDocument, appending to the list when
      // the code already exists.
      SqlDataBase sql = new SqlDataBase();
      SqlDBResult sqlres = sql.SqlQuery(enSqlDB.DbData, docuSql);
      if (sqlres.Success)
      {
        foreach (Dictionary<string, SqlDBResult.value> dic in sqlres.Data)
        {
          DocumentInfo doc = new DocumentInfo(dic);
          if (DocPool.ContainsKey(doc.VersionDocument))
          {
            DocPool[doc.VersionDocument].Add(doc);
          }
          else
          {
            List<DocumentInfo> lst = new List<DocumentInfo>();
            lst.Add(doc);
            DocPool.Add(doc.VersionDocument, lst);
          }
        }
      }
      // All language rows are read, not just those of the newly loaded versions. Each row is
      // attached only to pool entries with the same code, version number and version language;
      // rows with a non-numeric vers_no or an unknown code are ignored.
      string usqlb = " SELECT vers_doc, vers_no, vers_lng, lang, title  FROM   docu_lang ";
      sqlres = sql.SqlQuery(enSqlDB.DbData, usqlb);
      if (sqlres.Success)
      {
        foreach (Dictionary<string, SqlDBResult.value> dic in sqlres.Data)
        {
          int number = 0;
          if (int.TryParse(dic["vers_no"].s, out number))
          {
            string docu = dic["vers_doc"].s;
            string versLng = dic["vers_lng"].s;
            string lang = dic["lang"].s;
            string title = dic["title"].s;
            if (DocPool.ContainsKey(docu))
            {
              for (int d = 0; d < DocPool[docu].Count; d++)
              {
                if (DocPool[docu][d].VersionNo == number && DocPool[docu][d].VersionLanguage == versLng)
                {
                  DocPool[docu][d].SetLanguage(lang, title);
                }
              }
            }
          }
        }
      }

    }
  
    #endregion methods

    #region constructors

    public DocuPool()
    {

    }


    #endregion constructors
    };
}

/*
 * Serves localized text tokens from the token table. On first use the whole table is loaded into a
 * static cache, and lookups are answered from it with a language fallback and a visible
 * placeholder for unknown tokens.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace  Tordalio
{
  public class DataBase
  {
    #region static members

    private const int LanguageCount = 14;

    static Dictionary<string, string[]> db_Token = new Dictionary<string, string[]>();
 

    #endregion
    #region static methods
    /// <summary>
    /// Takes the text for lang. If that is empty, it walks language indices downward from EN to DE
    /// and takes the first non-empty text, and failing that uses defText or "**tok**" (unknown "X1"
    /// gives "**X1**"). The "##EMPTY##" marker becomes "", and because it is checked last it
    /// applies to stored and default texts alike.
    /// </summary>
    public static string Token(string tok, enLanguage lang, string defText = null)
    {
      // An empty cache triggers a load, so a failed or empty query is retried on the next call.
      if (db_Token.Count == 0)
      {
        LoadTokensFromDataBase();
      }
      string tkn = null;
      string[] txts;
      if (   db_Token.TryGetValue(tok, out txts)
          && (txts != null) )
      { 
        tkn = txts[(int)lang];
        if (string.IsNullOrEmpty(tkn))
        {
          for (int l = (int)enLanguage.EN; l >= (int) enLanguage.DE; l--)
          {
            tkn = txts[l];
            if (!string.IsNullOrEmpty(tkn))
            {
              break;
            }
          }
        }
      }
      if (string.IsNullOrEmpty(tkn))
      {
        if (defText == null)
        {
          tkn = "**" + tok + "**";
        }
        else
        {
          tkn = defText;
        }
      }
      if (tkn == "##EMPTY##")
      {
        tkn = "";
      }
      return tkn;
    }
    private static void LoadTokensFromDataBase()
    {
      string sqla = "SELECT * FROM token";
      SqlDataBase sqlCls = new SqlDataBase();
      SqlDBResult sqlres = sqlCls.SqlQuery(enSqlDB.DbData, sqla);
      if (sqlres.Success)
      {
        int lngCnt = LanguageCount;
        foreach (Dictionary<string, SqlDBResult.value> dic in sqlres.Data)
        {
          string tokID = dic["tokenID"].s;
          if (tokID != "")
          {
            string[] txts = new string[lngCnt];
            for (int l = 0; l < lngCnt; l++)
            {
              string lng = ((enLanguage)l).ToString();
              // Columns are looked up by enLanguage names for indices 0 to 13; a missing column
              // leaves "" for that language.
              txts[l] = (dic.ContainsKey(lng) ? dic[lng].s : "");
            }
            // Rows with an empty tokenID are skipped, and a duplicate token ID keeps the first
            // row.
            if (!db_Token.ContainsKey(tokID))
            {
              db_Token.Add(tokID, txts);
            }
          }
        }
      }
    }

    #endregion static methods


  }
}

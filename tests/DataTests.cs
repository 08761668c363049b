/*
 * Checks the data layer against the built data file: token texts per language with their
 * fallbacks, country data loaded through GlobalOptions.CountryCode, and the typed cells
 * SqlDataBase.SqlQuery returns from three of its databases. The texts, counts and rows asserted
 * here hold only for the file's current content, so a change to the SQL source can fail these
 * tests without any code change.
 */
using System;
using System.IO;
using Tordalio;
using Xunit;

// The data is read through static state (one connection, the token cache filled on first use): no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The data file (bin/App_Data/tordalio.db, built from Tordalio/App_Data/tordalio.sql) read through SqlDataBase.</summary>
    public class DataTests
    {
        [Fact]
        public void TokenGivesTheTextOfTheLanguage()
        {
            Assert.Equal("Cooling capacity", DataBase.Token("GLOB_KLeis", enLanguage.EN));
            Assert.Equal("Kälteleistung", DataBase.Token("GLOB_KLeis", enLanguage.DE));
            // FR expects the English text, so a language with no text of its own for this token
            // falls back to English.
            Assert.Equal("Cooling capacity", DataBase.Token("GLOB_KLeis", enLanguage.FR));
            // An unknown token with no default comes back wrapped in double asterisks; when a
            // default is passed, as on the next line, that default is returned instead.
            Assert.Equal("**NO_SUCH_TOKEN**", DataBase.Token("NO_SUCH_TOKEN", enLanguage.DE));
            Assert.Equal("fallback", DataBase.Token("NO_SUCH_TOKEN", enLanguage.EN, "fallback"));
            // Only the shape is checked: description|pattern pairs whose first pattern is
            // *.tordalio, so a changed translation of the descriptions does not break the test.
            Assert.Matches(@"^[^|]+\|\*\.tordalio(\|[^|]+\|[^|]+)*$", DataBase.Token("WIN_FileFilterPRJ", enLanguage.DE));
        }

        [Fact]
        public void CountryCodeLoadsTheCountryList()
        {
            var options = new GlobalOptions { Lang = enLanguage.DE };
            // The assignment loads the country list in the current Lang, which is why Name comes
            // back in German; the group, unit system and 60 Hz all come from the US row.
            options.CountryCode = "US";
            Assert.Equal("US", options.CountryCode);
            Assert.Equal(enCountryGroup.US, options.CountryGroup);
            Assert.Equal("Vereinigte Staaten", options.MyCountryData.Name);
            Assert.Equal(enUnitSystem.IP, options.MyCountryData.Default_Units);
            Assert.Equal(60, options.MyCountryData.Default_Hz);
            Assert.True(options.CountryList.Data.Count >= 12);

            // A code that is not in the list is not kept, and the setter falls back to DE.
            options.CountryCode = "XX";
            Assert.Equal("DE", options.CountryCode);
        }

        [Fact]
        public void QueriesGiveTheTypedValuesTheCallersRead()
        {
            // Each row maps column names to cells whose type says which of s, i and d holds the
            // value; a NULL column keeps type Null rather than becoming an empty string.
            SqlDBResult r = new SqlDataBase().SqlQuery(enSqlDB.CompressorData,
                " SELECT * FROM product WHERE (name0 = '4fes-5' OR name8 = '4fes-5') AND (edition is null) AND software LIKE '1' ORDER BY comprid ");
            Assert.True(r.Success);
            var row = Assert.Single(r.Data);
            Assert.Equal("4FES-5", row["name0"].s);
            Assert.Equal(enSqlResType.Int, row["CR"].type);
            Assert.Equal(1, row["CR"].i);
            Assert.Equal("X", row["R134a"].s);
            Assert.Equal(enSqlResType.Null, row["R744"].type);

            var lim = new SqlDataBase().SqlQuery(enSqlDB.LimAppDB, " SELECT * FROM LIMITALLOC LEFT OUTER JOIN LIMITS ON LIMITALLOC.LIMITID = LIMITS.LIMITID"
                + " WHERE (MODUL LIKE 'HHK') AND (REF LIKE 'R404A/R507A') AND (LIMITCLASS IS NULL) AND (CR = 0) ORDER BY ALLOCID ");
            // The LIMITS columns from the join are read by name from the same row, here the SI
            // lower limit as a double.
            Assert.Equal(-40.0, Assert.Single(lim.Data)["SI_tomin"].d);

            var doc = new SqlDataBase().SqlQuery(enSqlDB.DbData, "SELECT * FROM docu_vers WHERE timestamp > 0 AND (ignore IS NULL OR ignore LIKE '')");
            // These docu_vers columns come back typed as Bool and DateTime, not as raw numbers or
            // text.
            Assert.Equal(enSqlResType.Bool, doc.Data[0]["online"].type);
            Assert.Equal(enSqlResType.DateTime, doc.Data[0]["date"].type);

            // A missing table, or a table asked of the wrong database, reports Success as false
            // instead of throwing.
            Assert.False(new SqlDataBase().SqlQuery(enSqlDB.DbData, "SELECT * FROM nosuchtable").Success);
            Assert.False(new SqlDataBase().SqlQuery(enSqlDB.PROJECTS, "SELECT * FROM product").Success);
        }
    }
}

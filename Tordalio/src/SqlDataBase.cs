/*
 * Runs SQL against two back ends and returns rows in one shape: SqlDBResult holds a list of rows,
 * each a dictionary from column name to a tagged value. SqlDataBase picks the back end from its
 * host field. The desktop host reads an Access file through one shared, lazily opened OLE DB
 * connection. The web host opens a new SQL Server connection per call, with a connection string
 * built from an environment variable. SqlQuery catches errors during execution and reports them
 * through Success and a breadcrumb trail in ErrorMsg, while the two _WEB methods return integer
 * status codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web;



namespace Tordalio
{
    public class SqlDBResult
    {
        /// <summary>
        /// Holds one column value, and type says which field carries it. The other fields keep 0,
        /// "" or false, and a database null gives type Null. On the web path s also holds a text
        /// form of ints, doubles, bools, dates and GUIDs.
        /// </summary>
        public struct value
        {
            public enSqlResType type;
            public int i;
            public double d;
            public string s;
            public bool b;
            public DateTime dt;
        }


        /// <summary>
        /// Holds one dictionary per row, keyed by column name, with rows in the order the reader
        /// returned them.
        /// </summary>
        List<Dictionary<string, value>> data = new List<Dictionary<string, value>>();

        /// <summary>
        /// Starts false, so a result that no path marks as successful reads as failed.
        /// </summary>
        private bool success = false;

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }
        
        /// <summary>
        /// Starts null; SqlQuery appends progress markers, and string concatenation treats the null
        /// as "".
        /// </summary>
        public string ErrorMsg { get; set; }
        public List<Dictionary<string, SqlDBResult.value>> Data
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
            }
        }
    }

    public class SqlDataBase
    {
        enHost host;

        /// <summary>
        /// These are the standard SQL LIKE wildcards: % matches any run of characters and _ exactly
        /// one.
        /// </summary>
        public static string JokerN { get { return "%"; } }
        public static string Joker1 { get { return "_"; } }

        /// <summary>
        /// host decides which back end SqlQuery and InsertQuery_WEB use; this constructor selects
        /// the desktop host.
        /// </summary>
        public SqlDataBase()
        {
            host = enHost.WinSW;
        }

        /// <summary>
        /// Shared by every instance; null means the connection was never opened or was closed by
        /// CloseConnection.
        /// </summary>
        static OleDbConnection accessDbConnection = null;

        /// <summary>
        /// Opens the Access file on first use with the Jet 4.0 OLE DB provider and keeps it open
        /// for later queries. Share Deny Write lets other processes read the file but not write to
        /// it.
        /// </summary>
        private static OleDbConnection AccessDbConnection
        {
            get
            {
                if (accessDbConnection == null)
                {
                    string cs = @"Data Source=" + GlobalOptions.PathToDataBase + ";Provider=Microsoft.Jet.OLEDB.4.0;Mode=Share Deny Write;Jet OLEDB:Create System database=False;Jet OLEDB:Database password=<DB_PASSWORD>;Persist Security Info=True";
                    var oldCopnnection = new OleDbConnection(cs);
                    oldCopnnection.Open();
                    accessDbConnection = oldCopnnection;
                }
                return accessDbConnection;
            }
        }
        
        /// <summary>
        /// Disposes the shared connection and resets the field, so the next AccessDbConnection
        /// access opens a new one; exceptions while closing are swallowed.
        /// </summary>
        public static void CloseConnection()
        {
            if (accessDbConnection != null)
            {
                try
                {
                    accessDbConnection.Close();
                    accessDbConnection.Dispose();
                    accessDbConnection = null;
                } catch(Exception)
                {
                    // Close-Problems...ignore
                }
            }
        }

        private string GetConnectionString(enSqlDB db)
        {
            string cs = "";
            // If the variable is unset, the %...% text comes back unexpanded; it matches neither
            // accepted value below and so throws.
            string env = Environment.ExpandEnvironmentVariables("%BITZERDB%");
            string server = "";
            // Only a local default instance or a local SQLExpress instance is accepted; any other
            // value throws with that value in the message.
            if (env == "localhost")
            {
                server = "localhost";
            }
            else if (env == "localhost\\SQLExpress")
            {
                server = "localhost\\SQLExpress";
            }
            else
            {
                throw new Exception("env is " + env);
            }
            string database = "";
            // enSqlDB selects one of two fixed database names, and any other value throws.
            if (db == enSqlDB.DbUser)
            {
                database = "bitzeruser";
            }
            else if (db == enSqlDB.DbData)
            {                
                database = "bitzerdata";
            }
            else
            {
                throw new Exception("db is " + db.ToString());
            }
            
            if (server != "" && database != "")
            {
                // Integrated Security connects under the current Windows account, so the string
                // contains no credentials.
                cs = "server=" + server + ";database=" + database + ";Integrated Security=True";
            }
            return cs;
        }
        public SqlDBResult SqlQuery(enSqlDB db, string query)
        {
            // The timestamp returned here is passed to the closing trace call so the two entries
            // can be paired.
            int timeStamp = Tordalio.Logger.TraceSQL("SqlQuery started: " + query, TraceEventType.Verbose);
            SqlDBResult result = new SqlDBResult();
            string cs = "";
            // The desktop host can read only the data database, through the shared Access
            // connection. Asking it for the user database returns Success false with no rows.
            if (host == enHost.WinSW)
            {
                if (db == enSqlDB.DbData)
                {
                    try
                    {
                        // The command reuses the shared connection and is not disposed here; only
                        // the reader is, by the using block.
                        OleDbCommand cmd = new OleDbCommand(query, AccessDbConnection);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            // SqlQuery_Row2Res builds a new SqlDBResult that replaces the one
                            // created above, and Success is set only after all rows are read.
                            result = SqlQuery_Row2Res(r);
                            r.Close();
                            result.Success = true;
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures are logged with the query text and become Success false, so
                        // callers see no exception.
                        GlobalOptions.WriteLog(new string[] { "SQL-Query Exception: " + e.Message + "\r\n" + query });
                        result.Success = false;
                    }
                }
                else
                {
                    result.Success = false;
                }
            }

            // ErrorMsg collects a trail showing how far the query got. On the web host, a query
            // returning two rows yields "1/2/3/4/5/6/7..", and a failure while opening the
            // connection yields "1/2/3/4/x".
            result.ErrorMsg += "1/";

            if (host == enHost.WebSrv)
            {
                // GetConnectionString is called outside the try, so its exceptions for an unknown
                // server or database reach the caller.
                cs = GetConnectionString(db);
                result.ErrorMsg += "2/";
                if (!string.IsNullOrEmpty(cs))
                {
                    try
                    {
                        result.ErrorMsg += "3/";
                        using (SqlConnection dbcon = new SqlConnection(cs))
                        {
                            result.ErrorMsg += "4/";
                            dbcon.Open();
                            result.ErrorMsg += "5/";
                            using (SqlCommand com = new SqlCommand(query, dbcon))
                            {
                                result.ErrorMsg += "6/";
                                using (DbDataReader r = com.ExecuteReader())
                                {
                                    result.ErrorMsg += "7";
                                    // Each row appends one "." to ErrorMsg, so the trail grows by
                                    // one character per row.
                                    while (r.Read())
                                    {
                                        result.ErrorMsg += ".";
                                        Dictionary<string, SqlDBResult.value> row = new Dictionary<string, SqlDBResult.value>();
                                        for (int loop = 0; loop < r.FieldCount; loop++)
                                        {
                                            // Every value starts as type Null with empty fields,
                                            // and only a non-null column of a recognised type
                                            // changes it.
                                            SqlDBResult.value val = new SqlDBResult.value();
                                            val.type = enSqlResType.Null;
                                            val.i = 0;
                                            val.d = 0;
                                            val.s = "";
                                            val.b = false;
                                            string field = r.GetName(loop);
                                            Type t = r.GetFieldType(loop);
                                            if (r.IsDBNull(loop))
                                            {
                                                val.type = enSqlResType.Null;
                                            }
                                            else
                                            {
                                                // These are separate ifs, but a column has a single
                                                // field type, so at most one applies. Columns of any
                                                // other type, such as decimal or long, keep type
                                                // Null even when they hold data.
                                                if (t == typeof(string))
                                                {
                                                    // Strings are trimmed of leading and trailing white
                                                    // space.
                                                    val.s = r.GetString(loop).Trim();
                                                    val.type = enSqlResType.Str;
                                                }
                                                if (t == typeof(int))
                                                {
                                                    val.i = r.GetInt32(loop);
                                                    val.s = val.i.ToString();
                                                    val.type = enSqlResType.Int;
                                                }
                                                if (t == typeof(double))
                                                {
                                                    val.d = r.GetDouble(loop);
                                                    // "#,#" adds group separators, drops decimals and
                                                    // depends on the current culture. 1234.56 becomes
                                                    // "1,235" under an English culture, and 0 becomes ""
                                                    // because # shows no digit for zero; d still holds
                                                    // the exact value.
                                                    val.s = val.d.ToString("#,#");
                                                    val.type = enSqlResType.Dbl;
                                                }
                                                if (t == typeof(bool))
                                                {
                                                    val.b = r.GetBoolean(loop);
                                                    val.s = val.b ? "true" : "false";
                                                    val.type = enSqlResType.Bool;
                                                }
                                                if (t == typeof(DateTime))
                                                {
                                                    DateTime dt = r.GetDateTime(loop);
                                                    val.dt = dt;
                                                    // The text form is zero-padded year-month-day
                                                    // hour:minute:second, built from the parts so it
                                                    // does not depend on culture.
                                                    val.s = dt.Year.ToString("0000") + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00") + " " + dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00") + ":" + dt.Second.ToString("00");
                                                    val.type = enSqlResType.DateTime;
                                                }

                                                // A GUID is kept only as text and tagged Str.
                                                if (t == typeof(Guid))
                                                {
                                                    val.s = r.GetGuid(loop).ToString();
                                                    val.type = enSqlResType.Str;
                                                }
                                            }
                                            // If two columns share a name, the first value is kept
                                            // and the later ones are dropped.
                                            if (!row.ContainsKey(field))
                                            {
                                                row.Add(field, val);
                                            }
                                        }
                                        result.Data.Add(row);
                                    }
                                    r.Close();
                                }
                            }
                            dbcon.Close();
                        }

                        // Set only after every row is read and the connection closed; ErrorMsg
                        // keeps its trail either way.
                        result.Success = true;
                    }
                    catch (Exception e)
                    {
                        GlobalOptions.WriteLog(new string[] { "SQL-Query Exception: " + e.Message + "\r\n" + query });
                        result.Success = false;
                        result.ErrorMsg += "x";
                    }
                }
                else
                {
                    result.Success = false;
                    result.ErrorMsg += "CSe";
                }
            }
            Tordalio.Logger.TraceSQL("SqlQuery done: ", TraceEventType.Verbose, timeStamp);
            return result;
        }

        /// <summary>
        /// Converts the Access reader's rows into a new SqlDBResult with the same per-column rules
        /// as the web path. Here s is filled only for strings, and GUID columns keep type Null. The
        /// caller owns and closes the reader, and Success stays false in the returned object.
        /// </summary>
        protected SqlDBResult SqlQuery_Row2Res(DbDataReader r)
        {
            SqlDBResult result = new SqlDBResult();
            while (r.Read())
            {
                Dictionary<string, SqlDBResult.value> row = new Dictionary<string, SqlDBResult.value>();
                for (int loop = 0; loop < r.FieldCount; loop++)
                {
                    SqlDBResult.value val = new SqlDBResult.value();
                    val.type = enSqlResType.Null;
                    val.i = 0;
                    val.d = 0;
                    val.s = "";
                    val.b = false;
                    string field = r.GetName(loop);
                    Type t = r.GetFieldType(loop);
                    if (r.IsDBNull(loop))
                    {
                        val.type = enSqlResType.Null;
                    }
                    else
                    {
                        if (t == typeof(string))
                        {
                            val.s = r.GetString(loop).Trim();
                            val.type = enSqlResType.Str;
                        }
                        if (t == typeof(int))
                        {
                            val.i = r.GetInt32(loop);
                            val.type = enSqlResType.Int;
                        }
                        if (t == typeof(double))
                        {
                            val.d = r.GetDouble(loop);
                            val.type = enSqlResType.Dbl;
                        }
                        if (t == typeof(bool))
                        {
                            val.b = r.GetBoolean(loop);
                            val.type = enSqlResType.Bool;
                        }
                        if (t == typeof(DateTime))
                        {
                            val.dt = r.GetDateTime(loop);
                            val.type = enSqlResType.DateTime;
                        }
                    }
                    if (!row.ContainsKey(field))
                    {
                        row.Add(field, val);
                    }
                }
                result.Data.Add(row);
            }
            return result;
        }


        /// <summary>
        /// Inserts one row into a listed table of the user database and returns a status. It gives
        /// -10 off the web host, -20 for a missing or unlisted table, -30 for empty data and -40
        /// for an empty connection string. A statement that throws gives -1; otherwise the result
        /// is 0 or the identity value. The checks run in this order and stop at the first failure.
        /// </summary>
        public int InsertQuery_WEB(string dbtable, List<KeyValuePair<string, string>> data, bool withIdentityCol)
        {
            SqlDBResult result = new SqlDBResult();
            int returnresult = -1;
            bool success = true;
            string cs = "";
            

            // Wird nur fuer WEB unterstuetzt
            if (success && host != enHost.WebSrv)
            {
                success = false;
                returnresult = -10;
            }

            // Mindestens ein Parameter muss uebergeben werden
            if (success)
            {
                // Only these four table names pass; any other name, null or "" returns -20.
                if (string.IsNullOrEmpty(dbtable) || (dbtable != "UserProjects" && dbtable != "ValidRequests" &&
                        dbtable != "WebServiceUser" && dbtable != "WarrActivation"))
                {
                    success = false;
                    returnresult = -20;
                }
            }
            if (success)
            {
                if (data.Count == 0)
                {
                    success = false;
                    returnresult = -30;
                }
            }

            // DB-Con verbindung
            if (success)
            {
                cs = GetConnectionString(enSqlDB.DbUser);
                if (string.IsNullOrEmpty(cs))
                {
                    success = false;
                    returnresult = -40;
                }
            }

            // Neue Anlage
            if (success)
            {
                string columns = "";
                string columnvalues = "";
                string query = "";
                try
                {
                    using (SqlConnection dbcon = new SqlConnection(cs))
                    {
                        dbcon.Open();
                        foreach (KeyValuePair<string, string> value in data)
                        {
                            // Keys are wrapped in brackets as column names, and each Value goes
                            // into VALUES exactly as given, so text must arrive as a quoted SQL
                            // literal. Example: pairs (Name, 'x') and (Count, 3) give "([Name],
                            // [Count]) VALUES ('x', 3)".
                            columns = columns + (columns != "" ? ", " : "") + "[" + value.Key + "]";
                            columnvalues = columnvalues + (columnvalues != "" ? ", " : "") + value.Value;
                        }
                        if (!string.IsNullOrEmpty(columns) && !string.IsNullOrEmpty(columnvalues))
                        {
                            query = "  INSERT INTO [bitzeruser].[dbo].[" + dbtable + "] (" + columns + ") VALUES (" + columnvalues + "); ";
                            SqlCommand cmd1 = new SqlCommand(query, dbcon);
                            cmd1.ExecuteNonQuery();

                            if (withIdentityCol)
                            {
                                // The identity comes from a second command on the same connection,
                                // converted with Convert.ToInt32; without an identity column the
                                // result is 0.
                                returnresult = Convert.ToInt32(new SqlCommand("SELECT SCOPE_IDENTITY()", dbcon).ExecuteScalar());
                                Console.WriteLine("Primary-Key-ID des INSERT: {0}", returnresult);
                            } else
                            {
                                returnresult = 0;
                            }
                        }
                        dbcon.Close();
                    }
                    result.Success = true;
                }
                catch (Exception e)
                {
                    // Any failure here leaves returnresult at -1, and the message is logged with
                    // the query text.
                    Tordalio.GlobalOptions.WriteLog(new string[] { "SQL-INSERT Exception: " + e.Message + "\r\n" + query });
                    result.Success = false;
                }
            }
            else
            {
                result.Success = false;
            }
            return returnresult;
        }


        /// <summary>
        /// Updates rows of a table in the user database. Unlike InsertQuery_WEB it checks neither
        /// the host nor a table list. It returns -20 for an empty table name, -30 for empty data,
        /// -40 for an empty connection string, -1 on an exception and 0 on success.
        /// </summary>
        public int UpdateQuery_WEB(string dbtable, List<KeyValuePair<string, string>> data, string where)
        {
            SqlDBResult result = new SqlDBResult();
            int returnresult = -1;
            bool success = true;
            string cs = "";


            // Tabelle muss angegeben werden
            if (success && string.IsNullOrEmpty(dbtable))
            {
                success = false;
                returnresult = -20;
            }
            if (success)
            {
                if (data.Count == 0)
                {
                    success = false;
                    returnresult = -30;
                }
            }

            // DB-Con verbindung
            if (success)
            {
                cs = GetConnectionString(enSqlDB.DbUser);
                if (string.IsNullOrEmpty(cs))
                {
                    success = false;
                    returnresult = -40;
                }
            }

            // Aktualisieren
            if (success)
            {
                string query = "";
                try
                {
                    using (SqlConnection dbcon = new SqlConnection(cs))
                    {
                        dbcon.Open();
                        foreach (KeyValuePair<string, string> value in data)
                        {
                            // Builds "[key] = value" pairs joined by commas, with each value
                            // inserted verbatim as in InsertQuery_WEB.
                            query = (query != "" ? query + ", " : "") + " [" + value.Key + "] = " + value.Value + " ";
                        }
                        if (query != "")
                        {
                            // where is appended after WHERE exactly as written, so the caller
                            // supplies the whole condition.
                            query = " UPDATE [bitzeruser].[dbo].[" + dbtable + "]  SET     " + query + "  WHERE   " + where + "; ";
                            new SqlCommand(query, dbcon).ExecuteNonQuery();
                            returnresult = 0;
                        }
                        dbcon.Close();
                    }
                    result.Success = true;
                }
                catch (Exception e)
                {
                    Tordalio.GlobalOptions.WriteLog(new string[] { "SQL-INSERT Exception: " + e.Message + "\r\n" + query });
                    result.Success = false;
                }
            }
            else
            {
                result.Success = false;
            }
            return returnresult;
        }
    }


}

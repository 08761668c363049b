/*
 * Looks up a connection string by its configuration name through ConfigurationManager; only
 * derived classes can call the lookup.
 */
using System.Configuration;


namespace Tordalio
{
    public class MySqlDataBase
    {
        protected string ReadConnectionStrings()
        {
            // If the name is missing from the configuration, the indexer returns null, so reading
            // ConnectionString then throws.
            return System.Configuration.ConfigurationManager.ConnectionStrings["MyTordalioMySQLDB"].ConnectionString;
        }



        public SqlDBResult SqlQuery(string query, bool firstspirit = false)
        {
            SqlDBResult result = new SqlDBResult();



            return result;
        }
    }
}

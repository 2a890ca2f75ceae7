/*
 * Reads rows from a SQL Server source into DataSets for import. GetSourceData builds a SELECT from
 * the configured table or view name, adding optional WHERE and ORDER BY text; when no name is set
 * it runs the preset query instead. It then fills a table named by the caller, paged if asked. The
 * static helpers run any query text on a given connection and list the tables and views through
 * INFORMATION_SCHEMA.
 */
using System;
using System.Data;

using System.Data.SqlClient;

namespace ImportToolkit
{
    public class SQLDataSource : BaseDataSource
    {
        #region "Constructors"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">Table settings</param>
        public SQLDataSource(SourceDataSettings settings)
            : base(settings)
        {
        }
        #endregion

        #region "Overriden data source methods"
        /// <summary>
        /// Returns the source data set.
        /// </summary>
        /// <param name="tableName">Table name to query</param>
        /// <param name="startRecord">Start index</param>
        /// <param name="maxRecords">Max records to get</param>
        public override DataSet GetSourceData(string tableName, int startRecord, int maxRecords)
        {
            DataSet ds = new DataSet();
            // The table is added first under the caller's name so that Fill loads the rows into
            // it, whatever the source table is called.
            ds.Tables.Add(tableName);

            // A table name wins over a view name; when both are empty, the preset Query is used as
            // it stands.
            string table = String.IsNullOrEmpty(Settings.TableName) ? Settings.ViewName : Settings.TableName;
            string query = Settings.Query;

            if (!string.IsNullOrEmpty(table))
            {
                // Brackets quote the name and any ] inside it is doubled, so a]b becomes [a]]b].
                query = "SELECT * FROM [" + table.Replace("]", "]]") + "]";

                if (!string.IsNullOrEmpty(Settings.Where))
                {
                    // Where and OrderBy are added as raw SQL text, so they must hold valid clauses
                    // without the keywords.
                    query += " WHERE " + Settings.Where;
                }

                if (!string.IsNullOrEmpty(Settings.OrderBy))
                {
                    query += " ORDER BY " + Settings.OrderBy;
                }
            }

            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(query, Settings.SourceConnection));

            // With maxRecords zero or less the whole result is loaded; otherwise startRecord is
            // the zero-based row to begin from.
            if (maxRecords > 0)
            {
                adapter.Fill(ds, startRecord, maxRecords, tableName);
            }
            else
            {
                adapter.Fill(ds, tableName);
            }

            return ds;
        }
        #endregion
        #region "Additional Methods"
        /// <summary>
        /// Returns the source data set from SQL.
        /// </summary>
        public static DataSet GetDataFromSourceSQL(SqlConnection connection, string query)
        {
            DataSet ds = new DataSet();

            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(query, connection));

            adapter.Fill(ds);

            return ds;
        }

        /// <summary>
        /// Returns the tables in given connection.
        /// </summary>
        /// <param name="connection">SQL Connection</param>
        public static DataSet GetTables(SqlConnection connection)
        {
            // Every entry in INFORMATION_SCHEMA.TABLES except views, sorted by name.
            return GetDataFromSourceSQL(connection, "SELECT table_name, table_schema FROM INFORMATION_SCHEMA.TABLES WHERE table_type <> 'VIEW' ORDER BY table_name");
        }

        /// <summary>
        /// Returns the views in given connection.
        /// </summary>
        /// <param name="connection">SQL Connection</param>
        public static DataSet GetViews(SqlConnection connection)
        {
            return GetDataFromSourceSQL(connection, "SELECT table_name, table_schema FROM INFORMATION_SCHEMA.VIEWS ORDER BY table_name");
        }

        #endregion
    }
}

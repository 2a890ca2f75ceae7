// Stand-in for the Kentico CMS API: a query over one table of the CMS database.
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Query over one table of the CMS database; the conditions are applied when it is converted to a DataSet.
    /// </summary>
    public class ObjectQuery
    {
        private readonly string mTableName;
        private readonly List<string> mWhere = new List<string>();
        private string mOrderBy;
        private string[] mColumns;


        /// <summary>
        /// Creates the query over the given table.
        /// </summary>
        public ObjectQuery(string tableName)
        {
            mTableName = tableName;
        }


        /// <summary>
        /// Orders the result ("Column1 ASC, Column2 DESC").
        /// </summary>
        public ObjectQuery OrderBy(string orderBy)
        {
            mOrderBy = orderBy;
            return this;
        }


        /// <summary>
        /// Selects the given columns; an argument may list several columns separated by commas.
        /// </summary>
        public ObjectQuery Columns(params string[] columns)
        {
            mColumns = columns.SelectMany(c => c.Split(',')).Select(c => c.Trim()).ToArray();
            return this;
        }


        /// <summary>
        /// Adds the condition that the given boolean column is true.
        /// </summary>
        public ObjectQuery WhereTrue(string columnName)
        {
            mWhere.Add("[" + columnName + "] = true");
            return this;
        }


        /// <summary>
        /// Adds the condition that the given integer column equals the value.
        /// </summary>
        internal ObjectQuery WhereEquals(string columnName, int value)
        {
            mWhere.Add("[" + columnName + "] = " + value);
            return this;
        }


        /// <summary>
        /// Limits the classes to the ones bound to the site (CMS_ClassSite). The toolkit does not include the global ones.
        /// </summary>
        public ObjectQuery OnSite(int siteId, bool includeGlobal)
        {
            var classIds = CMSDatabase.GetTable("CMS_ClassSite").Rows.Cast<DataRow>().Where(b => siteId.Equals(b["SiteID"])).Select(b => b["ClassID"]);

            mWhere.Add("[ClassID] IN (" + string.Join(",", classIds.DefaultIfEmpty(0)) + ")");
            return this;
        }


        /// <summary>
        /// Returns the result of the query.
        /// </summary>
        public static implicit operator DataSet(ObjectQuery query)
        {
            var table = CMSDatabase.GetTable(query.mTableName);
            var result = new DataSet();
            if (table.Columns.Count == 0)
            {
                result.Tables.Add(query.mTableName);
                return result;
            }

            var view = new DataView(table, string.Join(" AND ", query.mWhere), query.mOrderBy, DataViewRowState.CurrentRows);
            result.Tables.Add((query.mColumns == null) ? view.ToTable(query.mTableName) : view.ToTable(query.mTableName, false, query.mColumns));

            return result;
        }
    }
}

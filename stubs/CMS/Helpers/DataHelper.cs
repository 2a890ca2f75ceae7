// Stand-in for the Kentico CMS API: data helper methods.
using System.Data;
using System.Linq;

namespace CMS.Helpers
{
    /// <summary>
    /// Data helper methods.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Returns true if the data set is null or none of its tables has a row.
        /// </summary>
        public static bool DataSourceIsEmpty(DataSet ds)
        {
            return (ds == null) || ds.Tables.Cast<DataTable>().All(DataSourceIsEmpty);
        }


        /// <summary>
        /// Returns true if the table is null or has no row.
        /// </summary>
        public static bool DataSourceIsEmpty(DataTable dt)
        {
            return (dt == null) || (dt.Rows.Count == 0);
        }
    }
}

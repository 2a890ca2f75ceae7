using System.Collections.Generic;
using System.Data.SqlClient;

namespace ImportToolkit
{
    /// <summary>
    /// Helper class to hold item for the list
    /// </summary>
    public class ListItem
    {
        /// <summary>
        /// Item text
        /// </summary>
        public string Text;
        /// <summary>
        /// Item value
        /// </summary>
        public string Value;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">Item text</param>
        /// <param name="value">Item value</param>
        public ListItem(string text, string value)
        {
            Text = text;
            Value = value;
        }
        /// <summary>
        /// List controls display an item through ToString, so they show Text rather than the type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
    /// <summary>
    /// Holds the options for one import source. For SQL sources, TableName is used before ViewName,
    /// and Query is used only when both are empty.
    /// </summary>
    public class SourceDataSettings
    {
        #region "Constants"
        /// <summary>
        /// Preview sample size
        /// </summary>
        public const int PREVIEW_SIZE = 100;
        #endregion
        #region "Variables"
        private SqlConnection mSourceConnection = null;
        private string mSourceConnectionString = null;
        #endregion
        #region "Properties"
        /// <summary>
        /// Source server
        /// </summary>
        public SqlConnection SourceConnection
        {
            get
            {
                // The connection is created on first read from the current connection string and
                // cached. Later reads return the same instance until the string changes or the
                // connection is replaced.
                if (mSourceConnection == null)
                {
                    mSourceConnection = new SqlConnection(SourceConnectionString);
                }
                return mSourceConnection;
            }
            set
            {
                // An assigned connection is kept until SourceConnectionString is set again, which
                // discards it.
                mSourceConnection = value;
            }
        }
        /// <summary>
        /// Source connection string
        /// </summary>
        public string SourceConnectionString
        {
            get
            {
                return mSourceConnectionString;
            }
            set
            {
                mSourceConnectionString = value;
                // Dropping the cached connection makes the next SourceConnection read build a new
                // one from the new string, so the cache never outlives the string it was built
                // from.
                mSourceConnection = null;
            }
        }
        #endregion
        #region "Fields"
        /// <summary>
        /// Error message holder
        /// </summary>
        public string ErrorMessage = null;
        /// <summary>
        /// Source file
        /// </summary>
        public string SourceFile = null;
        /// <summary>
        /// Source table name
        /// </summary>
        public string TableName = null;
        /// <summary>
        /// Source table/view name
        /// </summary>
        public string ViewName = null;
        /// <summary>
        /// Source WHERE condition
        /// </summary>
        public string Where = null;
        /// <summary>
        /// Source ORDER BY condition
        /// </summary>
        public string OrderBy = null;
        /// <summary>
        /// Query
        /// </summary>
        public string Query = null;
        /// <summary>
        /// Source page start row
        /// </summary>
        public int StartRow = 1;
        /// <summary>
        /// CSV Separator
        /// </summary>
        public char[] CSVSeparator = null;
        /// <summary>
        /// XLSX sheet name
        /// </summary>
        public string XLSXSheetName = null;
        /// <summary>
        /// Source page start column
        /// </summary>
        public int StartColumn = 1;

        /// <summary>
        /// Column names
        /// </summary>
        public List<string> ColumnNames = null;
        #endregion
    }
}

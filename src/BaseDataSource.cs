using System;
using System.Data;

namespace ImportToolkit
{
    /// <summary>
    /// Abstract class representing a source providing the data to be imported.
    /// </summary>
    public abstract class BaseDataSource
    {
        #region "Public methods"

        /// <summary>
        /// Reads data from source. Depending on the source type, the data will be retrieved from different source.
        /// </summary>
        /// <param name="tableName">Name of the table in the returned dataset.</param>
        /// <param name="startRecord">Record number (style of numbering depends on source type).</param>
        /// <param name="maxRecords">Maximum number of records read from source.</param>
        public abstract DataSet GetSourceData(string tableName, int startRecord, int maxRecords);

        #endregion


        #region "Internal properties"

        /// <summary>
        /// Source settings
        /// </summary>
        protected SourceDataSettings Settings { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Base constructor.
        /// </summary>
        protected BaseDataSource(SourceDataSettings settings)
        {
            Settings = settings;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the source as T when it already is one, or else builds a new T from the same
        /// settings. T needs a public constructor that takes only SourceDataSettings. A null source
        /// gives null.
        /// </summary>
        protected static T GetSpecificDataSource<T>(BaseDataSource source) where T : BaseDataSource
        {
            if (source != null)
            {
                if (source is T casted)
                {
                    return casted;
                }
                // The new instance shares the same Settings object, so anything it writes there
                // (such as ColumnNames) is seen by the original source too.
                return (T)Activator.CreateInstance(typeof(T), source.Settings);
            }

            return null;
        }

        #endregion
    }
}

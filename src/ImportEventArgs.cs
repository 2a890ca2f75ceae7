using System.Data;

using CMS.Base;

namespace ImportToolkit
{
    /// <summary>
    /// Import event arguments
    /// </summary>
    public class ImportEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Data row
        /// </summary>
        public DataRow DataRow
        {
            get;
            private set;
        }


        /// <summary>
        /// Ignore the data row
        /// </summary>
        public bool Ignore
        {
            // Ignore, Abort, Retry and RetrySource all start false. Handlers set them to tell the
            // importer what to do with the row.
            get;
            set;
        }


        /// <summary>
        /// Abort event processing
        /// </summary>
        public bool Abort
        {
            get;
            set;
        }


        /// <summary>
        /// Retry saving of the data row
        /// </summary>
        public bool Retry
        {
            get;
            set;
        }


        /// <summary>
        /// Retry loading of the source row
        /// </summary>
        public bool RetrySource
        {
            get;
            set;
        }


        /// <summary>
        /// Sets if the trim long text button should be displayed
        /// </summary>
        public bool ShowTrimButton
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dr">Data row</param>
        public ImportEventArgs(DataRow dr)
        {
            // The row can't be replaced after construction, so handlers change its values in
            // place.
            DataRow = dr;
        }
    }
}

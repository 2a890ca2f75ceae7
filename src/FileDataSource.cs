using System;
using System.Data;
using System.IO;
using System.Net;

using CMS.Helpers;

namespace ImportToolkit
{
    /// <summary>
    /// Provides base for data in the input file. Extends the Base import source.
    /// </summary>
    public abstract class FileDataSource : BaseDataSource
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        protected FileDataSource(SourceDataSettings settings) : base(settings)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns StreamReader of the source file.
        /// </summary>
        public StreamReader GetStreamReader()
        {
            try
            {
                var path = Settings.SourceFile;
                // URLs are read through a web request. Anything else is opened as a local
                // read-only file, with ReadWrite sharing so a file another program holds open for
                // writing can still be read.
                if (ValidationHelper.IsURL(path))
                {
                    var response = WebRequest.Create(path).GetResponse();
                    var stream = response.GetResponseStream();
                    if (stream != null)
                    {
                        return new StreamReader(stream);
                    }
                }
                else
                {
                    return new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                }
            }
            catch (Exception ex)
            {
                // Nothing is thrown: the message goes to Settings.ErrorMessage and an empty reader
                // is returned, so callers just see no lines.
                Settings.ErrorMessage = ex.Message;
            }

            return StreamReader.Null;
        }


        /// <summary>
        /// Ensures that the column name is unique in the given datatable
        /// </summary>
        /// <param name="dt">Datatable to check</param>
        /// <param name="val">Column name to use</param>
        public static string EnsureUniqueColumnName(DataTable dt, string val)
        {
            // An empty name is always numbered: "" gives "Column1", or "Column2" when that is
            // taken. A taken name "Name" gives "Name1".
            var colName = string.IsNullOrEmpty(val) ? "Column" : ValidationHelper.GetCodeName(val);
            if (dt.Columns.Contains(colName) || string.IsNullOrEmpty(val))
            {
                var ind = 1;
                while (dt.Columns.Contains(colName + ind.ToString()))
                {
                    ind++;
                }

                return colName + ind.ToString();
            }

            return ValidationHelper.GetCodeName(val);
        }

        #endregion
    }
}

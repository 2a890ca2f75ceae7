using System;

namespace ImportToolkit
{
    /// <summary>
    /// Object import status.
    /// Time stamp for the imported item and information how it went.
    /// </summary>
    public class ObjectImportStatus
    {
        /// <summary>
        /// Time stamp for the imported item
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Current source row index
        /// </summary>
        public int ObjectIndex { get; set; }

        /// <summary>
        /// Result of the import
        /// </summary>
        public ObjectImportResultEnum Result { get; set; }

        /// <summary>
        /// Returns string information about the import and some statistics
        /// </summary>
        public override string ToString()
        {
            // Prints "[time] Importing item 5..." while the result is Unknown. Otherwise it prints
            // "[time] Importing item 5 (result: x)", where x is the lowercased enum name. The time
            // uses the current culture.
            return String.Format("[{0}] Importing item {1}{2}", TimeStamp, ObjectIndex, (Result != ObjectImportResultEnum.Unknown) ? String.Format(" (result: {0})", Result.ToString().ToLowerInvariant()) : "...");
        }
    }
}

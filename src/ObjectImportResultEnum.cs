namespace ImportToolkit
{
    /// <summary>
    /// Result of the import of one item.
    /// </summary>
    public enum ObjectImportResultEnum
    {
        /// <summary>
        /// Not known yet
        /// </summary>
        Unknown,

        /// <summary>
        /// Imported as a new item
        /// </summary>
        Imported,

        /// <summary>
        /// Existing item updated
        /// </summary>
        Updated,

        /// <summary>
        /// Item skipped
        /// </summary>
        Skipped,

        /// <summary>
        /// Import of the item failed
        /// </summary>
        Failed
    }
}

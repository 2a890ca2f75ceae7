namespace ImportToolkit
{
    /// <summary>
    /// Type of the target data the source data is imported as.
    /// </summary>
    public enum TargetTypeEnum
    {
        /// <summary>
        /// Pages
        /// </summary>
        Documents,

        /// <summary>
        /// Custom table items
        /// </summary>
        CustomTableItems,

        /// <summary>
        /// Form items
        /// </summary>
        BizFormItems,

        /// <summary>
        /// Objects
        /// </summary>
        Objects,

        /// <summary>
        /// Resource strings
        /// </summary>
        ResourceStrings,

        /// <summary>
        /// Object attachments (metafiles)
        /// </summary>
        Metafiles,

        /// <summary>
        /// Page attachments
        /// </summary>
        Attachments
    }
}

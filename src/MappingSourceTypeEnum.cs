namespace ImportToolkit
{
    /// <summary>
    /// Source type of the mapped column.
    /// </summary>
    public enum MappingSourceTypeEnum
    {
        /// <summary>
        /// Source column
        /// </summary>
        Column,

        /// <summary>
        /// Expression (starts with '=')
        /// </summary>
        Expression,

        /// <summary>
        /// Query (starts with '#')
        /// </summary>
        Query
    }
}

using System;

namespace ImportToolkit
{
    /// <summary>
    /// Column mapping (1:1), writes/reads from/to string
    /// provides support for column expression
    /// </summary>
    public class ColumnMapping
    {
        /// <summary>
        /// Default value
        /// </summary>
        private string mDefaultValue;

        /// <summary>
        /// Name of a file used to convert old IDs to new IDs
        /// </summary>
        private string mFKMappingFile;

        /// <summary>
        /// Internal FKMapping instance
        /// </summary>
        FKMapping mFKMapping;

        /// <summary>
        /// Source for the mapped column
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Source type for the mapped column
        /// </summary>
        public MappingSourceTypeEnum SourceType { get; private set; }

        /// <summary>
        /// Default value
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return mDefaultValue;
            }
            set
            {
                mDefaultValue = value;
            }
        }

        /// <summary>
        /// Name of a file used to convert old IDs to new IDs
        /// </summary>
        public string FKMappingFile
        {
            get
            {
                return mFKMappingFile;
            }
            set
            {
                mFKMappingFile = value;
            }
        }

        /// <summary>
        /// FKMapping instance
        /// </summary>
        public FKMapping FKMapping
        {
            get
            {
                // Created on first access and loaded from FKMappingFile only then. Changing
                // FKMappingFile later does not reload it. An empty file name gives an empty
                // mapping.
                if (mFKMapping == null)
                {
                    mFKMapping = new FKMapping();
                    if (!string.IsNullOrEmpty(FKMappingFile))
                    {
                        mFKMapping.LoadFromFile(FKMappingFile);
                    }
                }
                return mFKMapping;
            }
        }

        /// <summary>
        /// Loads expression from text
        /// </summary>
        /// <param name="source">Source text</param>
        public void LoadExpression(string source)
        {
            // A null source is treated as an empty column name.
            if (source == null)
            {
                source = string.Empty;
            }

            // Check expression
            if (source.StartsWith("=", StringComparison.Ordinal))
            {
                Source = source.Substring(1);
                SourceType = MappingSourceTypeEnum.Expression;
                return;
            }

            // Check query
            if (source.StartsWith("#", StringComparison.Ordinal))
            {
                Source = source.Substring(1);
                SourceType = MappingSourceTypeEnum.Query;
                return;
            }

            // A Column source never starts with "=" or "#", so GetExpression returns exactly the
            // text given to LoadExpression.
            Source = source;
            SourceType = MappingSourceTypeEnum.Column;
        }

        /// <summary>
        /// Returns serialized expression string
        /// </summary>
        /// <returns>Serialized expression string</returns>
        public string GetExpression()
        {
            string res = Source;
            switch (SourceType)
            {
                case MappingSourceTypeEnum.Expression:
                    res = "=" + res;
                    break;

                case MappingSourceTypeEnum.Query:
                    res = "#" + res;
                    break;
            }

            return res;
        }
    }
}

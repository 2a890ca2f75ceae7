using System;
using System.Collections.Generic;
using System.Data;

namespace ImportToolkit
{
    /// <summary>
    /// Holds the settings and the state of the import session shared by the wizard steps.
    /// </summary>
    public class ImportToolkitHelper
    {
        #region "Target properties"

        /// <summary>
        /// Target web project
        /// </summary>
        public WebProjectInfo WebProjectInfo { get; set; }

        /// <summary>
        /// Type of the target data
        /// </summary>
        public TargetTypeEnum TargetObjectType { get; set; }

        /// <summary>
        /// Code name of the target site (empty for global objects)
        /// </summary>
        public string TargetSiteName { get; set; }

        /// <summary>
        /// Class name of the target data
        /// </summary>
        public string TargetClassName { get; set; }

        /// <summary>
        /// Code name of the target form
        /// </summary>
        public string BizFormName { get; set; }

        /// <summary>
        /// Object type the imported metafiles are attached to
        /// </summary>
        public string MetaFileObjectType { get; set; }

        /// <summary>
        /// Automatically publish pages under workflow
        /// </summary>
        public bool AutoPublish { get; set; }

        /// <summary>
        /// Import the pages as products
        /// </summary>
        public bool ImportAsProducts { get; set; }

        /// <summary>
        /// Overwrite existing objects
        /// </summary>
        public bool UpdateIfExists { get; set; }

        /// <summary>
        /// Skip existing objects
        /// </summary>
        public bool SkipIfExists { get; set; }

        #endregion


        #region "Source properties"

        /// <summary>
        /// Source data settings
        /// </summary>
        public SourceDataSettings SourceSettings { get; set; } = new SourceDataSettings();

        /// <summary>
        /// Source of the data, built on the source settings
        /// </summary>
        public BaseDataSource DataSource { get; set; }

        /// <summary>
        /// Preview of the source data (table "Preview")
        /// </summary>
        public DataSet SourcePreviewData { get; set; }

        /// <summary>
        /// Column names of the source data
        /// </summary>
        public List<string> ColumnNames
        {
            get
            {
                return SourceSettings.ColumnNames;
            }
            set
            {
                SourceSettings.ColumnNames = value;
            }
        }

        /// <summary>
        /// Last error message
        /// </summary>
        public string ErrorMessage { get; set; }

        #endregion


        #region "Import properties"

        /// <summary>
        /// Only simulate the import
        /// </summary>
        public bool SimulateImport { get; set; }

        /// <summary>
        /// The import was aborted
        /// </summary>
        public bool Aborted { get; set; }

        /// <summary>
        /// Ignore all errors and continue
        /// </summary>
        public bool IgnoreAll { get; set; }

        /// <summary>
        /// Trim long texts to the maximum length of the target field
        /// </summary>
        public bool TrimLongTextToMaxLength { get; set; }

        /// <summary>
        /// Number of imported items
        /// </summary>
        public int TotalImported { get; set; }

        /// <summary>
        /// Number of updated items
        /// </summary>
        public int TotalUpdated { get; set; }

        /// <summary>
        /// Number of skipped items
        /// </summary>
        public int TotalSkipped { get; set; }

        /// <summary>
        /// Number of failed items
        /// </summary>
        public int TotalFailed { get; set; }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the target type of the given lower-cased name.
        /// </summary>
        /// <param name="targetType">Target type name</param>
        public static TargetTypeEnum GetTargetType(string targetType)
        {
            return (TargetTypeEnum)Enum.Parse(typeof(TargetTypeEnum), targetType, true);
        }


        /// <summary>
        /// Loads the preview of the source data. Returns false and sets the error message when the source cannot be read.
        /// </summary>
        public bool LoadPreview()
        {
            ErrorMessage = null;
            SourceSettings.ErrorMessage = null;

            try
            {
                SourcePreviewData = DataSource.GetSourceData("Preview", 0, SourceDataSettings.PREVIEW_SIZE);
            }
            catch (Exception ex)
            {
                ErrorMessage = SourceSettings.ErrorMessage ?? ex.Message;
                return false;
            }

            ErrorMessage = SourceSettings.ErrorMessage;

            return (ErrorMessage == null);
        }


        /// <summary>
        /// Clears the data of one import (source, preview, error, totals and flags); keeps the web project and the target.
        /// </summary>
        public void CleanUp()
        {
            SourceSettings = new SourceDataSettings();
            DataSource = null;
            SourcePreviewData = null;
            ErrorMessage = null;

            SimulateImport = false;
            Aborted = false;
            IgnoreAll = false;
            TrimLongTextToMaxLength = false;

            TotalImported = 0;
            TotalUpdated = 0;
            TotalSkipped = 0;
            TotalFailed = 0;
        }

        #endregion
    }
}

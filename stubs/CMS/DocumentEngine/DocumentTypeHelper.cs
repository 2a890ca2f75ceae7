// Stand-in for the Kentico CMS API: page types (CMS_Class).
using CMS.DataEngine;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Page type helper methods.
    /// </summary>
    public static class DocumentTypeHelper
    {
        /// <summary>
        /// Returns the query over the page type classes.
        /// </summary>
        public static ObjectQuery GetDocumentTypeClasses()
        {
            return new ObjectQuery("CMS_Class").WhereTrue("ClassIsDocumentType");
        }
    }
}

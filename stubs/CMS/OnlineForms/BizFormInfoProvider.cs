// Stand-in for the Kentico CMS API: forms (CMS_Form).
using CMS.DataEngine;

namespace CMS.OnlineForms
{
    /// <summary>
    /// Provides the forms.
    /// </summary>
    public static class BizFormInfoProvider
    {
        /// <summary>
        /// Returns the forms of the given site.
        /// </summary>
        public static ObjectQuery GetBizForms(int siteId)
        {
            return new ObjectQuery("CMS_Form").WhereEquals("FormSiteID", siteId).OrderBy("FormDisplayName");
        }
    }
}

// Stand-in for the Kentico CMS API: a site (CMS_Site).
namespace CMS.SiteProvider
{
    /// <summary>
    /// Site.
    /// </summary>
    public class SiteInfo
    {
        /// <summary>
        /// Provider of the sites.
        /// </summary>
        public static SiteInfoProvider Provider { get; } = new SiteInfoProvider();

        /// <summary>
        /// Site ID.
        /// </summary>
        public int SiteID { get; set; }

        /// <summary>
        /// Site code name.
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// Site display name.
        /// </summary>
        public string SiteDisplayName { get; set; }
    }
}

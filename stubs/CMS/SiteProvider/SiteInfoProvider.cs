// Stand-in for the Kentico CMS API: provides the sites (CMS_Site).
using System;
using System.Data;
using System.Linq;

using CMS.DataEngine;

namespace CMS.SiteProvider
{
    /// <summary>
    /// Provides the sites.
    /// </summary>
    public class SiteInfoProvider
    {
        /// <summary>
        /// Returns the query over all sites.
        /// </summary>
        public ObjectQuery Get()
        {
            return new ObjectQuery("CMS_Site");
        }


        /// <summary>
        /// Returns the site of the given code name, or null.
        /// </summary>
        public SiteInfo Get(string siteName)
        {
            DataSet ds = Get();
            return ds.Tables[0].Rows.Cast<DataRow>()
                .Where(dr => string.Equals((string)dr["SiteName"], siteName, StringComparison.OrdinalIgnoreCase))
                .Select(dr => new SiteInfo { SiteID = (int)dr["SiteID"], SiteName = (string)dr["SiteName"], SiteDisplayName = (string)dr["SiteDisplayName"] })
                .FirstOrDefault();
        }
    }
}

// Stand-in for the Kentico CMS API: the context of the web application that the API works on.
namespace CMS.Base
{
    /// <summary>
    /// System context.
    /// </summary>
    public static class SystemContext
    {
        /// <summary>
        /// Physical path of the web application; its App_Data/CMS.xml holds the stand-in's database.
        /// </summary>
        public static string WebApplicationPhysicalPath { get; set; }
    }
}

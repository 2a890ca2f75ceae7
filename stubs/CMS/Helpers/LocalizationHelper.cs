// Stand-in for the Kentico CMS API: resource string files of the web project.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CMS.Helpers
{
    /// <summary>
    /// Localization helper methods.
    /// </summary>
    public static class LocalizationHelper
    {
        /// <summary>
        /// Returns the existing resource files of the web project for the culture: CMSResources/CMS.resx and CMSResources/CMS.[culture].resx.
        /// </summary>
        /// <param name="culture">Culture code</param>
        /// <param name="webProjectPath">Path of the web project</param>
        public static string[] GetResourceFilePaths(string culture, string webProjectPath)
        {
            var folder = Path.Combine(webProjectPath, "CMSResources");
            var files = new List<string> { Path.Combine(folder, "CMS.resx") };
            if (!string.IsNullOrEmpty(culture))
            {
                files.Add(Path.Combine(folder, "CMS." + culture + ".resx"));
            }

            return files.Where(File.Exists).ToArray();
        }
    }
}

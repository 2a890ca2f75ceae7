// Stand-in for the Kentico CMS API: reads resource strings from .resx files.
using System.Collections.Generic;
using System.Xml.Linq;

namespace CMS.Helpers
{
    /// <summary>
    /// Resource manager reading the strings of the given .resx files; a later file overrides an earlier one.
    /// </summary>
    public class FileResourceManager
    {
        private readonly Dictionary<string, string> mStrings = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Loads the resource files.
        /// </summary>
        /// <param name="paths">Paths of the .resx files, the general one first</param>
        /// <param name="culture">Culture code</param>
        public FileResourceManager(string[] paths, string culture)
        {
            foreach (var path in paths)
            {
                foreach (var data in XDocument.Load(path).Root.Elements("data"))
                {
                    mStrings[(string)data.Attribute("name")] = (string)data.Element("value");
                }
            }
        }


        /// <summary>
        /// Returns the string of the given key, or null.
        /// </summary>
        public string GetString(string key)
        {
            string value;
            return mStrings.TryGetValue(key, out value) ? value : null;
        }
    }
}

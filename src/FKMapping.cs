using System.Collections;
using System.IO;
using System.Xml;

namespace ImportToolkit
{
    /// <summary>
    /// Foreign key mapping remap old keys to new keys. Can be loaded from and written to the file.
    /// </summary>
    public class FKMapping
    {
        /// <summary>
        /// Mapping
        /// </summary>
        Hashtable mapping = new Hashtable();


        /// <summary>
        /// Gets or sets value identified by old ID.
        /// </summary>
        /// <param name="oldId">Old ID lookup index</param>
        public int this[int oldId]
        {
            get
            {
                // An old ID with no mapping reads as 0.
                return CMS.Helpers.ValidationHelper.GetInteger(mapping[oldId], 0);
            }
            set
            {
                mapping[oldId] = value;
            }
        }


        /// <summary>
        /// Saves all the mapping to file.
        /// </summary>
        /// <param name="path">Path to the file</param>
        public void SaveToFile(string path)
        {
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // Creates the file at path, or overwrites it.
            var wr = XmlWriter.Create(path, settings);

            wr.WriteStartDocument();
            wr.WriteStartElement("mappings");

            // Hashtable enumeration order is not defined, so the order of map elements can differ
            // between saves.
            foreach (DictionaryEntry de in mapping)
            {
                wr.WriteStartElement("map");
                wr.WriteStartElement("old");
                wr.WriteValue(de.Key);
                wr.WriteEndElement();

                wr.WriteStartElement("new");
                wr.WriteValue(de.Value);
                wr.WriteEndElement();

                wr.WriteEndElement();

            }

            wr.WriteEndElement();
            wr.WriteEndDocument();

            wr.Close();
        }


        /// <summary>
        /// Loads mapping from file
        /// </summary>
        /// <param name="path">Path to the file</param>
        public void LoadFromFile(string path)
        {
            // Entries are cleared first, so a missing file leaves an empty mapping rather than the
            // previous one.
            mapping.Clear();
            if (File.Exists(path))
            {
                var rd = XmlReader.Create(new StreamReader(path), new XmlReaderSettings { CloseInput = true });
                // Each "old" element is paired with the next "new" element. A repeated old ID
                // keeps its last value, and non-integer content throws.
                while (rd.ReadToFollowing("old"))
                {
                    var oldId = (int)rd.ReadElementContentAs(typeof(int), null);
                    if (rd.ReadToFollowing("new"))
                    {
                        var newId = (int)rd.ReadElementContentAs(typeof(int), null);
                        mapping[oldId] = newId;
                    }
                }
                rd.Close();
            }
        }
    }
}

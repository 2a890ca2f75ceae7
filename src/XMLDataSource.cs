using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Xml;

using CMS.Helpers;
using CMS.Base;
using CMS.ImportExport;

namespace ImportToolkit
{
    /// <summary>
    /// Data import from XML
    /// </summary>
    public class XMLDataSource : FileDataSource
    {
        #region "Public methods"

        /// <summary>
        /// Constructor which defines the settings object
        /// </summary>
        public XMLDataSource(SourceDataSettings settings) : base(settings) { }


        /// <summary>
        /// Returns importable data from selected file
        /// </summary>
        /// <param name="tableName">Table name to set for the result data table</param>
        /// <param name="startRecord">Start record index</param>
        /// <param name="maxRecords">Maximum number of records to fetch</param>
        public override DataSet GetSourceData(string tableName, int startRecord, int maxRecords)
        {
            DataSet ds = new DataSet();
            // With no matching element or maxRecords <= 0, the set still holds one empty table
            // named tableName.
            ds.Tables.Add(tableName);

            // Process data by XML reader
            using (XmlReader xml = new XmlTextReader(GetStreamReader()) { XmlResolver = null })
            {
                // Get first occurrence of the table name
                if (!xml.ReadToFollowing(Settings.TableName) || (maxRecords <= 0))
                {
                    // No records
                    return ds;
                }

                // Ignore start records
                for (int i = 0; i < startRecord; i++)
                {
                    // ReadToFollowing finds the next element of that name at any depth, so a
                    // nested element with the table's name counts as a record too.
                    if (!xml.ReadToFollowing(Settings.TableName))
                    {
                        // No more records
                        xml.Close();
                        return ds;
                    }
                }

                DataTable result = ds.Tables[0];
                int processed = 0;

                // Import data row by row ...
                do
                {
                    DataRow dr = result.NewRow();

                    // An empty element has its data only in the attributes
                    bool emptyElement = xml.IsEmptyElement;

                    // First process attributes
                    if (xml.HasAttributes)
                    {
                        while (xml.MoveToNextAttribute())
                        {
                            ProcessElement(xml, result, dr);
                        }
                    }

                    if (!emptyElement)
                    {
                        // From an attribute or the start tag, this steps to the element's first
                        // child node.
                        xml.Read();
                    }

                    while (!emptyElement && !xml.EOF)
                    {
                        if (xml.NodeType == XmlNodeType.Element)
                        {
                            // ReadInnerXml inside ProcessElement already moves past the child, so
                            // no Read follows. One would skip the next sibling.
                            ProcessElement(xml, result, dr);
                        }
                        else if ((xml.NodeType == XmlNodeType.EndElement) && (xml.Name == Settings.TableName))
                        {
                            break;
                        }
                        else
                        {
                            xml.Read();
                        }
                    }

                    // Columns are added as names first appear, so earlier rows hold DBNull in
                    // columns added later.
                    result.Rows.Add(dr);
                    processed++;
                }
                while (xml.ReadToFollowing(Settings.TableName) && (processed < maxRecords));
            }

            return ds;
        }


        /// <summary>
        /// Gets part of source XML file to preview
        /// </summary>
        /// <param name="source">Data source</param>
        /// <returns>First 100KB of file</returns>
        public static string GetPreview(BaseDataSource source)
        {
            var xmlSource = BaseDataSource.GetSpecificDataSource<XMLDataSource>(source);
            if (xmlSource != null)
            {

                // Take 100KB long preview and reformat it
                char[] chars = new char[100 * 1024];

                using (StreamReader sr = xmlSource.GetStreamReader())
                {
                    int start = 0;
                    int remaining = chars.Length;

                    while (!sr.EndOfStream && remaining > 0)
                    {
                        // Read may return fewer characters than asked, so the loop keeps filling
                        // from where the last read stopped.
                        int read = sr.Read(chars, start, remaining);

                        if (read <= 0)
                        {
                            break;
                        }

                        remaining -= read;
                        start += read;
                    }

                    // Only the filled part is used, so a short file carries no trailing null
                    // characters.
                    string precontent = HTMLHelper.ReformatHTML(new string(chars).Substring(0, start), "\t", Int32.MaxValue);
                    if (!sr.EndOfStream)
                    {
                        precontent += "...";
                    }

                    return precontent;
                }
            }
            else
            {
                // Not XML data source
                return null;
            }
        }


        /// <summary>
        /// Gets all the tables defined in the XML file
        /// </summary>
        /// <param name="source">Data source</param>
        public static List<string> GetTables(BaseDataSource source)
        {
            List<string> tables = new List<string>();
            var xmlSource = BaseDataSource.GetSpecificDataSource<XMLDataSource>(source);
            if (xmlSource != null)
            {
                XmlReader xml = null;
                try
                {
                    xml = new XmlTextReader(xmlSource.GetStreamReader()) { XmlResolver = null };

                    // Find the proper data level
                    xml.ReadToFollowing("NewDataSet");

                    // If no NewDataSet element find the first element
                    if (xml.Name != "NewDataSet")
                    {
                        xml.Close();
                        xml = new XmlTextReader(xmlSource.GetStreamReader()) { XmlResolver = null };

                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                break;
                            }
                        }
                    }

                    int level = 0;
                    while (xml.Read())
                    {
                        switch (xml.NodeType)
                        {
                            // Element node
                            case XmlNodeType.Element:
                                // If the element is empty (doesn't have a node value) => don't increase the level
                                level = xml.IsEmptyElement ? 1 : 0;
                                break;

                            // End element node
                            case XmlNodeType.EndElement:
                                // Data level reached
                                if (++level == 2)
                                {
                                    string tableName = xml.Name;
                                    if (!tables.Contains(tableName))
                                    {
                                        tables.Add(tableName);
                                    }
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors are kept for display, and the names found up to that point are
                    // still returned.
                    xmlSource.Settings.ErrorMessage = ex.Message;
                }
                finally
                {
                    if (xml != null)
                    {
                        xml.Close();
                    }
                }
            }

            return tables;
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Process current element within XML reader (node value or attribute)
        /// and setups the corresponding data row
        /// </summary>
        /// <param name="xml">XML reader</param>
        /// <param name="dt">Data table</param>
        /// <param name="dr">Data row</param>
        private void ProcessElement(XmlReader xml, DataTable dt, DataRow dr)
        {
            string el = xml.Name;
            // On an attribute this gives its value. On an element it gives the inner markup and
            // moves the reader past the element.
            string val = HttpUtility.HtmlDecode(xml.ReadInnerXml());
            
            // Remove the CDATA fence if present
            if (val.StartsWithCSafe("<![CDATA[") && val.EndsWithCSafe("]]>"))
            {
                // 9 and 12 are the lengths of "<![CDATA[" and of both fences together.
                // "<![CDATA[abc]]>" gives "abc". This applies only when the whole value is one
                // CDATA section.
                val = val.Substring(9, val.Length - 12);
            }

            // Create missing columns
            if (!dt.Columns.Contains(el))
            {
                dt.Columns.Add(new DataColumn(el, typeof(string)));
            }

            // An attribute and a child element with the same name share a column, and the later
            // one read wins.
            dr[el] = val;
        }

        #endregion
    }
}

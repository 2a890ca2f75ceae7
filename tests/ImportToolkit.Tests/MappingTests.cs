/*
 * Tests the column mapping in three ways. It parses a mapping expression into a source type and
 * source and writes it back. It reads foreign key pairs from a file saved by FKMapping. It formats
 * the import status line before and after a result is set.
 */
using System;
using System.IO;

using Xunit;

namespace ImportToolkit.Tests
{
    /// <summary>
    /// Column mapping expressions, FK mapping files and the import status line.
    /// </summary>
    public class MappingTests
    {
        /// <summary>
        /// A leading "=" gives Expression and a leading "#" gives Query, each with the prefix
        /// stripped from Source, while a plain name gives Column with the whole text; GetExpression
        /// must add the prefix back so that the round trip equals the input.
        /// </summary>
        [Theory]
        [InlineData("Name", MappingSourceTypeEnum.Column, "Name")]
        [InlineData("=Name + ' ' + City", MappingSourceTypeEnum.Expression, "Name + ' ' + City")]
        [InlineData("#SELECT UserID FROM CMS_User", MappingSourceTypeEnum.Query, "SELECT UserID FROM CMS_User")]
        public void Expression_is_loaded_and_serialized_back(string expression, MappingSourceTypeEnum sourceType, string source)
        {
            var mapping = new ColumnMapping();
            mapping.LoadExpression(expression);

            Assert.Equal(sourceType, mapping.SourceType);
            Assert.Equal(source, mapping.Source);
            Assert.Equal(expression, mapping.GetExpression());
        }


        [Fact]
        public void FK_mapping_file_is_saved_and_loaded_by_the_column_mapping()
        {
            // A GUID file name in the temp folder keeps runs from writing to the same file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            var fkMapping = new FKMapping();
            fkMapping[5] = 50;
            fkMapping[7] = 70;
            fkMapping.SaveToFile(path);

            // Setting only FKMappingFile is enough for FKMapping to return the saved pairs; key 9
            // was never stored and reads as 0.
            var mapping = new ColumnMapping { FKMappingFile = path };

            Assert.Equal(50, mapping.FKMapping[5]);
            Assert.Equal(70, mapping.FKMapping[7]);
            Assert.Equal(0, mapping.FKMapping[9]);

            // Loading leaves the file free to be saved again
            mapping.FKMapping.SaveToFile(path);
        }


        [Fact]
        public void Import_status_shows_the_result_once_known()
        {
            var status = new ObjectImportStatus { TimeStamp = new DateTime(2026, 12, 11, 10, 30, 0), ObjectIndex = 7 };
            // Only the text after "]" is compared, because the start carries the formatted time
            // stamp; without a result the line ends in "...", and once Result is set it ends in
            // the result in lower case.
            Assert.EndsWith("] Importing item 7...", status.ToString());

            status.Result = ObjectImportResultEnum.Updated;
            Assert.EndsWith("] Importing item 7 (result: updated)", status.ToString());
        }
    }
}

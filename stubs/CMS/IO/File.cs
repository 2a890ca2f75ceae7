// Stand-in for the Kentico CMS API: file operations over the local file system.
namespace CMS.IO
{
    /// <summary>
    /// File operations.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// Creates or overwrites the file with the given text.
        /// </summary>
        public static void WriteAllText(string path, string contents)
        {
            System.IO.File.WriteAllText(path, contents);
        }
    }
}

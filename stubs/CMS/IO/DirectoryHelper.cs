// Stand-in for the Kentico CMS API: directory helper methods over the local file system.
using System;
using System.IO;

namespace CMS.IO
{
    /// <summary>
    /// Directory helper methods.
    /// </summary>
    public static class DirectoryHelper
    {
        /// <summary>
        /// Returns true if the folder of the given path allows the requested operations; tries them on a test file.
        /// </summary>
        /// <param name="path">Path of a file in the folder to check</param>
        /// <param name="checkRead">Check reading</param>
        /// <param name="checkWrite">Check writing</param>
        /// <param name="checkDelete">Check deleting</param>
        /// <param name="checkModify">Check modifying</param>
        public static bool CheckPermissions(string path, bool checkRead, bool checkWrite, bool checkDelete, bool checkModify)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            var testFile = Path.Combine(folder, "__permissions_" + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                if (checkRead)
                {
                    Directory.GetFiles(folder);
                }
                if (checkWrite || checkDelete || checkModify)
                {
                    System.IO.File.WriteAllText(testFile, "");
                    System.IO.File.Delete(testFile);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

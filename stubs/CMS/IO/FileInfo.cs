// Stand-in for the Kentico CMS API: information about a file of the local file system.
namespace CMS.IO
{
    /// <summary>
    /// File information.
    /// </summary>
    public class FileInfo
    {
        private readonly System.IO.FileInfo mFileInfo;


        /// <summary>
        /// Full path of the file.
        /// </summary>
        public string FullName
        {
            get
            {
                return mFileInfo.FullName;
            }
        }


        /// <summary>
        /// Returns true if the file exists.
        /// </summary>
        public bool Exists
        {
            get
            {
                mFileInfo.Refresh();
                return mFileInfo.Exists;
            }
        }


        private FileInfo(string path)
        {
            mFileInfo = new System.IO.FileInfo(path);
        }


        /// <summary>
        /// Creates the file information for the given (relative or absolute) path.
        /// </summary>
        public static FileInfo New(string path)
        {
            return new FileInfo(path);
        }
    }
}

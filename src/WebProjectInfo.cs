namespace ImportToolkit
{
    /// <summary>
    /// Target web project of the import.
    /// </summary>
    public class WebProjectInfo
    {
        /// <summary>
        /// Physical path of the web project folder
        /// </summary>
        public string WebProjectPath { get; set; }
    }
}

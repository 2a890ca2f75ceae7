// Stand-in for the Kentico CMS API: information about an object type (table ObjectTypeInfo).
namespace CMS.DataEngine
{
    /// <summary>
    /// Object type information.
    /// </summary>
    public class ObjectTypeInfo
    {
        /// <summary>
        /// True if objects of the type can have metafiles.
        /// </summary>
        public bool HasMetaFiles { get; set; }
    }
}

// Stand-in for the Kentico CMS API: the registered object types (table ObjectTypeInfo).
using System;
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Object type manager.
    /// </summary>
    public static class ObjectTypeManager
    {
        /// <summary>
        /// Returns the information of the given object type, or null when the type is not registered.
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="exceptionIfNotFound">Throw an exception when the type is not registered (the toolkit never asks for it)</param>
        public static ObjectTypeInfo GetTypeInfo(string objectType, bool exceptionIfNotFound)
        {
            var row = CMSDatabase.GetTable("ObjectTypeInfo").Rows.Cast<DataRow>()
                .FirstOrDefault(dr => string.Equals((string)dr["ObjectType"], objectType, StringComparison.OrdinalIgnoreCase));

            return (row == null) ? null : new ObjectTypeInfo { HasMetaFiles = (bool)row["HasMetaFiles"] };
        }
    }
}

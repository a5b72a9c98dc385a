using System;
using System.Reflection;

namespace ElleRen.Synchro.Synchronization
{
    public static class TypeExtensions
    {
        /// <summary>
        /// A getter of the property for objects of this type.
        /// </summary>
        public static Func<object, object> PropertyGet(this Type type, PropertyInfo property)
        {
            return item => property.GetValue(item);
        }
    }
}

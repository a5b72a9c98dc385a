using System;
using System.Reflection;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Sets a field to the object that a reference names, once the deserializer's map holds it.
    /// </summary>
    public class PendingLoader : IPendingLoader
    {
        private readonly string uniqueId;
        private readonly FieldInfo field;
        private readonly object target;

        public DateTime CreationDate { get; } = DateTime.Now;

        public PendingLoader(string uniqueId, FieldInfo field, object target)
        {
            this.uniqueId = uniqueId;
            this.field = field;
            this.target = target;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            if (!TryResolve(deserializer, uniqueId, out object value)) return false;
            field.SetValue(target, deserializer.ConvertValue(value, field.FieldType));
            return true;
        }

        /// <summary>
        /// Looks the id up in the deserializer's map; a null id stands for a value that was no
        /// reference, which is kept as it is.
        /// </summary>
        internal static bool TryResolve(ObjectDeserializer deserializer, string uniqueId, out object value, object current = null)
        {
            value = uniqueId == null ? current : deserializer.SerializationMap?.Get(uniqueId);
            return uniqueId == null || value != null;
        }
    }
}

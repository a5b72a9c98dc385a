/*
 * Adds one referenced object to a collection that is filled through a public Add method, once the
 * deserializer's map holds that object.
 */
using System;
using System.Linq;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Adds the referenced object to a collection through its Add method.
    /// </summary>
    public class OtherEnumerationPendingLoader : IPendingLoader
    {
        private readonly string uniqueId;
        private readonly Type type;
        private readonly object collection;

        public DateTime CreationDate { get; } = DateTime.Now;

        public OtherEnumerationPendingLoader(string uniqueId, Type type, object collection)
        {
            this.uniqueId = uniqueId;
            this.type = type;
            this.collection = collection;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            if (!PendingLoader.TryResolve(deserializer, uniqueId, out object value)) return false;
            // Add is looked up by name on the stored type, and its first parameter gives the
            // target type. The resolved object goes through ConvertValue to fit that type before
            // the call.
            var addMethod = type.GetMethod("Add");
            Type parameterType = addMethod.GetParameters().First().ParameterType;
            addMethod.Invoke(collection, new object[] { deserializer.ConvertValue(value, parameterType) });
            return true;
        }
    }
}

/*
 * Defers one array element until the object named by uniqueId can be resolved. TryLoad returns
 * false and changes nothing while PendingLoader.TryResolve fails; once it succeeds, the value goes
 * in at the indices that GetArrayIndices derives from the flat itemIndex.
 */
using System;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Fills the item of a multi-dimensional array whose position in row-major order is itemIndex.
    /// </summary>
    public class ArrayPendingLoader : IPendingLoader
    {
        private readonly string uniqueId;
        private readonly int itemIndex;
        private readonly Array array;

        /// <summary>
        /// Local time when the loader was built.
        /// </summary>
        public DateTime CreationDate { get; } = DateTime.Now;

        public ArrayPendingLoader(string uniqueId, int itemIndex, Array array)
        {
            this.uniqueId = uniqueId;
            this.itemIndex = itemIndex;
            this.array = array;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            if (!PendingLoader.TryResolve(deserializer, uniqueId, out object value)) return false;
            array.SetValue(value, ObjectDeserializer.GetArrayIndices(array, itemIndex));
            return true;
        }
    }
}

/*
 * Converts an object graph into a tree of SerializedObject nodes and returns it as deflated bytes.
 * Serialize clears the per-call cache, builds the root with ToSerializedObject, writes it through
 * SerializedObject.Save and compresses the result. ToSerializedObject recurses through
 * dictionaries, collections and synchronized fields. WithType records every non-primitive node in
 * the cache before its children are built, so shared and cyclic objects map to one node, which the
 * writer then emits as a back reference. A field's wire index and a type's code come from
 * GetAllFields and TypeCodes.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Turns an object tree into SerializedObjects and writes them deflated, the form that
    /// ObjectDeserializer reads. Given a map, a synchronizable object that the map registered at or
    /// before the timestamp goes as a reference by id; the root (and with serializeItems, the items
    /// of a root collection) always goes whole. Enumerations and the serializable values of the
    /// framework (colors, fonts, images ...) go as binary data.
    /// </summary>
    public class ObjectSerializer
    {
        /// <summary>
        /// Per-type field lists shared by all instances. The index written for a field depends only
        /// on the order in which its type and base types declare their fields.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> fieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();
        private readonly SerializationMap map;
        /// <summary>
        /// Maps each object already converted in the current call to its node, by reference
        /// identity. When two fields hold one object, or a cycle leads back to an ancestor, the
        /// node is reused instead of being built again.
        /// </summary>
        private readonly Dictionary<object, SerializedObject> cache = new Dictionary<object, SerializedObject>(SerializationMapBuilder.ReferenceComparer.Instance);

        /// <summary>
        /// Keys are assembly-qualified or full type names. A matching entry puts its integer code
        /// on the wire in place of the type name.
        /// </summary>
        public Dictionary<string, int> TypeCodes { get; set; } = new Dictionary<string, int>();

        public ObjectSerializer()
        {
        }

        public ObjectSerializer(SerializationMap map)
        {
            this.map = map;
        }

        /// <summary>
        /// A null root gives null, not an empty buffer. The root is built whole even when the map
        /// already holds it by id, and serializeItems extends that to the items of a root array or
        /// collection.
        /// </summary>
        public byte[] Serialize(object obj, long timestamp, bool serializeItems = false)
        {
            if (obj == null) return null;
            // The cache only covers one call; nodes left from a previous call would carry that
            // call's reference-or-whole decisions.
            cache.Clear();
            SerializedObject root = ToSerializedObject(obj, timestamp, true, serializeItems);
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // Disposing the writer closes the memory stream, but ToArray still returns its
                    // bytes.
                    root.Save(writer);
                }
                return Compress(stream.ToArray());
            }
        }

        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The deflate stream is disposed before ToArray so that its final compressed block
                // is flushed into the buffer.
                using (DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Compress))
                {
                    deflateStream.Write(data, 0, data.Length);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Strings, the listed primitives and DateTime become their own node types and are never
        /// cached, so each occurrence is written separately. Every other value is checked against
        /// the cache first, so whichever form an object got on its first visit, reference or whole,
        /// is reused on later paths.
        /// </summary>
        private SerializedObject ToSerializedObject(object value, long timestamp, bool whole = false, bool wholeItems = false)
        {
            switch (value)
            {
                case null: return null;
                case string s: return new SerializedObjectString(s);
                case bool b: return new SerializedObjectBool(b);
                case byte b: return new SerializedObjectByte(b);
                case short s: return new SerializedObjectInt16(s);
                case int i: return new SerializedObjectInt32(i);
                case long l: return new SerializedObjectInt64(l);
                case decimal d: return new SerializedObjectDecimal(d);
                case float f: return new SerializedObjectSingle(f);
                case double d: return new SerializedObjectDouble(d);
                case DateTime d: return new SerializedObjectDateTime(d);
            }
            if (cache.TryGetValue(value, out SerializedObject known)) return known;
            Type type = value.GetType();
            if (IsLeaf(type))
            {
                // A leaf type that is not serializable yields a null node, so the value is written
                // as null.
                if (!type.IsSerializable) return null;
                using (MemoryStream stream = new MemoryStream())
                {
                    // BinaryFormatter writes the whole value, such as an enum or a framework
                    // struct, as opaque bytes in a SerializedObjectData node.
                    new BinaryFormatter().Serialize(stream, value);
                    return WithType(new SerializedObjectData { Data = stream.ToArray() }, type, value);
                }
            }
            string uniqueId = (value as ISynchronizable)?.ObjectUniqueID;
            // A known object goes as its id only when it is not forced whole and the map
            // registered it no later than this timestamp. Registered at 5 and serialized at 7, it
            // becomes a reference; registered at 9, it is written in full. Objects without an id,
            // or with no map, are always written in full.
            if (!whole && map != null && map.Contains(uniqueId) && map.GetTimestamp(uniqueId) <= timestamp)
            {
                return WithType(new SerializedObjectReference { UniqueId = uniqueId }, type, value);
            }
            if (value is IDictionary dictionary)
            {
                // Keys and values are never forced whole, so a synchronizable key or value that is
                // already in the map goes as a reference.
                var result = WithType(new SerializedObjectDictionary { Keys = new List<SerializedObject>(), Values = new List<SerializedObject>() }, type, value);
                foreach (DictionaryEntry entry in dictionary)
                {
                    result.Keys.Add(ToSerializedObject(entry.Key, timestamp));
                    result.Values.Add(ToSerializedObject(entry.Value, timestamp));
                }
                return result;
            }
            // An enumerable counts as a collection only if it is an array or has a public Add
            // method. Other enumerables fall through to the field walk below.
            if (value is IEnumerable items && (value is Array || type.GetMethod("Add") != null))
            {
                var result = WithType(new SerializedObjectArray(), type, value);
                // Only arrays of rank 2 or more record their lengths. foreach then yields the
                // items in row-major order, so a 2x3 array gives Lengths [2, 3] and six items.
                if (value is Array array && array.Rank > 1)
                {
                    result.Lengths = new List<int>();
                    for (int rank = 0; rank < array.Rank; rank++) result.Lengths.Add(array.GetLength(rank));
                }
                // wholeItems applies to this level only; the items' own children are converted
                // with the defaults.
                foreach (object item in items) result.Items.Add(ToSerializedObject(item, timestamp, wholeItems));
                return result;
            }
            var serialized = WithType(new SerializedObject { UniqueId = uniqueId }, type, value);
            FieldInfo[] fields = GetAllFields(type);
            // i counts every field from GetAllFields, skipped ones included, so a field's index
            // stays its position in the type even when earlier fields are not sent. short matches
            // the Int16 index written on the wire.
            for (short i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                if (!IsSynchronized(field)) continue;
                var custom = (CustomSerializationAttribute)field.GetCustomAttribute(typeof(CustomSerializationAttribute), true);
                if (custom != null)
                {
                    // A new writer of the attribute's Serializer type is created for each field,
                    // and it turns the field's value into the string stored in the custom
                    // property.
                    var writer = (ICustomSerializationWriter)Activator.CreateInstance(custom.Serializer);
                    serialized.Fields.Add(new SerializedCustomObjectProperty(i, writer.GetSerializedData(field.GetValue(value))));
                }
                else
                {
                    serialized.Fields.Add(new SerializedObjectProperty(i, ToSerializedObject(field.GetValue(value), timestamp)));
                }
            }
            return serialized;
        }

        /// <summary>
        /// Sets the type code or name, and remembers the object so that a second path to it writes
        /// the same SerializedObject.
        /// </summary>
        private T WithType<T>(T serialized, Type type, object value) where T : SerializedObject
        {
            // The assembly-qualified name is tried before the full name, so the table may key a
            // type either way. With no match, the node carries the assembly-qualified name, and
            // the header writes that name only when the code is 0.
            if (TypeCodes.TryGetValue(type.AssemblyQualifiedName, out int code) || TypeCodes.TryGetValue(type.FullName, out code))
            {
                serialized.TypeCode = code;
            }
            else
            {
                serialized.Type = type.AssemblyQualifiedName;
            }
            // Caching happens before the caller fills the node's fields or items, which is what
            // lets a cycle back to this object find it.
            cache[value] = serialized;
            return serialized;
        }

        /// <summary>
        /// Values that are written whole as binary data and hold nothing to walk: enumerations, the
        /// primitives that have no serialized form of their own, and the framework's other
        /// non-collection, non-generic types.
        /// </summary>
        internal static bool IsLeaf(Type type)
        {
            // string, decimal and DateTime are listed although ToSerializedObject handles them
            // first, so SerializationMapBuilder also skips them. A framework type is a leaf only
            // if it is not generic, not an array and not enumerable, so List<T> or KeyValuePair<,>
            // are walked.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || IsSystemType(type) && !type.IsGenericType && !type.IsArray && !typeof(IEnumerable).IsAssignableFrom(type);
        }

        internal static bool IsSystemType(Type type)
        {
            // A type counts as a framework type when it comes from the core library's assembly or
            // its namespace starts with System.
            return type.Assembly == typeof(object).Assembly || (type.Namespace ?? "").StartsWith("System");
        }

        internal static bool IsSynchronized(FieldInfo field)
        {
            // Fields marked NonSerialized or NonSynchronized, delegate fields such as event
            // backing fields, and ObjectChangeNotifier fields are neither sent nor walked.
            return !field.IsNotSerialized && !field.IsDefined(typeof(NonSynchronizedAttribute), true)
                && !typeof(Delegate).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(ObjectChangeNotifier);
        }

        /// <summary>
        /// The instance fields of the type and its base types, base first; a field's position here is
        /// its index on the wire.
        /// </summary>
        public static FieldInfo[] GetAllFields(Type type)
        {
            // For class B : A, the levels become [object's, A's, B's] and the result lists fields
            // in that order. Adding a field to a base type therefore shifts the index of every
            // derived field.
            return fieldCache.GetOrAdd(type, t =>
            {
                var levels = new List<FieldInfo[]>();
                for (Type current = t; current != null; current = current.BaseType)
                {
                    levels.Insert(0, current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                }
                var fields = new List<FieldInfo>();
                foreach (FieldInfo[] level in levels) fields.AddRange(level);
                return fields.ToArray();
            });
        }

        public static PropertyInfo[] GetAllProperties(Type type)
        {
            // Not cached, unlike GetAllFields.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}

/*
 * Rebuilds live object graphs from deflate-compressed byte payloads. Deserialize inflates the
 * bytes and reads a SerializedObject tree. ConvertToRealObjects then sends each node, by its
 * concrete kind, to the dictionary, array or collection, reference, primitive or plain-object
 * handler. A per-instance cache maps serialized nodes to the objects built for them, and an
 * optional SerializationMap lets synchronizable objects be updated in place by UniqueId instead of
 * recreated. References that cannot be resolved during conversion are queued as pending loaders;
 * Deserialize runs these once the whole tree is converted, and loaders that fail stay queued.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Instances keep state between calls: no method here clears the node cache or the field cache,
    /// so one deserializer reused across payloads still holds objects and loaders from earlier
    /// calls.
    /// </summary>
    public class ObjectDeserializer
    {
        /// <summary>
        /// Maps each converted serialized node to its live object. Entries are added before fields
        /// or items are filled in, so a cycle that leads back to the same node gets the partly
        /// built instance instead of recursing forever.
        /// </summary>
        private Dictionary<SerializedObject, object> cache = new Dictionary<SerializedObject, object>();
        /// <summary>
        /// Per-type field lists from ObjectSerializer.GetAllFields; ProcessFields indexes into them
        /// with each serialized field's Index, so their order must match the one used when
        /// serializing.
        /// </summary>
        private Dictionary<Type, List<FieldInfo>> typeCache = new Dictionary<Type, List<FieldInfo>>();
        private Dictionary<Type, object> singletons = new Dictionary<Type, object>();
        private string stringTypeName;

        /// <summary>
        /// Table from numeric type code to type name, used by GetTypeName when a node carries no
        /// explicit type name; assigning it replaces the whole table.
        /// </summary>
        public Dictionary<int, string> TypeCodes
        {
            get { return typeCodes; }
            set { typeCodes = value; }
        }

        /// <summary>
        /// Returns the live list, so callers register converters by adding to it; order matters
        /// because ConvertValue applies only the first converter that accepts a value.
        /// </summary>
        public List<ITypeConverter> Converters
        {
            get { return converters; }
        }

        private Dictionary<int, string> typeCodes = new Dictionary<int, string>();
        private List<ITypeConverter> converters = new List<ITypeConverter>();
        /// <summary>
        /// Deferred assignments for references that were unresolved when met; filled during
        /// conversion and drained by PerformPendingLoaders.
        /// </summary>
        private List<IPendingLoader> pendingLoaders = new List<IPendingLoader>();

        public ObjectDeserializer()
        {
            stringTypeName = typeof(string).FullName;
        }

        /// <summary>
        /// With a map, synchronizable objects already known by UniqueId are updated in place rather
        /// than recreated.
        /// </summary>
        public ObjectDeserializer(SerializationMap map) : this()
        {
            SerializationMap = map;
        }

        /// <summary>
        /// A null payload returns null without running any pending loaders. The targetObject, when
        /// given, becomes the root instance only in the handlers that honour it: plain objects,
        /// dictionaries and non-array collections.
        /// </summary>
        public object Deserialize(byte[] serializedObjectData, long timestamp, object targetObject = null)
        {
            object ret;

            if (serializedObjectData == null)
            {
                ret = null;
            }
            else
            {
                using (MemoryStream decompressStream = new MemoryStream())
                {
                    // Payloads that inflate to zero bytes read as null, and ConvertToRealObjects
                    // then returns null.
                    SerializedObject ser = (SerializedObject)ByteArrayToObject(Decompress(serializedObjectData));
                    ret = ConvertToRealObjects(ser, timestamp, targetObject);
                    // Runs after the whole graph is converted, so a reference to an object that
                    // appears later in the stream can now be found through the map, cache or
                    // resolver.
                    PerformPendingLoaders();
                }
            }

            return ret;
        }

        /// <summary>
        /// Expects raw deflate data with no gzip or zlib header and returns the fully inflated
        /// bytes.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            MemoryStream decompressStream = new MemoryStream(data);
            MemoryStream stream = new MemoryStream();
            using (DeflateStream deflateStream = new DeflateStream(decompressStream, CompressionMode.Decompress))
            {
                deflateStream.CopyTo(stream);
            }
            return stream.ToArray();
        }

        private object ByteArrayToObject(byte[] bytes)
        {
            object result;

            if (bytes == null || bytes.Length == 0)
            {
                result = null;
            }
            else
            {
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        result = SerializedObject.Load(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the opaque Data of SerializedObjectData nodes with BinaryFormatter rather than the
        /// SerializedObject format.
        /// </summary>
        private object ByteArrayToObjectLowLevel(byte[] bytes)
        {
            object result;

            if (bytes == null || bytes.Length == 0)
            {
                result = null;
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                ms.Write(bytes, 0, bytes.Length);
                ms.Seek(0, SeekOrigin.Begin);
                result = bf.Deserialize(ms);
                ms.Dispose();
            }

            return result;
        }

        /// <summary>
        /// The order of the checks matters: SerializedObjectData nodes are decoded before the cache
        /// is consulted and are never cached. Every other node already in the cache is returned as
        /// the same instance. Any exception is wrapped with the node's type name, so a failure deep
        /// in the graph arrives as a chain of wrappers, one per nesting level.
        /// </summary>
        private object ConvertToRealObjects(SerializedObject serializedObject, long timestamp, object targetObject = null)
        {
            object ret;

            try
            {

                if (serializedObject == null)
                {
                    ret = null;
                }
                else
                {
                    SerializedObjectData nullableObject = serializedObject as SerializedObjectData;
                    if (nullableObject != null)
                    {
                        GetTypeName(nullableObject.Type, nullableObject.TypeCode);
                        ret = ByteArrayToObjectLowLevel(nullableObject.Data);
                    }
                    else if (this.cache.ContainsKey(serializedObject))
                    {
                        ret = this.cache[serializedObject];
                    }
                    else
                    {
                        SerializedObjectDictionary dictionary = serializedObject as SerializedObjectDictionary;
                        if (dictionary != null)
                        {
                            ret = this.ConvertToRealDictionary(dictionary, timestamp, targetObject);
                        }
                        else
                        {
                            SerializedObjectArray array = serializedObject as SerializedObjectArray;
                            if (array != null)
                            {
                                ret = this.ConvertToRealArray(array, timestamp, targetObject);
                            }
                            else
                            {
                                SerializedObjectReference reference = serializedObject as SerializedObjectReference;
                                if (reference != null)
                                {
                                    ret = this.ConvertToRealObjectReference(reference, timestamp, targetObject);
                                }
                                else
                                {
                                    ISerializedPrimitiveObject primitive = serializedObject as ISerializedPrimitiveObject;
                                    if (primitive != null)
                                    {
                                        ret = primitive.GetData();
                                    }
                                    else
                                    {
                                        // Fallback for nodes that are none of the special kinds:
                                        // ordinary objects rebuilt field by field.
                                        ret = this.ConvertToRealUnspecificObject(serializedObject, timestamp, targetObject);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The type name comes from the explicit name or the type-code table and may be
                // null, in which case the message simply holds no name.
                var typeName = GetTypeName(serializedObject.Type, serializedObject.TypeCode);
                throw new Exception("Error when converting object of type " + typeName + ".", ex);
            }
          
            return ret;
        }

        /// <summary>
        /// Builds or updates a plain object. A null return means the type could not be resolved or
        /// is ObjectChangeNotifier, which is never materialized.
        /// </summary>
        private object ConvertToRealUnspecificObject(SerializedObject serializedObject, long timestamp, object targetObject)
        {
            if (serializedObject == null  && serializedObject.TypeCode == 0)
            {
                return null;
            }

            Type type = Type.GetType(GetTypeName(serializedObject.Type, serializedObject.TypeCode));
            if (type == typeof(ObjectChangeNotifier) || type == null)
            {
                return null;
            }

            bool flag = false;

            // Only types implementing ISynchronizable take part in the map; every other type is
            // always built fresh.
            if (this.SerializationMap != null && type.GetInterface(typeof(ISynchronizable).FullName) != null)
            {
                string uniqueId = serializedObject.UniqueId;
                if (this.SerializationMap.Contains(uniqueId, type))
                {
                    // The object already known under this UniqueId is reused. Singletons are
                    // returned as they are, and others have the serialized fields written onto the
                    // existing instance, so references held elsewhere see the update.
                    object oldObject = this.SerializationMap.Get(uniqueId);
                    
                    if(oldObject is ISerializationSingleton)
                    {
                        return oldObject;
                    }

                    ProcessFields(serializedObject, oldObject, type, timestamp);
                    return oldObject;
                }
                else
                {
                    // A stale entry under this id (for example, one registered with a different
                    // type) is dropped, and flag marks that the new object must be registered once
                    // built.
                    this.SerializationMap.Delete(uniqueId);
                    flag = true;
                }
            }

            object targetObj;

            // GetUninitializedObject runs no constructor and no field initializers, so every field
            // not present in the serialized data keeps its default value.
            targetObj = targetObject != null ? targetObject : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);

            this.cache.Add(serializedObject, targetObj);
            ProcessFields(serializedObject, targetObj, type, timestamp);
            // Registration happens after the fields are filled. The builder walks the finished
            // object graph so nested synchronizable objects are registered too, unless conversion
            // of a child already registered this id.
            if (flag)
            {
                string uniqueId = serializedObject.UniqueId;
                if (!this.SerializationMap.Contains(uniqueId, type))
                {
                    this.SerializationMap.Delete(uniqueId);
                    SerializationMapBuilder builder = new SerializationMapBuilder(this.SerializationMap);
                    builder.Build(targetObj, timestamp);
                }
            }
            return targetObj;
        }

        /// <summary>
        /// Resolution order: the map, then objects already built in this session, then the external
        /// resolver. If all of them fail, the reference node itself is returned, and callers turn
        /// that into a pending loader.
        /// </summary>
        private object ConvertToRealObjectReference(SerializedObjectReference reference, long timestamp, object targetObject)
        {
            if (reference.UniqueId == null)
            {
                return null;
            }

            if (this.SerializationMap != null && this.SerializationMap.Contains(reference.UniqueId))
            {
                return this.SerializationMap.Get(reference.UniqueId);
            }

            // Linear scan over the cache comparing UniqueId, since the cache is keyed by node
            // rather than by id.
            object realObject = this.cache.Where(x => x.Key.UniqueId == reference.UniqueId).Select(x => x.Value).FirstOrDefault();
            if(realObject != null)
            {
                return realObject;
            }

            // Blocks the calling thread until the resolver's task completes; a faulted task
            // surfaces through Result as an AggregateException.
            object obj = this.ReferenceResolver == null ? null : Task.Run(async delegate
            {
                return await GetLoader();
            }).Result;

            if (obj == null)
            {
                obj = reference;
            }

            Task<object> GetLoader()
            {
                return this.ReferenceResolver.GetObject(reference.UniqueId, timestamp);
            }

            return obj;
        }

        /// <summary>
        /// Handles real arrays and any other type serialized as an item list. A type name that
        /// cannot be resolved yields null, and the node is not cached.
        /// </summary>
        private object ConvertToRealArray(SerializedObjectArray array, long timestamp, object targetObject)
        {
            Type type = Type.GetType(GetTypeName(array.Type, array.TypeCode));
            if (type != null)
            {
                object realArray = null;
                if (type.IsSubclassOf(typeof(System.Array)))
                {
                    // One-dimensional arrays are sized from the item count, so Items must hold
                    // every element.
                    if (array.Lengths == null || array.Lengths.Count <= 1)
                    {
                        realArray = System.Array.CreateInstance(type.GetElementType(), array.Items.Count);
                    }
                    else
                    {
                        // Multidimensional arrays use the stored lengths, e.g. Lengths [2,3]
                        // creates a 2×3 array.
                        realArray = System.Array.CreateInstance(type.GetElementType(), array.Lengths.ToArray());
                    }
                }
                else
                {
                    // Non-array collections are created through any constructor with no
                    // parameters, including non-public ones, unless the caller supplied the
                    // target.
                    realArray = targetObject != null ? targetObject : System.Activator.CreateInstance(type, nonPublic: true);
                }
                // Cached before the items are converted, so an item that refers back to this
                // collection resolves to it.
                this.cache.Add(array, realArray);
                // Unresolved references keep their flat position i, and the loader later places
                // the element at that slot.
                if (array.Lengths != null && array.Lengths.Count > 1)
                {
                    System.Array targetArray = (System.Array)realArray;
                    List<object> copyItems = new List<object>();
                    for (int i = 0; i < array.Items.Count; i++)
                    {
                        object obj = ConvertToRealObjects(array.Items[i], timestamp);
                        SerializedObjectReference reference = obj as SerializedObjectReference;
                        if (reference != null)
                        {
                            IPendingLoader loader = new ArrayPendingLoader(reference.UniqueId, i, targetArray);
                            pendingLoaders.Add(loader);
                        }
                        else
                        {
                            copyItems.Add(obj);
                        }
                    }
                    CopyItemsToArray(copyItems, targetArray);
                }
                else
                {
                    IList realList;
                    // Fixed-size lists, which include one-dimensional arrays, are filled by direct
                    // index assignment, with references deferred to the same index.
                    if ((realList = (realArray as IList)) != null && realList.IsFixedSize)
                    {
                        for (int i = 0; i < array.Items.Count; i++)
                        {
                            object obj = ConvertToRealObjects(array.Items[i], timestamp);
                            SerializedObjectReference reference = obj as SerializedObjectReference;
                            if (reference != null)
                            {
                                IPendingLoader listLoader = new ListPendingLoader(reference.UniqueId, i, realList);
                                pendingLoaders.Add(listLoader);
                            }
                            else
                            {
                                realList[i] = obj;
                            }
                        }
                    }
                    else
                    {
                        // Each item converts to an object whose Key and Value are read
                        // dynamically. Entries are added without raising change notifications, and
                        // pairs with an unresolved key or value are deferred.
                        if (realArray is INotifyingDictionary notifyingDictionary)
                        {
                            foreach (SerializedObject item in array.Items)
                            {
                                object realObj = ConvertToRealObjects(item, timestamp);
                                dynamic converted = realObj;

                                dynamic key = converted.Key;
                                dynamic value = converted.Value;
                                if ((key is SerializedObjectReference || value is SerializedObjectReference))
                                {
                                    string keyId = (key as SerializedObjectReference)?.UniqueId;
                                    string valueId = (value as SerializedObjectReference)?.UniqueId;

                                    NotifyingDictionaryPendingLoader dictionaryLoader = new NotifyingDictionaryPendingLoader(keyId, valueId, key, value, notifyingDictionary);
                                    pendingLoaders.Add(dictionaryLoader);
                                }
                                else
                                {
                                    notifyingDictionary.AddWithoutNotifying(key, value);
                                }
                            }
                        }
                        else
                        {
                            // Other collections are filled through their public Add method; each
                            // value is converted to Add's first parameter type first.
                            System.Reflection.MethodInfo addMethod = type.GetMethod("Add");
                            foreach (SerializedObject item in array.Items)
                            {
                                object obj = ConvertToRealObjects(item, timestamp);
                                if (obj is SerializedObjectReference reference)
                                {
                                    IPendingLoader loader = new OtherEnumerationPendingLoader(reference.UniqueId, type, realArray);
                                    pendingLoaders.Add(loader);
                                }
                                else
                                {
                                    var parameters = addMethod.GetParameters();
                                    var param = parameters.FirstOrDefault();
                                    Type paramType = param.ParameterType;
                                    addMethod.Invoke(realArray, new object[] { ConvertValue(obj, paramType) });
                                }
                            }
                        }
                    }
                }

                return realArray;
            }

            return null;
        }

        /// <summary>
        /// Keys and Values are parallel lists matched by index. Entries whose key or value is still
        /// unresolved are deferred, and all other entries are added immediately after conversion.
        /// </summary>
        private object ConvertToRealDictionary(SerializedObjectDictionary dictionary, long timestamp, object targetObject)
        {
            Type type = Type.GetType(GetTypeName(dictionary.Type, dictionary.TypeCode));
            if (type != null)
            {
                object targetDictionary = targetObject != null ? targetObject : System.Activator.CreateInstance(type, nonPublic: true);
                this.cache.Add(dictionary, targetDictionary);
                IDictionary targetIDictionary = (IDictionary)targetDictionary;
                List<SerializedObject> serialKeys = dictionary.Keys;
                List<SerializedObject> serialValues = dictionary.Values;
                Type[] genericArguments = targetIDictionary.GetType().GetGenericArguments();
                Type keyType = genericArguments[0];
                // For Dictionary<string,int> the key type is string and the value type is int. A
                // type with a single generic argument uses it for both.
                Type valueType = genericArguments.Length > 1 ? genericArguments[1] : genericArguments[0];
                for (int i = 0; i < serialKeys.Count; i++)
                {
                    object key = ConvertToRealObjects(serialKeys[i], timestamp);
                    object value = ConvertToRealObjects(serialValues[i], timestamp);

                    if ((key is SerializedObjectReference || value is SerializedObjectReference))
                    {
                        string keyId = (key as SerializedObjectReference)?.UniqueId;
                        string valueId = (value as SerializedObjectReference)?.UniqueId;

                        IPendingLoader dictionaryLoader = new DictionaryPendingLoader(keyId, valueId, key, value, targetIDictionary);
                        pendingLoaders.Add(dictionaryLoader);
                    }
                    else
                    {
                        targetIDictionary.Add(ConvertValue(key, keyType), ConvertValue(value, valueType));
                    }
                }

                return targetDictionary;
            }
            return null;
        }

        /// <summary>
        /// Fills the array in row-major order by advancing the indices like an odometer. With
        /// lengths [2,3], the items land at [0,0],[0,1],[0,2],[1,0],[1,1],[1,2].
        /// </summary>
        public static void CopyItemsToArray<T>(IEnumerable<T> items, Array targetArray)
        {
            int[] indices = new int[targetArray.Rank];
            int[] lengths = new int[targetArray.Rank];
            for (int rank = 0; rank < targetArray.Rank; rank++)
            {
                lengths[rank] = targetArray.GetLength(rank);
            }

            foreach (T item in items)
            {
                targetArray.SetValue(item, indices);
                for (int i = indices.Length - 1; i >= 0; i--)
                {
                    indices[i]++;
                    if (indices[i] < lengths[i])
                    {
                        break;
                    }
                    indices[i] = 0;
                }
            }
        }

        /// <summary>
        /// Inverse of the odometer order: turns a flat index into per-rank indices. With lengths
        /// [2,3] and itemIndex 4, rank 1 gets 4%3=1 leaving 1, rank 0 gets 1%2=1, giving [1,1].
        /// </summary>
        public static int[] GetArrayIndices(Array array, int itemIndex)
        {
            int[] indices = new int[array.Rank];
            int[] lengths = new int[array.Rank];
            int num = itemIndex;
            for (int rank = array.Rank - 1; rank >= 0; rank--)
            {
                lengths[rank] = array.GetLength(rank);
                indices[rank] = num % lengths[rank];
                num = unchecked(num / lengths[rank]);
            }
            return indices;
        }

        /// <summary>
        /// Only fields present in the serialized data are written; any other field keeps its
        /// current value, which matters when updating an existing mapped object.
        /// </summary>
        private void ProcessFields(SerializedObject serializedObject, object targetObject, Type type, long timestamp)
        {
            List<FieldInfo> fields = GetAllFields(type);

            foreach (var field in serializedObject.Fields)
            {
                FieldInfo fieldInfo = fields[unchecked((int)field.Index)];
                if (fieldInfo == null)
                {
                    continue;
                }

                // Fields marked with CustomSerializationAttribute carry opaque data. The
                // deserializer type named by the attribute is created with its parameterless
                // constructor for each such field and decodes that data.
                SerializedCustomObjectProperty customObject = field as SerializedCustomObjectProperty;
                if (customObject != null)
                {
                    CustomSerializationAttribute usage = fieldInfo.GetCustomAttributes(typeof(CustomSerializationAttribute), true)[0] as CustomSerializationAttribute;
                    Type deserializerType = usage.Deserializer;
                    ICustomSerializationReader reader = System.Activator.CreateInstance(deserializerType) as ICustomSerializationReader;

                    object result = reader.GetDeserializedObject(customObject.Data);

                    result = ConvertValue(result, fieldInfo.FieldType);

                    fieldInfo.SetValue(targetObject, result);
                    continue;
                }

                object realObject = ConvertToRealObjects(field.Data, timestamp);

                SerializedObjectReference reference = realObject as SerializedObjectReference;

                if (reference != null)
                {
                    // Records the field and owner, so the value can be assigned once the
                    // referenced object becomes available.
                    PendingLoader loader = new PendingLoader(reference.UniqueId, fieldInfo, targetObject);
                    pendingLoaders.Add(loader);
                }
                else
                {
                    realObject = ConvertValue(realObject, fieldInfo.FieldType);

                    fieldInfo.SetValue(targetObject, realObject);
                }
            }
        }

        /// <summary>
        /// Applies only the first converter whose CanConvert accepts the pair. If none does, the
        /// value is returned unchanged, and FieldInfo.SetValue or Add must then accept it as is.
        /// </summary>
        public object ConvertValue(object value, Type fieldType)
        {
            foreach (var converter in converters)
            {
                if (converter.CanConvert(value, fieldType))
                {
                    value = converter.Convert(value, fieldType);
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// A non-blank explicit name wins over the code. If the name is blank and code 3 is in the
        /// table, the mapped name is returned; otherwise the result is null.
        /// </summary>
        private string GetTypeName(string type, int typeCode)
        {
            if (!string.IsNullOrWhiteSpace(type))
            {
                return type;
            }
            if (this.typeCodes.ContainsKey(typeCode))
            {
                return this.typeCodes[typeCode];
            }
            return null;
        }

        /// <summary>
        /// Computes each type's field list once and reuses it for every later object of that type.
        /// </summary>
        private List<FieldInfo> GetAllFields(Type type)
        {
            if (!typeCache.ContainsKey(type))
            {
                typeCache.Add(type, new List<FieldInfo>(ObjectSerializer.GetAllFields(type)));
            }
            return typeCache[type];
        }

        /// <summary>
        /// When null, every object is built fresh, and references skip the map lookup.
        /// </summary>
        public SerializationMap SerializationMap { get; set; }
        /// <summary>
        /// Optional source for referenced objects that are neither mapped nor built in this
        /// session.
        /// </summary>
        public IReferenceResolver ReferenceResolver { get; set; }
        /// <summary>
        /// Exposes the live list, so loaders still queued after Deserialize can be inspected or
        /// retried with a later PerformPendingLoaders call.
        /// </summary>
        public List<IPendingLoader> PendingLoaders => pendingLoaders;
        /// <summary>
        /// Each loader gets this deserializer for its lookups. Successful loaders are collected and
        /// removed after the loop, because removing them inside the foreach would invalidate the
        /// enumerator; failed ones remain for a later attempt.
        /// </summary>
        internal void PerformPendingLoaders()
        {
            var successful = new List<IPendingLoader>();
            foreach (var loader in pendingLoaders)
            {
                if(loader.TryLoad(this))
                {
                    successful.Add(loader);
                }
            }

            pendingLoaders.RemoveAll(x => successful.Contains(x));
        }
    }
}

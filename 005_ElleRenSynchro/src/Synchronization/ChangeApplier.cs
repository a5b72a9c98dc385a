/*
 * Applies incoming property, list and dictionary changes to objects already registered in a
 * SerializationMap; each change is given as an object id, a member name and serialized bytes. The
 * apply methods turn the bytes into an object with a shared ObjectDeserializer and look the target
 * up in the map. They write the change through reflection and then, when a map builder is set,
 * pass the new value to its Build with the same timestamp. Values that are still unresolved
 * references are queued as pending loaders on the deserializer. Those loaders fill their targets
 * only when PerformPendingLoaders is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ElleRen.Synchro.Serialization;

namespace ElleRen.Synchro.Synchronization
{
    public class ChangeApplier
    {
        #region input
        SerializationMapBuilder mapBuilder;
        public SerializationMap Map
        {
            get { return mapBuilder.Map; }
        }
        public SerializationMapBuilder MapBuilder
        {
            get { return mapBuilder; }
            // Builds a fresh deserializer over the new map and copies in the type codes, the
            // current reference resolver and the converter entries present at this moment.
            // Converters added to TypeConverters later are not seen by this deserializer until
            // MapBuilder is set again.
            set
            {
                mapBuilder = value;
                deserializer = new ObjectDeserializer(mapBuilder.Map);
                deserializer.TypeCodes = codeToTypeNames;
                deserializer.ReferenceResolver = referenceResolver;
                deserializer.Converters.Clear();
                deserializer.Converters.AddRange(typeConverters);
            }
        }
        Dictionary<int,string> codeToTypeNames;
        List<ITypeConverter> typeConverters = new List<ITypeConverter>();
        public List<ITypeConverter> TypeConverters
        {
            get { return typeConverters; }
        }
        /// <summary>
        /// When true, changes to INotifyingList members go through the WithoutNotifying methods, so
        /// applying them raises no change notifications. Dictionary changes are always applied that
        /// way, whatever this flag says.
        /// </summary>
        bool suppressNotifying;
        public bool SuppressNotifying
        {
            get { return suppressNotifying; }
            set { suppressNotifying = value; }
        }
                
        IReferenceResolver referenceResolver;
        public IReferenceResolver ReferenceResolver
        {
            get { return referenceResolver; }
            // Pushes the resolver into an already built deserializer. Before the first MapBuilder
            // assignment it is only stored, and the MapBuilder setter picks it up.
            set
            {
                referenceResolver = value;
                if (deserializer != null)
                {
                    deserializer.ReferenceResolver = referenceResolver;
                }
            }
        }
        #endregion
        #region output
        ObjectDeserializer deserializer;
        #endregion
        /// <summary>
        /// The type codes and converters are stored before MapBuilder is assigned because the
        /// MapBuilder setter copies them into the new deserializer. The passed converter list
        /// replaces the default empty list and is what TypeConverters returns from then on.
        /// </summary>
        public ChangeApplier(SerializationMapBuilder mapBuilder, Dictionary<int,string> codeToTypeNames, List<ITypeConverter> typeConverters)
        {
            this.codeToTypeNames = codeToTypeNames;
            this.typeConverters = typeConverters;
            this.MapBuilder = mapBuilder;
        }

        // ------------ Public methods ------------
        public void ApplyListChange(string objectId, string listName, ListChangeType listChangeType, int index, byte[] value, long timestamp)
        {
            var val = deserializer.Deserialize(value, timestamp);
            if (Map.Contains(objectId))
            {
                var item = Map.Get(objectId);
                var field = ObjectSerializer.GetAllFields(item.GetType()).FirstOrDefault(x => x.Name == listName);
                var list = field.GetValue(item) as IList;
                // A null field of an INotifyingList type is created on demand through a
                // constructor taking the owning object and the field name, the same shape as
                // NotifyingHashSet(owner, name). It is stored back so later changes reuse it.
                if (list == null && typeof(INotifyingList).IsAssignableFrom(field.FieldType))
                {
                    list = (IList)Activator.CreateInstance(field.FieldType, item, field.Name);
                    field.SetValue(item,list);
                }
                if (list != null)
                {
                    // Any exception from UpdateList is dropped, so the Build call below still
                    // runs. One example is the NotSupportedException a hash set throws when asked
                    // to Insert.
                    try
                    {
                        UpdateList(list, listChangeType, index,val);
                    }
                    catch(Exception)
                    {

                    }
                }

            }
            // Runs whether or not the object id was found in the map.
            if(mapBuilder!=null)
                mapBuilder.Build(val, timestamp);
        }
        /// <summary>
        /// Dictionary variant whose key arrives serialized; the key is deserialized with the same
        /// timestamp and forwarded to the object-key overload.
        /// </summary>
        public void ApplyListChange(string objectId, string listName, ListChangeType listChangeType, byte[] key, byte[] value, long timestamp)
        {
            var ke = deserializer.Deserialize(key, timestamp);
            ApplyListChange(objectId, listName, listChangeType, ke, value, timestamp);
        }
        /// <summary>
        /// Applies a change to an INotifyingDictionary field matched by exact name. A field of any
        /// other type is left untouched, although the value is still passed to Build.
        /// </summary>
        public void ApplyListChange(string objectId, string listName, ListChangeType listChangeType, object key, byte[] value, long timestamp)
        {
            var val = deserializer.Deserialize(value, timestamp);
            
            if (Map.Contains(objectId))
            {
                var item = Map.Get(objectId);
                var dictionary = ObjectSerializer.GetAllFields(item.GetType()).FirstOrDefault(x => x.Name == listName).GetValue(item) as INotifyingDictionary;

                if (dictionary != null)
                {
                    UpdateDictionaryWithoutNotifying(dictionary, listChangeType, key, val);
                }
            }
            if (mapBuilder != null)
                mapBuilder.Build(val, timestamp);
        }
        /// <summary>
        /// Applies a dictionary change silently. A SerializedObjectReference value is a reference
        /// the deserializer has not resolved yet, so a pending loader is queued for the key instead
        /// of storing it; its final argument is true for Replace and false for Add and Insert.
        /// AddRange is ignored, and SetList replaces all entries with those in the enumerable
        /// value.
        /// </summary>
        void UpdateDictionaryWithoutNotifying(INotifyingDictionary dictionary, ListChangeType listChangeType, object key, object value)
        {
            switch (listChangeType)
            {
                case ListChangeType.Add:
                case ListChangeType.Insert:
                    var sr = value as SerializedObjectReference;
                    if (sr != null)
                    {
                        deserializer.PendingLoaders.Add(new NotifyingDictionaryPendingLoader(null, sr.UniqueId, key, value, dictionary, false));
                    }
                    else
                    {
                        dictionary.AddWithoutNotifying(key, value);
                    }
                    break;
                case ListChangeType.Remove:
                    dictionary.RemoveWithoutNotifying(key);
                    break;
                case ListChangeType.Clear:
                    dictionary.ClearWithoutNotifying();
                    break;
                case ListChangeType.Replace:
                    var sr2 = value as SerializedObjectReference;
                    if (sr2 != null)
                        deserializer.PendingLoaders.Add(new NotifyingDictionaryPendingLoader(null, sr2.UniqueId, key, value, dictionary, true));
                    else
                        dictionary.SetWithoutNotifying(key, value);
                    break;
                case ListChangeType.AddRange:
                    break;
                case ListChangeType.SetList:
                    dictionary.SetWithoutNotifying(value as IEnumerable);
                    break;
            }
        }
        /// <summary>
        /// With SuppressNotifying set and an INotifyingList target this delegates to the silent
        /// path; otherwise it uses plain IList calls.
        /// </summary>
        void UpdateList(IList list, ListChangeType listChangeType, int index, object value)
        {
            var nl = list as INotifyingList;
            if (nl != null && suppressNotifying)
            {
                UpdateListWithoutNotifying(nl, listChangeType, index, value);
                return;
            }
            switch (listChangeType)
            {
                case ListChangeType.Add:
                    list.Add(value);
                    break;
                case ListChangeType.Remove:
                    // -1 marks a removal by value, which is what NotifyingHashSet sends for its
                    // removals.
                    if (index != -1)
                    {
                        list.RemoveAt(index);
                    }
                    else
                    {
                        list.Remove(value);
                    }
                    break;
                case ListChangeType.RemoveRange:
                    {
                        foreach (var item in value as IEnumerable)
                        {
                            list.Remove(item);
                        }
                    }
                    break;
                case ListChangeType.Insert:
                    list.Insert(index, value);
                    break;
                case ListChangeType.Move:
                    // For Move the index is the source position and the value carries the
                    // destination index as a boxed int.
                    MoveListItem(list, index, (int)value);  
                    break;
                case ListChangeType.Clear:
                    list.Clear();
                    break;
                case ListChangeType.Replace:
                    list[index] = value;
                    break;
                case ListChangeType.AddRange:
                    foreach (var item in value as IEnumerable)
                    {
                        list.Add(item);
                    }
                    break;
                case ListChangeType.SetList:
                    // Notifying lists replace their content through Set. Other lists are cleared
                    // and refilled in the enumeration order of the value.
                    if (list is INotifyingList)
                    {
                        (list as INotifyingList).Set(value as IEnumerable);
                    }
                    else
                    {
                        list.Clear();
                        foreach (var item in value as IEnumerable)
                        {
                            list.Add(item);
                        }
                    }
                    break;
                default:

                    break;
            }
        }
        /// <summary>
        /// Moving backwards removes first so toIndex still names the final slot: [a,b,c,d] moving 3
        /// to 1 becomes [a,d,b,c]. Moving forwards inserts first, which leaves fromIndex still
        /// pointing at the original item because the insertion lies after it.
        /// </summary>
        void MoveListItem(IList list, int fromIndex, int toIndex)
        {
            var item = list[fromIndex];
            if (fromIndex > toIndex)
            {
                list.RemoveAt(fromIndex);
                list.Insert(toIndex,item);
            }
            else
            {
                list.Insert(toIndex, item);
                list.RemoveAt(fromIndex);
            }
        }
        /// <summary>
        /// Silent counterpart of UpdateList. Add, Insert and Replace with an unresolved
        /// SerializedObjectReference queue a NotifyingListPendingLoader instead of writing. For Add
        /// the recorded position is list.Count at queue time, and only Replace passes true as the
        /// last argument.
        /// </summary>
        void UpdateListWithoutNotifying(INotifyingList list, ListChangeType listChangeType, int index, object value)
        {
            switch (listChangeType)
            {
                case ListChangeType.Add:
                    var sr = value as SerializedObjectReference;
                    if (sr != null)
                    {
                        deserializer.PendingLoaders.Add(new NotifyingListPendingLoader(sr.UniqueId, list.Count, list, false));
                    }
                    else
                    {
                        list.AddWithoutNotifying(value);
                    }
                    break;
                case ListChangeType.Remove:
                    // -1 removes by value, any other index removes by position.
                    if (index==-1)
                    {
                        list.RemoveWithoutNotifying(value);
                    }
                    else
                    {
                        list.RemoveAtWithoutNotifying(index);
                    }
                    break;
                case ListChangeType.RemoveRange:
                    {
                        foreach (var item in value as IEnumerable)
                        {
                            list.RemoveWithoutNotifying(item);
                        }
                    }
                    break;
                case ListChangeType.Insert:
                    var sr2 = value as SerializedObjectReference;
                    if (sr2!=null)
                    {
                        deserializer.PendingLoaders.Add(new NotifyingListPendingLoader(sr2.UniqueId, index, list, false));
                    }
                    else
                    {
                        list.InsertWithoutNotifying(index, value);
                    }
                    break;
                case ListChangeType.Move:
                    // The destination index arrives boxed in value, as in UpdateList.
                    list.MoveWithoutNotifying(index, (int)value);
                    break;
                case ListChangeType.Clear:
                    list.ClearWithoutNotifying();
                    break;
                case ListChangeType.Replace:
                    var sr3 = value as SerializedObjectReference;
                    if (sr3 != null)
                    {
                        deserializer.PendingLoaders.Add(new NotifyingListPendingLoader(sr3.UniqueId, index, list, true));
                    }
                    else
                    {
                        list.SetWithoutNotifying(index, value);
                    }
                    break;
                case ListChangeType.AddRange:
                    foreach (var item in value as IEnumerable)
                    {
                        list.AddWithoutNotifying(item);
                    }
                    break;
                case ListChangeType.SetList:
                    list.SetWithoutNotifying(value as IEnumerable);
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Deserializes the bytes and delegates to the object overload with the same timestamp.
        /// </summary>
        public bool ApplyPropertyChange(string objectId, string fieldName, byte[] value, long timestamp)
        {
            var val = deserializer.Deserialize(value, timestamp);
            return ApplyPropertyChange(objectId, fieldName, val, timestamp);
        }
        /// <summary>
        /// Sets a property on the mapped object, matching its name case-insensitively by
        /// lowercasing both sides. Returns true whenever the object is in the map, even if the
        /// assignment failed and was discarded.
        /// </summary>
        public bool ApplyPropertyChange(string objectId, string fieldName, object value, long timestamp)
        {
            bool result = false;
            if (Map.Contains(objectId))
            {
                var item = Map.Get(objectId);
                var itemType = item.GetType();
                var prop = ObjectSerializer.GetAllProperties(itemType).FirstOrDefault(x => x.Name.ToLower() == fieldName.ToLower());
                var v = itemType.PropertyGet(prop)(item);
                bool wasNotifying = false;
                ObjectChangeNotifier notifier = null;
                var iChangeNotifiable = item as IChangeNotifiable;
                // The object's notifier is muted and its locks suspended while the property is
                // written. Afterwards it is restored to its previous SuppressNotifications value
                // rather than to false, so a notifier that was already muted stays muted.
                if (iChangeNotifiable != null && iChangeNotifiable.ChangeNotifier != null)
                {
                    notifier = iChangeNotifiable.ChangeNotifier;
                    wasNotifying = notifier.SuppressNotifications;
                    notifier.SuppressNotifications = true;
                    notifier.SuppressLocks();
                }
                try
                {
                    try
                    {
                        // A value whose runtime type differs from the property, such as a boxed
                        // long 5 for an int property, makes the direct set throw. The retry
                        // converts it with Convert.ChangeType, and a failure there is swallowed
                        // too.
                        prop.SetValue(item, value);
                    }
                    catch
                    {
                        prop.SetValue(item, Convert.ChangeType(value, prop.PropertyType));
                    }
                }
                catch
                {
                }
                if (notifier != null)
                {
                    notifier.SuppressNotifications = wasNotifying;
                    notifier.ResumeLocks();
                }
                result = true;
            }
            // Build runs even when the object id was not in the map.
            if (mapBuilder != null)
                mapBuilder.Build(value, timestamp);
            return result;
        }
        /// <summary>
        /// Runs the loaders queued for unresolved references; until this is called those list and
        /// dictionary slots stay unfilled.
        /// </summary>
        public void PerformPendingLoaders()
        {
            deserializer.PerformPendingLoaders();
        }
        /// <summary>
        /// Returns the deserializer's own list, so loaders queued by later changes appear in it.
        /// </summary>
        public List<IPendingLoader> GetPendingLoaders()
        {
            return deserializer.PendingLoaders;
        }
    }
}

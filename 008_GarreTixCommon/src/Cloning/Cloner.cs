/*
 * Deep-copies object graphs by reflection, filling a new uninitialized instance from every
 * instance field of the original. Clone is the entry point and calls the recursive CloneInternal.
 * CloneInternal records each original-to-clone pair before copying fields, so repeated and cyclic
 * object references resolve to one clone. Collections are rebuilt by CloneDictionary, CloneList
 * and CloneSet. Field attributes, the public settings and the element sets decide, per value,
 * whether it is cloned, replaced by an existing clone, kept as the original or dropped.
 * NonClonable fields are filled in only after the whole graph is walked. The mapping, late-binding
 * queue and ID table stay on the instance across calls.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace GarreTix.Common.Cloning
{
    /// <summary>
    /// allowedTypesWithoutContructor lists types, and their subtypes, that may be cloned without a
    /// parameterless constructor. enforcedCloningElements are objects that get cloned even when
    /// they sit in OnlyReferenceCopy fields.
    /// </summary>
    public class Cloner(Type[] allowedTypesWithoutContructor, params object[] enforcedCloningElements)
    {
        /// <summary>
        /// When false, an OnlyReferenceCopy field whose target has no clone yet ends up null in the
        /// clone. When true, that field keeps the original reference.
        /// </summary>
        public bool AllowCopyReferences { get; set; }
        /// <summary>
        /// Makes both OnlyReferenceCopy and ItemsReferencesCopy be ignored, so those fields are
        /// cloned as if unmarked.
        /// </summary>
        public bool EnforceDeepCopy { get; set; }

        /// <summary>
        /// Maps each GUID written into a UniqueIdField to the string it replaced; this is the live
        /// dictionary itself.
        /// </summary>
        public Dictionary<string, string> NewToOriginalIDs => originalIDs;

        /// <summary>
        /// Snapshot taken by SaveCloneMappingState. It is empty until then, so restoring before
        /// saving clears the mapping.
        /// </summary>
        private Dictionary<object, object> savedOriginalToClonedMapping = [];
        /// <summary>
        /// Original to clone for each object CloneInternal built by reflection. It is consulted
        /// first so clones are reused and cycles end.
        /// </summary>
        private Dictionary<object, object> originalToClonedMapping = [];
        /// <summary>
        /// NonClonable fields whose targets had no clone at copy time; Clone revisits them once the
        /// walk ends.
        /// </summary>
        private List<LateBinding> lateBindingFields = [];

        public HashSet<object> EnforcedCloningElements { get; } = [.. enforcedCloningElements];
        /// <summary>
        /// Non-collection objects whose type is assignable to any entry are returned unchanged,
        /// unless they are in AlwaysClonedElements.
        /// </summary>
        public HashSet<Type> DoNotCloneTypes { get; } = [];
        public HashSet<object> AlwaysClonedElements { get; } = [];
        /// <summary>
        /// CloneInternal returns these objects unchanged before any other check, collections
        /// included.
        /// </summary>
        public HashSet<object> NeverClonedElements { get; } = [];
        public HashSet<string> IgnoreDoNotCloneGroups { get; } = [];

        private Dictionary<string, string> originalIDs = [];
        private Type[] allowedTypesWithoutContructor = allowedTypesWithoutContructor;

        public T Clone<T>(T obj)
        {
            return (T)Clone((object)obj)!;
        }

        public object? Clone(object? obj)
        {
            // Adding the root lets it be cloned even if its type is in DoNotCloneTypes; it stays
            // in the set for later calls.
            AlwaysClonedElements.Add(obj!);

            // First clone the object generally with all fields, then take care
            // of the late binding fields
            var clonedObject = CloneInternal(obj);
            // This runs after the whole graph is cloned, so a NonClonable field can receive a
            // clone created later in the walk. Fields whose target was never cloned stay null.
            foreach (var lateBinding in lateBindingFields)
            {
                if (lateBinding.Value != null
                    && originalToClonedMapping.TryGetValue(
                        lateBinding.Value,
                        out object? alreadyClonedObject))
                {
                    lateBinding.Field.SetValue(lateBinding.Obj, alreadyClonedObject);
                }
            }

            return clonedObject;
        }

        private object CloneInternal(object? obj)
        {
            if (obj == null)
            {
                return null!;
            }

            if (NeverClonedElements.Contains(obj))
            {
                return obj;
            }

            if (originalToClonedMapping.TryGetValue(obj, out var alreadyClonedObject))
            {
                // Object already clone, return the clone.
                return alreadyClonedObject;
            }

            // Special treatment for collections
            if (obj is IDictionary dictionary)
            {
                // Collections reached directly are rebuilt with every element passed to
                // CloneInternal. They are never filtered and never added to the mapping.
                return CloneDictionary(dictionary, false);
            }

            if (obj is IList list)
            {
                return CloneList(list, false)!;
            }

            if (IsISet(obj.GetType()))
            {
                return CloneSet(obj, false);
            }

            Type objType = obj.GetType();

            // If this type doesaaa not need to be cloned or this object is not
            // marked for cloning, then return the same object as the clone.
            if (DoNotCloneTypes.Any(objType.IsAssignableTo) &&
                !AlwaysClonedElements.Contains(obj))
            {
                return obj;
            }

            // Only the presence of a parameterless constructor is checked. It is never invoked,
            // because the clone is created uninitialized.
            var constructorInfo = objType.GetConstructor(BindingFlags.Public
                                                         | BindingFlags.NonPublic
                                                         | BindingFlags.Instance
                                                         | BindingFlags.FlattenHierarchy,
                [
                ]);

            // Example: with no allowed types, a type whose only constructor takes an int is
            // returned as the original. If that type derives from an allowed type, it is cloned
            // anyway.
            if (allowedTypesWithoutContructor.Length == 0 ||
                !allowedTypesWithoutContructor.Any(x => x.IsAssignableFrom(obj.GetType())))
            {
                // If no empty constructor is available, ignore this object when
                // cloning, return it as it is, unless it belongs to authorized
                // objects without empty constructors.
                if (constructorInfo == null)
                {
                    return obj;
                }
            }

            // Create the clone using reflection to allow for readonly fields
            object cloneObject = FormatterServices.GetUninitializedObject(objType);
            // Recorded before the fields are copied, so a field leading back to obj receives this
            // clone instead of recursing forever.
            originalToClonedMapping.Add(obj, cloneObject);

            // Find all fields of the objType and its base classes
            List<FieldInfo> fieldInfos = [];
            // Walking the base classes lets private fields declared in ancestors be copied too.
            FindAllFields(objType, fieldInfos);

            foreach (var field in fieldInfos)
            {
                var fieldName = field.Name;
                var fieldValue = field.GetValue(obj);

                // Check if we have an attribute
                if (IsNonClonable(field))
                {
                    // Check if we need late binding
                    if (fieldValue != null
                        && originalToClonedMapping.TryGetValue(fieldValue, out object? alreadyCloneObject))
                    {
                        fieldValue = alreadyCloneObject;
                    }
                    else
                    {
                        // The field is set to null for now and is filled later only if its target
                        // gets cloned during this call.
                        lateBindingFields.Add(new LateBinding(cloneObject, field, fieldValue));
                        fieldValue = null;
                    }
                }
                else if (IsUniqueIdField(field))
                {
                    var oldValue = fieldValue as string;
                    // Each clone gets a fresh 32-digit hex GUID without hyphens. The old value is
                    // recorded only when it was a non-null string.
                    fieldValue = Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture);
                    if (fieldValue is string s && oldValue is not null)
                    {
                        originalIDs[s] = oldValue;
                    }
                }
                else if (fieldValue != null && !IsReadOnlyCollection(fieldValue))
                {
                    // Handle collections and deep clone their members
                    if (fieldValue is IDictionary dict)
                    {
                        fieldValue = CloneDictionary(dict, IsItemsReferencesCopy(field));
                    }
                    else if (fieldValue is IList fieldList)
                    {
                        fieldValue = CloneList(fieldList, IsItemsReferencesCopy(field))!;
                    }
                    else if (IsISet(fieldValue.GetType()))
                    {
                        fieldValue = CloneSet(fieldValue, IsItemsReferencesCopy(field));
                    }
                    else if (Convert.GetTypeCode(fieldValue) == TypeCode.Object)
                    {
                        // Call the clone operation only if the fields are
                        // serializable and they aren't part of the alwaysCloned
                        // elements (objects that we should always clone). This
                        // is to make sure that base objects can never be
                        // cloned by themselves, only as a subset of their
                        // parent objects.
                        // If cloneOnlyReferences is set, copy the reference.
                        if (!IsOnlyReferenceCopy(field) || EnforcedCloningElements.Contains(fieldValue))
                        {
                            // The default behaviour to clone field object
                            fieldValue = CloneInternal(fieldValue);
                        }
                        else
                        {
                            // check if we had already cloned this reference field, 
                            // if not just copy the reference to it.
                            var oldValue = fieldValue;
                            // TryGetValue writes the existing clone, or null if none exists, into
                            // fieldValue. The original comes back only under AllowCopyReferences.
                            // Example: a target not yet cloned with AllowCopyReferences false
                            // gives a null field.
                            if (fieldValue != null && !originalToClonedMapping.TryGetValue(fieldValue, out fieldValue))
                            {
                                if (AllowCopyReferences)
                                {
                                    fieldValue = oldValue;
                                }
                            }
                        }
                    }
                }

                // Null values, ReadOnlyCollection<T> instances and values whose
                // Convert.GetTypeCode is not Object, such as strings, primitives and enums, arrive
                // here unchanged and are shared with the original.
                field.SetValue(cloneObject, fieldValue);
            }

            return cloneObject;
        }

        private bool AreFielsEqual(string fieldName, object object1, object object2)
        {
            if (object1 == null || object2 == null)
            {
                return false;
            }

            var type1 = object1.GetType();
            var type2 = object2.GetType();
            if (type1 != type2)
            {
                return false;
            }

            var field1 = type1.GetProperty(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var field2 = type2.GetProperty(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (field1 == null || field2 == null)
            {
                return false;
            }

            var value1 = field1.GetValue(object1);
            var value2 = field2.GetValue(object2);
            return Equals(value1, value2);
        }

        private static bool IsReadOnlyCollection(object value)
        {
            return IsReadOnlyCollectionType(value.GetType());
        }

        private object CloneDictionary(IDictionary dictionary, bool onlyReferenceCopy)
        {
            // The new dictionary is created from the original's runtime type, allowing a
            // non-public parameterless constructor. Activator throws if the type has none.
            var newDictionary = Activator.CreateInstance(dictionary.GetType(), true) as IDictionary;
            if (onlyReferenceCopy)
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    var key = entry.Key;
                    var value = entry.Value;
                    // Only entries whose key and value are both in AlwaysClonedElements are kept,
                    // and those are still cloned. All other entries are dropped.
                    if (AlwaysClonedElements.Contains(key) && AlwaysClonedElements.Contains(value!))
                    {
                        newDictionary!.Add(CloneInternal(key), CloneInternal(value));
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    var key = entry.Key;
                    var value = entry.Value;
                    newDictionary!.Add(CloneInternal(key), CloneInternal(value));
                }
            }

            return newDictionary!;
        }

        public static bool IsISet(Type type)
        {
            // True when any implemented interface is a constructed ISet<T>; for example,
            // HashSet<int> matches through ISet<int>.
            return Array.Exists(type.GetInterfaces(), IsGenericISetType);
        }

        private static bool IsGenericISetType(Type type)
        {
            return type.IsGenericType && typeof(ISet<>) == type.GetGenericTypeDefinition();
        }

        private static bool IsReadOnlyCollectionType(Type type)
        {
            // Matches ReadOnlyCollection<T> itself only. Such field values are assigned to the
            // clone unchanged.
            return type.IsGenericType && typeof(ReadOnlyCollection<>) == type.GetGenericTypeDefinition();
        }

        private bool IsNonClonable(FieldInfo field)
        {
            return field.GetCustomAttributes(typeof(NonClonableAttribute), true).Length > 0;
        }

        private bool IsUniqueIdField(FieldInfo field)
        {
            return field.GetCustomAttributes(typeof(UniqueIdFieldAttribute), true).Length > 0;
        }

        private bool IsOnlyReferenceCopy(FieldInfo field)
        {
            if (EnforceDeepCopy)
            {
                return false;
            }

            return field.GetCustomAttributes(typeof(OnlyReferenceCopyAttribute), true).Length > 0;
        }

        private bool IsItemsReferencesCopy(FieldInfo field)
        {
            if (EnforceDeepCopy)
            {
                return false;
            }

            return field.GetCustomAttributes(typeof(ItemsReferencesCopyAttribute), true).Length > 0;
        }

        private dynamic CloneSet(dynamic _set, bool onlyReferenceCopy)
        {
            Type type = _set.GetType();
            dynamic newSet = Activator.CreateInstance(type, true)!;

            if (onlyReferenceCopy)
            {
                foreach (dynamic v in _set)
                {
                    // Members kept in reference mode are the same objects, not clones. The dynamic
                    // call uses the set's own Add.
                    if (AlwaysClonedElements.Contains(v))
                    {
                        newSet.Add(v);
                    }
                }
            }
            else
            {
                foreach (var obj in _set)
                {
                    newSet.Add(CloneInternal(obj));
                }
            }

            return newSet;
        }

        private object? CloneList(IList list, bool onlyReferenceCopy)
        {
            if (list == null)
            {
                return null;
            }

            var listType = list.GetType();
            
            // Special handling for multidimensional arrays
            if (listType.IsArray)
            {
                // Every array, one-dimensional ones too, is copied here with its elements carried
                // over as is rather than cloned, whatever onlyReferenceCopy says.
                return CloneMultidimensionalArray((Array)list);
            }
            
            var newList = Activator.CreateInstance(listType, true) as IList;
            if (onlyReferenceCopy)
            {
                foreach (var element in list)
                {
                    // Only elements in AlwaysClonedElements are kept, each one cloned; the rest
                    // are dropped.
                    if (AlwaysClonedElements.Contains(element))
                    {
                        newList!.Add(CloneInternal(element));
                    }
                }
            }
            else
            {
                foreach (var obj in list)
                {
                    newList!.Add(CloneInternal(obj));
                }
            }

            return newList;
        }

        private Array CloneMultidimensionalArray(Array originalArray)
        {
            if (originalArray == null)
            {
                return null!;
            }

            Type elementType = originalArray.GetType().GetElementType()!;
            // Holds the length of each dimension, e.g. {2, 3} for a 2-by-3 array, so the copy has
            // the same shape and element type.
            int[] dimensions = new int[originalArray.Rank];

            for (int i = 0; i < originalArray.Rank; i++)
            {
                dimensions[i] = originalArray.GetLength(i);
            }

            Array newArray = Array.CreateInstance(elementType, dimensions);

            CopyArrayRecursive(originalArray, newArray, []);

            return newArray;
        }

        private void CopyArrayRecursive(Array originalArray, Array newArray, int[] indices)
        {
            // A full index vector names one element. For a 2-by-3 array the calls build [0], then
            // [0,0], [0,1], [0,2], then [1] and so on, six copies in all. A zero-length dimension
            // copies nothing.
            if (indices.Length == originalArray.Rank)
            {
                newArray.SetValue(originalArray.GetValue(indices), indices);
            }
            else
            {
                for (int i = 0; i < originalArray.GetLength(indices.Length); i++)
                {
                    int[] newIndices = new List<int>(indices) { i }.ToArray();
                    CopyArrayRecursive(originalArray, newArray, newIndices);
                }
            }
        }

        private void FindAllFields(Type type, ICollection<FieldInfo> foundFields)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
            // GetFields returns inherited public and protected fields but not the private fields
            // of base types. Each level therefore takes only its own declarations, and the
            // recursion up to object collects every field once.
            var fieldInfos = type.GetFields(flags);
            foreach (var field in fieldInfos)
            {
                // All fields in .NET CLR are unique, thus we have to avoid
                // duplicates and only take fields defined in current type
                if (field.DeclaringType == type)
                {
                    foundFields.Add(field);
                }
            }

            var baseType = type.BaseType;
            if (baseType != null)
            {
                FindAllFields(baseType, foundFields);
            }
        }

        public void SaveCloneMappingState()
        {
            // Copying the mapping keeps later clones from changing the snapshot.
            savedOriginalToClonedMapping = new Dictionary<object, object>(originalToClonedMapping);
        }

        public void RestoreCloneMappingState()
        {
            // A copy is restored, so the same snapshot can be restored more than once.
            originalToClonedMapping = new Dictionary<object, object>(savedOriginalToClonedMapping);
        }

        public object? GetMappedCloneFor(object obj)
        {
            // Returns null when obj was never cloned by reflection, which includes every
            // collection.
            if (originalToClonedMapping.ContainsKey(obj))
            {
                return originalToClonedMapping[obj];
            }

            return null;
        }
    }

    /// <summary>
    /// A pending NonClonable assignment: the clone holding the field, the field itself, and the
    /// original value whose clone it should receive.
    /// </summary>
    public struct LateBinding(object obj, FieldInfo field, object? value)
    {
        public object Obj { get; set; } = obj;

        public FieldInfo Field { get; set; } = field;

        public object? Value { get; set; } = value;

        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string? ToString()
        {
            return base.ToString();
        }
    }
}

/*
 * Registers every identified synchronizable object reachable from a root in a SerializationMap,
 * stamping each with the given timestamp. Build walks the graph with an explicit stack rather than
 * recursion, following collection items and the same synchronized fields that ObjectSerializer
 * sends, and it skips leaves. Visited tracking by identity through ReferenceComparer keeps shared
 * objects and cycles from being walked twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Walks an object tree through its synchronized fields and the items of its collections, and
    /// registers every ISynchronizable object that has an id in the map.
    /// </summary>
    public class SerializationMapBuilder
    {
        public SerializationMap Map { get; }

        public SerializationMapBuilder() : this(new SerializationMap())
        {
        }

        public SerializationMapBuilder(SerializationMap map)
        {
            Map = map;
        }

        public SerializationMap Build(object root, long timestamp)
        {
            // Identity, not Equals, decides what was visited, so two equal but distinct objects
            // are both walked.
            var visited = new HashSet<object>(ReferenceComparer.Instance);
            var pending = new Stack<object>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                object item = pending.Pop();
                if (item == null || !visited.Add(item) || ObjectSerializer.IsLeaf(item.GetType())) continue;
                if (item is ISynchronizable synchronizable && synchronizable.ObjectUniqueID != null)
                {
                    // Map.Add overwrites an existing entry, so a rebuild restamps objects already
                    // present with the new timestamp.
                    Map.Add(synchronizable.ObjectUniqueID, item, timestamp);
                }
                if (item is IEnumerable items)
                {
                    foreach (object child in items) pending.Push(child);
                }
                // Fields are walked for user types and for generic framework types that are not
                // collections. One example is the boxed KeyValuePair that a generic dictionary
                // yields, which gives the walk its key and value.
                if (!ObjectSerializer.IsSystemType(item.GetType()) || item.GetType().IsGenericType && item is not IEnumerable)
                {
                    foreach (FieldInfo field in ObjectSerializer.GetAllFields(item.GetType()))
                    {
                        if (ObjectSerializer.IsSynchronized(field)) pending.Push(field.GetValue(item));
                    }
                }
            }
            return Map;
        }

        internal sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            /// <summary>
            /// RuntimeHelpers.GetHashCode ignores any overridden GetHashCode, matching the identity
            /// test in Equals.
            /// </summary>
            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}

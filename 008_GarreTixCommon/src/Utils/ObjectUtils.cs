/*
 * Reflection and collection helpers: finding concrete subtypes, listing a type's base types and
 * interfaces by name, generic casts and swaps, shallow list copies, order-insensitive comparison
 * of sequences, and setting a WinForms date picker. Each method works on its arguments alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace GarreTix.Common.Utils
{
    public static class ObjectUtils
    {
        /// <summary>
        /// Finds all non-abstract types in the given assembly that derive from
        /// or implement the given base type
        /// </summary>
        public static IEnumerable<Type> FindDerivedTypes(Assembly assembly, Type baseType)
        {
            // A lazy query: IsAbstract excludes interfaces and abstract classes, and baseType
            // itself is skipped, so for an interface base only concrete implementers come back.
            return assembly.GetTypes().Where(t => t != baseType &&
                                         !t.IsAbstract &&
                                         baseType.IsAssignableFrom(t));
        }

        public static void Swap<T>(ref T obj1, ref T obj2)
        {
            T tmpObj = obj1;
            T tmpObj2 = obj2;
            obj2 = tmpObj;
            obj1 = tmpObj2;
        }

        public static T? CastTo<T>(Object o)
        {
            // Going through dynamic lets the runtime apply conversions based on the boxed value's
            // actual type, such as numeric or user-defined conversions, which a plain cast from
            // object would not.
            return (T)(dynamic)o;
        }

        public static bool HasInterface(this Type type, Type iface)
        {
            // Looks for an exact match in the closed interface list, so an open generic such as
            // typeof(IList<>) does not match List<int>.
            return type.GetInterfaces().Contains(iface);
        }

        public static List<T>? CopyList<T>(List<T>? list)
        {
            if (list == null)
            {
                return null;
            }

            // Shallow copy: a new list that holds the same element references.
            return new List<T>(list);
        }

        /// <summary>
        /// Collects the FullName of the type itself, of every base class up to System.Object, and
        /// of the interfaces found along the way. The HashSet drops duplicates, so the order of the
        /// returned list carries no meaning.
        /// </summary>
        public static IList<string> GetAllDefiningTypes(Type type)
        {
            var returnList = new HashSet<string>();
            returnList.Add(type.FullName);
            var baseType = type.BaseType;

            while (baseType != null)
            {
                returnList.Add(baseType.FullName);
                baseType = baseType.BaseType;
                if (baseType != null)
                {
                    returnList.UnionWith(baseType.GetInterfaces().Select(x => x.FullName));
                }
            }

            returnList.UnionWith(type.GetInterfaces().Select(x => x.FullName));

            return returnList.ToList();
        }

        /// <summary>
        /// A null date only clears Checked and leaves Value as it was; a non-null date sets Checked
        /// before assigning Value.
        /// </summary>
        public static void SetNullableDateToPicker(System.Windows.Forms.DateTimePicker dateTimePicker, DateTime? date)
        {
            if (date != null)
            {
                dateTimePicker.Checked = true;
                dateTimePicker.Value = date.Value;
            }
            else
            {
                dateTimePicker.Checked = false;
            }
        }

        /// <summary>
        /// Multiset equality: counts each item of thisList, decrements the count for each item of
        /// otherList, and requires every count to end at zero. [a,a,b] against [a,b,b] leaves a=1
        /// and b=-1, so the result is false. An item absent from thisList returns false at once,
        /// and a null item throws because Dictionary keys cannot be null.
        /// </summary>
        public static bool ScrambledEqual<T>(this IEnumerable<T> thisList, IEnumerable<T> otherList)
        {
            var dict = new Dictionary<T, int>();
            foreach (var item in thisList)
            {
                if (dict.ContainsKey(item))
                {
                    dict[item]++;
                }
                else
                {
                    dict.Add(item, 1);
                }
            }

            foreach (var item in otherList)
            {
                if (dict.ContainsKey(item))
                {
                    dict[item]--;
                }
                else
                {
                    return false;
                }
            }

            return dict.Values.All(c => c == 0);
        }

        public static bool IsValidIndex<T>(IList<T> list, int i)
        {
            if (i < 0 || i >= list.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first generic argument of a generic type whose definition is enumerable, so
        /// List&lt;int&gt; gives int and Dictionary&lt;string,int&gt; gives string. Non-generic
        /// types, arrays included, give null.
        /// </summary>
        public static Type? GetEnumerableItemType(Type type)
        {
            if (!type.IsGenericType)
                return null; 

            var genericTypeDef = type.GetGenericTypeDefinition();

            // Check if the generic type definition is assignable to IEnumerable
            if (!genericTypeDef.IsAssignableTo(typeof(System.Collections.IEnumerable)))
                return null;

            return type.GetGenericArguments()[0];
        }
    }
}

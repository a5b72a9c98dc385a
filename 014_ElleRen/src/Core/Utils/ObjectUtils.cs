/*
 * Static helpers for reflection, copying and casting; each method stands alone and keeps no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace ElleRen.Core.Utils {
public static class ObjectUtils
{
	public static object CloneObject(object obj)
	{
		MemoryStream ms = new MemoryStream();
		BinaryFormatter bf = new BinaryFormatter();

		bf.Serialize(ms, obj);
		ms.Position = 0;

		object cloneObj = bf.Deserialize(ms);

		ms.Close();

		return cloneObj;
	}

	public static IEnumerable<Type> FindDerivedTypes(Assembly assembly, Type baseType)
	{
		// Skips interfaces, abstract classes and baseType itself.
		return assembly.GetTypes().Where(t => t != baseType &&
		                                      !t.IsAbstract &&
		                                      baseType.IsAssignableFrom(t));
	}

	public static void Swap<T>(ref T obj1, ref T obj2)
	{
		var temp = obj1;
		obj1 = obj2;
		obj2 = temp;
	}

	public static T CastTo<T>(object o)
	{
		// Going through dynamic defers the conversion to run time, so user-defined conversion
		// operators on the runtime type can apply, not just unboxing.
		return (T)(dynamic)o;
	}

	public static bool HasInterface(Type type, Type iface)
	{
		return type.GetInterfaces().Contains(iface);
	}

	public static List<T> CopyList<T>(List<T> list)
	{
		if (list == null) {
			return null;
		}

		return new List<T>(list);
	}

	public static IList<string> GetAllDefiningTypes(Type type)
	{
		List<string> types = new List<string>();

		// Result order is the type, then its base classes up to object, then every interface it
		// implements.
		types.Add(type.FullName);

		for (Type t = type.BaseType; t != null; t = t.BaseType) {
			types.Add(t.FullName);
		}

		types.AddRange(type.GetInterfaces().Select(x => x.FullName));

		return types;
	}
}
}

using System.Reflection;

namespace System
{
    /// <summary>
    /// Members of newer .NET that the sources call and net48 lacks, written on what net48 has.
    /// </summary>
    internal static class TypePolyfills
    {
        public static bool IsAssignableTo(this Type type, Type targetType)
        {
            return targetType != null && targetType.IsAssignableFrom(type);
        }

        public static ConstructorInfo GetConstructor(this Type type, BindingFlags bindingAttr, Type[] types)
        {
            return type.GetConstructor(bindingAttr, null, types, null);
        }
    }

    internal static class GraphicsPathPolyfills
    {
        /// <summary>
        /// net48 takes the points of AddBeziers as an array only.
        /// </summary>
        public static void AddBeziers(this System.Drawing.Drawing2D.GraphicsPath path, params System.Drawing.PointF[] points)
        {
            path.AddBeziers(points);
        }
    }
}

using System.Reflection;
using ElleRen.Synchro.Serialization;

namespace EvnoRio.Conversions
{
    /// <summary>
    /// Converts a deserialized value to the type that the object's member has, through an implicit operator of
    /// either type.
    /// </summary>
    public class DefaultImplicitConverter : ITypeConverter
    {
        public bool CanConvert(object value, Type targetType)
        {
            return value != null && FindOperator(value.GetType(), targetType) != null;
        }

        public object Convert(object value, Type targetType)
        {
            return FindOperator(value.GetType(), targetType).Invoke(null, new[] { value });
        }

        private static MethodInfo FindOperator(Type from, Type to)
        {
            return to.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Concat(from.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(x => x.Name == "op_Implicit" && to.IsAssignableFrom(x.ReturnType)
                    && x.GetParameters()[0].ParameterType.IsAssignableFrom(from));
        }
    }
}

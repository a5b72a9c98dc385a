/*
 * Reads and writes a property of an object through a lambda naming it, such as x => x.Visible, by
 * taking the PropertyInfo from the expression body and invoking it by reflection. If the body is
 * not a member access, or the member is a field, setters do nothing and getters return false.
 */
using System;
using System.Linq.Expressions;

namespace GarreTix.Common.Utils;

public static class LambdaExtension
{
    public static void SetPropertyValue<T>(this T target, Expression<Func<T, object>> memberLamda, object? value)
    {
        // With Func<T, object>, a value-type property such as an int is wrapped in a conversion
        // node, so the body is not a MemberExpression and nothing is set. The value must also
        // match the property type, or SetValue throws.
        if (memberLamda.Body is MemberExpression memberSelectorExpression)
        {
            (memberSelectorExpression.Member as System.Reflection.PropertyInfo)?.SetValue(target, value, null);
        }         
    }

    public static void SetBoolProperty<T>(this T target, Expression<Func<T, bool>> memberLamda, bool value)
    {
        if (memberLamda.Body is MemberExpression memberSelectorExpression)
        {
            (memberSelectorExpression.Member as System.Reflection.PropertyInfo)?.SetValue(target, value, null);
        }
    }

    public static bool GetBoolProperty<T>(this T target, Expression<Func<T, bool>> memberLamda)
    {
        if (memberLamda.Body is MemberExpression memberSelectorExpression)
        {
            var propInfo = memberSelectorExpression.Member as System.Reflection.PropertyInfo;
            if (propInfo != null)
                return (bool)propInfo.GetValue(target, null)!;
        }
        return false;
    }

    public static bool? GetBoolProperty<T>(this T target, Expression<Func<T, bool?>> memberLamda)
    {
        if (memberLamda.Body is MemberExpression memberSelectorExpression)
        {
            var propInfo = memberSelectorExpression.Member as System.Reflection.PropertyInfo;
            if (propInfo != null)
                return (bool?)propInfo.GetValue(target, null)!;
        }
        // A lambda that is not a property access yields false here, not null.
        return false;
    }

    public static void SetBoolProperty<T>(this T target, Expression<Func<T, bool?>> memberLamda, bool? value)
    {
        if (memberLamda.Body is MemberExpression memberSelectorExpression)
        {
            (memberSelectorExpression.Member as System.Reflection.PropertyInfo)?.SetValue(target, value, null);
        }
    }
}

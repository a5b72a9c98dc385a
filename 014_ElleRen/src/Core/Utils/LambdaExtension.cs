/*
 * Sets or reads a property on an object by naming it in a lambda such as x => x.Visible, using
 * reflection on the lambda's member access. A lambda whose body is not a direct property access,
 * including a field access, is ignored: the setters do nothing and the getter returns false.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace ElleRen.Core.Utils
{
    public static class LambdaExtension
    {
        public static void SetPropertyValue<T>(this T target, Expression<Func<T, object>> memberLamda, object value)
        {
            // Only a body that is itself a member access passes this cast; in an object-returning
            // lambda, a property of value type is wrapped in a conversion node, so it does not
            // pass.
            MemberExpression memberExpression = memberLamda.Body as MemberExpression;
            if (memberExpression != null)
            {
                PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        public static void SetBoolProperty<T>(this T target, Expression<Func<T, bool>> memberLamda, bool value)
        {
            MemberExpression memberExpression = memberLamda.Body as MemberExpression;
            if (memberExpression != null)
            {
                PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(target, value, null);
                }
            }
        }

        public static bool GetBoolProperty<T>(this T target, Expression<Func<T, bool>> memberLamda)
        {
            MemberExpression memberExpression = memberLamda.Body as MemberExpression;
            if (memberExpression != null)
            {
                PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
                if (propertyInfo != null)
                {
                    // The cast expects the property's value to be a bool, which the Func<T, bool>
                    // lambda type gives for a direct property access.
                    return (bool)propertyInfo.GetValue(target, null);
                }
            }
            return false;
        }

    }
}

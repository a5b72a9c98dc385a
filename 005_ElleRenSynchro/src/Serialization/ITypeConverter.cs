using System;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Lets callers adapt a deserialized value to the type a member expects.
    /// </summary>
    public interface ITypeConverter
    {
        /// <summary>
        /// Determines if the provided value can be converted to the type specified.
        /// </summary>
        /// <param name="value">The value to attempt to convert.</param>
        /// <param name="targetType">The type the value will try to be converted to.</param>
        /// <returns>Whether conversion is possible or not.</returns>
        bool CanConvert(object value, Type targetType);

        /// <summary>
        /// Converts the given value to the given type.
        /// </summary>
        /// <param name="value">The value to attempt to convert.</param>
        /// <param name="targetType">The type the value will try to be converted to.</param>
        /// <returns>The converted value.</returns>
        object Convert(object value, Type targetType);
    }
}

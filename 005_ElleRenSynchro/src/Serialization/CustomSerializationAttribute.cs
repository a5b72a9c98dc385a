using System;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Names the ICustomSerializationWriter and ICustomSerializationReader that turn a field into a
    /// string payload and back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomSerializationAttribute : Attribute
    {
        public Type Serializer { get; }
        public Type Deserializer { get; }

        public CustomSerializationAttribute(Type serializer, Type deserializer)
        {
            Serializer = serializer;
            Deserializer = deserializer;
        }
    }
}

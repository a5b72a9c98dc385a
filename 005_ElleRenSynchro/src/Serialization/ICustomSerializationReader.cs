/*
 * Declares the contract for turning a string back into an object.
 */
namespace ElleRen.Synchro.Serialization
{
    public interface ICustomSerializationReader
    {
        object GetDeserializedObject(string data);
    }
}

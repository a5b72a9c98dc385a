/*
 * Declares the contract for turning an object into string data.
 */
namespace ElleRen.Synchro.Serialization
{
    public interface ICustomSerializationWriter
    {
        string GetSerializedData(object data);
    }
}

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Represents an object that wraps around a simple C# primitive (integer, string, etc).
    /// </summary>
    public interface ISerializedPrimitiveObject
    {
        /// <summary>
        /// Gets the data contained in the primitive object.
        /// </summary>
        /// <returns>The data contained in the primitive object.</returns>
        object GetData();
    }
}

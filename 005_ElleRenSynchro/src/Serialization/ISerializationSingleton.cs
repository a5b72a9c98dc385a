namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// An object that exists once: a copy that arrives for it leaves the known instance untouched.
    /// </summary>
    public interface ISerializationSingleton
    {
    }
}

/*
 * Declares an object identified by a settable unique id string.
 */
namespace ElleRen.Synchro.Synchronization
{
    public interface ISynchronizable
    {
        string ObjectUniqueID { get; set; }
    }
}

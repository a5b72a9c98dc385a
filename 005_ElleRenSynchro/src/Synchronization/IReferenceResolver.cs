/*
 * Declares an asynchronous lookup of an object by its id and a timestamp.
 */
using System.Threading.Tasks;

namespace ElleRen.Synchro.Synchronization
{
    public interface IReferenceResolver
    {
        Task<object> GetObject(string objectId, long timestamp);
    }
}

/*
 * Declares dictionary mutations that bypass change notification; RemoveWithoutNotifying reports
 * whether the key was removed.
 */
using System.Collections;

namespace ElleRen.Synchro.Synchronization
{
    public interface INotifyingDictionary
    {
        void AddWithoutNotifying(object key, object value);
        bool RemoveWithoutNotifying(object key);
        void ClearWithoutNotifying();
        void SetWithoutNotifying(object key, object value);
        /// <summary>
        /// This overload replaces the contents from an untyped sequence rather than setting one
        /// key.
        /// </summary>
        void SetWithoutNotifying(IEnumerable enumerable);
    }
}

/*
 * Declares list mutations that bypass change notification, covering index-based, value-based, move
 * and whole-list operations.
 */
using System.Collections;

namespace ElleRen.Synchro.Synchronization
{
    public interface INotifyingList
    {
        void ClearWithoutNotifying();
        void AddWithoutNotifying(object value);
        void InsertWithoutNotifying(int index, object value);
        void RemoveWithoutNotifying(object value);
        void RemoveAtWithoutNotifying(int index);
        void SetWithoutNotifying(int index, object value);
        void MoveWithoutNotifying(int fromIndex, int toIndex);
        void SetWithoutNotifying(IEnumerable items);
        /// <summary>
        /// Set is the only member without the WithoutNotifying suffix, so it is the notifying
        /// counterpart of SetWithoutNotifying(IEnumerable).
        /// </summary>
        void Set(IEnumerable items);
        int Count { get; }
    }
}

/*
 * Declares lock and layout-suspension tracking keyed by string ids, and records the timestamp of
 * each processed request.
 */
namespace ElleRen.Synchro.Synchronization.Locking
{
    public interface ILockManager
    {
        void NotifyProcessedRequest(long timestamp);
        void SuspendLayout(string elementIid);
        void ResumeLayout(string elementIid);
        bool IsSuspendedLayout(string elementIid);
        void LockObject(LockInfo lockInfo);
        void UnlockObject(string objectId);
        /// <summary>
        /// This overload also takes the last processed timestamp, while the single-argument
        /// overload takes only the id.
        /// </summary>
        bool IsObjectLocked(string objectId, long lastProcessedTimestamp);
        bool IsObjectLocked(string objectId);
        /// <summary>
        /// Takes a whole array of lock entries at once, alongside the single-entry LockObject.
        /// </summary>
        void SetLocks(LockInfo[] locks);
    }
}

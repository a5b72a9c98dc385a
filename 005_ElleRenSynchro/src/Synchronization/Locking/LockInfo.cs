using System;

namespace ElleRen.Synchro.Synchronization.Locking
{
    /// <summary>
    /// A lock that a user holds on an object, as ILockManager takes it.
    /// </summary>
    [Serializable]
    public class LockInfo
    {
        public string ObjectId { get; set; }
        public string UserId { get; set; }
    }
}

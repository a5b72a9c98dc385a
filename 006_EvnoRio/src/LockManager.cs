/*
 * Tracks which users hold locks on which object ids, along with one separate project-wide lock.
 * Lock records a new lock for an id only when that id has no locks yet or when the requested
 * expiry is later than every existing one. Unlock releases a user's open-ended locks, and
 * IsLockedFor reports whether another user's lock still covers a timestamp. CleanExpiredLocks
 * drops locks whose expiry falls below a cut-off, then removes ids left with no locks. Every
 * method that reads or changes state is synchronized on the instance, so they all share the
 * dictionary one call at a time.
 */
using System.Runtime.CompilerServices;
using EvnoRio.Repository;

namespace EvnoRio
{
    public class Lock
    {
        public User Owner { get; private set; }

        public string? ObjectId { get; private set; }

        public DateTime CreationDate { get; private set; }

        public LockType Type { get; private set; }

        public long ValidToTimestamp { get; private set; }

        public Lock(LockType type, User owner, string? objectId, DateTime creationDate, long validToTimestamp)
        {
            Type = type;
            Owner = owner;
            ObjectId = objectId;
            CreationDate = creationDate;
            ValidToTimestamp = validToTimestamp;
        }

        /// <summary>
        /// Creation date comes from the local clock at construction.
        /// </summary>
        public Lock(LockType type, User owner, string? objectId, long validToTimestamp)
            : this(type, owner, objectId, DateTime.Now, validToTimestamp)
        {
        }
    }

    /// <summary>The locks of one project; the server's requests run side by side, so one method runs at a time.</summary>
    public class LockManager
    {
        /// <summary>
        /// Each object id maps to all locks on it, and an id's entry goes away only when
        /// CleanExpiredLocks finds its list empty.
        /// </summary>
        private Dictionary<string, List<Lock>> locks = new Dictionary<string, List<Lock>>();

        /// <summary>
        /// At most one user holds this lock, and none of the per-id methods consult it.
        /// </summary>
        private Lock? mainLock = null;

        /// <summary>
        /// long.MaxValue marks the lock as open-ended, and that is the only kind Unlock(User,
        /// string[]) releases.
        /// </summary>
        public List<Lock> Lock(User user, LockType type, params string[] ids)
        {
            return Lock(user, type, long.MaxValue, ids);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Lock> Lock(User user, LockType type, long validToTimestamp, params string[] ids)
        {
            List<Lock> currentLocks = new List<Lock>(ids.Length);
            foreach (string id in ids)
            {
                if (string.IsNullOrEmpty(id)) continue;

                if (locks.ContainsKey(id) == false)
                {
                    Lock lck = new Lock(type, user, id, validToTimestamp);
                    currentLocks.Add(lck);
                    locks.Add(id, new List<Lock>() { lck });
                }
                else
                {
                    List<Lock> l = locks[id];
                    // This is the latest expiry already held on the id, or null when the list was
                    // emptied earlier. With an existing expiry of 100, a request for 150 adds a
                    // second lock, while 100 or 90 adds nothing. Once an open-ended lock exists,
                    // no request for that id can exceed it.
                    long? oldValidTimestamp = l.OrderByDescending(x => x.ValidToTimestamp).FirstOrDefault()?.ValidToTimestamp;
                    if (oldValidTimestamp == null || validToTimestamp > oldValidTimestamp.Value)
                    {
                        Lock lck = new Lock(type, user, id, validToTimestamp);
                        l.Add(lck);
                        currentLocks.Add(lck);
                    }
                }

            }
            // Only the locks created in this call are returned, so an empty list means nothing was
            // granted.
            return currentLocks;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int Unlock(User user, string[] ids)
        {
            int unlocked = 0;
            foreach (string id in ids)
            {
                if (string.IsNullOrEmpty(id)) continue;

                if (locks.ContainsKey(id))
                {
                    List<Lock> l = locks[id];
                    // Timed locks stay until expiry cleanup, and at most one lock per id is
                    // released even if the user holds several.
                    Lock? myLock = l.FirstOrDefault(x => x.Owner == user && x.ValidToTimestamp == long.MaxValue);

                    if (myLock != null)
                    {
                        l.Remove(myLock);
                        unlocked++;
                    }
                }
            }
            return unlocked;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsLockedFor(User user, long lastProcessedTimestamp, string id)
        {
            if (locks.ContainsKey(id) == false) return false;
            // The caller's own locks never block. A lock with expiry 100 blocks timestamps up to
            // and including 100.
            return locks[id].Any(x => x.ValidToTimestamp >= lastProcessedTimestamp && x.Owner != user);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Lock> GetLocks()
        {
            return locks.Values.SelectMany(x => x).ToList();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Lock> GetLocks(params string[] ids)
        {
            List<Lock> l = new List<Lock>();
            foreach (string id in ids)
            {
                if (locks.ContainsKey(id))
                {
                    l.AddRange(locks[id]);
                }
            }
            return l;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool LockAll(User user)
        {
            if (mainLock == null)
            {
                // A null ObjectId marks this lock as not tied to any object.
                mainLock = new Lock(LockType.Project, user, null, DateTime.Now, long.MaxValue);
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool UnlockAll(User user)
        {
            // Only the user who took the project-wide lock can release it.
            if (mainLock != null && mainLock.Owner == user)
            {
                mainLock = null;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CleanExpiredLocks(long olderThanTimestamp)
        {
            foreach (KeyValuePair<string, List<Lock>> p in locks)
            {
                p.Value.RemoveAll(x => x.ValidToTimestamp < olderThanTimestamp);
            }

            // Matches are copied first because removing from a dictionary while enumerating it
            // throws.
            foreach (KeyValuePair<string, List<Lock>> p in locks.Where(x => x.Value.Count == 0).ToList())
            {
                locks.Remove(p.Key);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Unlock(List<Lock> locks)
        {
            // Each lock is found in its object's list by reference, such as those returned from
            // Lock. Emptied lists stay until CleanExpiredLocks.
            foreach (Lock l in locks)
            {
                this.locks[l.ObjectId].Remove(l);
            }
        }
    }
}

/*
 * Declares a root notifiable object whose notifier and lock manager can both be assigned.
 */
using ElleRen.Synchro.Synchronization;
using ElleRen.Synchro.Synchronization.Locking;

namespace ElleRen.Synchro.Synchronization
{
    public interface IChangeNotifiableRoot : IChangeNotifiable, ISynchronizable
    {
        /// <summary>
        /// The new modifier hides the inherited get-only ChangeNotifier with a settable one on the
        /// root.
        /// </summary>
        new ObjectChangeNotifier ChangeNotifier { get; set; }
        ILockManager LockManager { get; set; }
    }
}

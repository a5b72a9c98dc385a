/*
 * Declares an object that carries a change notifier, receives property change calls and reports
 * whether it is locked.
 */
using System.Runtime.CompilerServices;
using ElleRen.Synchro.Synchronization;
using ElleRen.Synchro.Synchronization.Locking;

namespace ElleRen.Synchro.Synchronization
{
    public interface IChangeNotifiable : ISynchronizable
    {
        ObjectChangeNotifier ChangeNotifier { get; }
        /// <summary>
        /// When propertyName is omitted, the compiler fills in the calling member's name, such as
        /// the property setter's name.
        /// </summary>
        void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "");
        bool IsLocked();
    }
}

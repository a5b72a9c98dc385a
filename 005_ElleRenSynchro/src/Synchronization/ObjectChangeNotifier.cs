using System;
using System.Collections.Generic;

namespace ElleRen.Synchro.Synchronization
{
    /// <summary>
    /// Hands each change that an object tree reports to the registered change processors, unless
    /// notifications are suppressed (while a change that came from elsewhere is applied).
    /// </summary>
    [Serializable]
    public class ObjectChangeNotifier
    {
        [NonSerialized]
        private List<IChangeProcessor> processors = new List<IChangeProcessor>();
        private int suppressedLocks;

        public bool SuppressNotifications { get; set; }

        /// <summary>
        /// True between SuppressLocks and the matching ResumeLocks: locks are not to be checked.
        /// </summary>
        public bool LocksSuppressed => suppressedLocks > 0;

        public void AddChangeProcessor(IChangeProcessor processor)
        {
            processors.Add(processor);
        }

        public void SuppressLocks()
        {
            suppressedLocks++;
        }

        public void ResumeLocks()
        {
            if (suppressedLocks > 0) suppressedLocks--;
        }

        public void NotifyPropertyChange(IChangeNotifiable notifiable, string propertyName, object value)
        {
            if (SuppressNotifications) return;
            foreach (IChangeProcessor processor in processors.ToArray()) processor.ProcessPropertyChange(notifiable, propertyName, value);
        }

        public void NotifyListChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, int index, object value)
        {
            if (SuppressNotifications) return;
            foreach (IChangeProcessor processor in processors.ToArray()) processor.ProcessListChange(notifiable, listName, listChangeType, index, value);
        }

        public void NotifyDictionaryChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, object key, object value)
        {
            if (SuppressNotifications) return;
            foreach (IChangeProcessor processor in processors.ToArray()) processor.ProcessDictionaryChange(notifiable, listName, listChangeType, key, value);
        }
    }
}

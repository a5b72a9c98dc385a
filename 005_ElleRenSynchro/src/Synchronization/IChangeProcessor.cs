/*
 * Declares a receiver of list, dictionary and property changes made on notifiable objects. List
 * changes are addressed by index, dictionary changes by key, and a separate CommitCommand call
 * ends a group.
 */
namespace ElleRen.Synchro.Synchronization
{
    public interface IChangeProcessor
    {
        void ProcessListChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, int index, object value);
        void ProcessDictionaryChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, object key, object value);
        void ProcessPropertyChange(IChangeNotifiable notifiable, string propertyName, object value);
        void CommitCommand();
    }
}

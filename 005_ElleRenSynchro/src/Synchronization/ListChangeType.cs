/*
 * Lists the kinds of list change; None is the default value, 0.
 */
namespace ElleRen.Synchro.Synchronization
{
    public enum ListChangeType
    {
        None,
        Add,
        Insert,
        Remove,
        Clear,
        Replace,
        AddRange,
        SetList,
        RemoveRange,
        Move
    }
}

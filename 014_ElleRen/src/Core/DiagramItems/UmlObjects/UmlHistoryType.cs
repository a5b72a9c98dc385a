/*
 * History kinds: Shallow, which is the zero default, or Deep.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlHistoryType
    {
        Shallow,
        Deep
    }
}

/*
 * Add to, remove from, or toggle membership in a list.
 */
namespace ElleRen.Core.Commands
{
    public enum ListAction
    {
        Add,
        Remove,
        Toggle
    }
}

/*
 * Context editor contract adding clipboard and select-all operations that return a bool, plus
 * activity and nesting-level queries.
 */
namespace GarreTix.Common.Commands
{
    public interface IClipboardEditor : IContextEditor
    {
        bool Copy();
        bool Paste();
        bool Cut();
        bool Delete();
        bool IsActive();
        int GetNestingLevel();
        bool SelectAll();
    }
}

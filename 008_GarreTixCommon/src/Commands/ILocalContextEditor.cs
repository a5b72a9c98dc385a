/*
 * Context editor that executes commands itself and offers undo and redo.
 */
namespace GarreTix.Common.Commands
{
    public interface ILocalContextEditor : IContextEditor
    {
        void ExecuteCommand(Command command);

        void Redo();

        void Undo();

        bool CanUndo { get; }
    }
}

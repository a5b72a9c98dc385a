/*
 * Describes an editor that runs commands itself and keeps its own undo and redo history, and
 * reports whether an undo is available.
 */
using ElleRen.Core.Commands;

namespace ElleRen.Core.CommandProcessing
{
    public interface ILocalContextEditor: IContextEditor
    {
        bool CanUndo { get; }

        void ExecuteCommand(Command command);

        void Redo();

        void Undo();
    }
}

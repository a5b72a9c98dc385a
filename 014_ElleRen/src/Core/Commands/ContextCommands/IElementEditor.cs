/*
 * Receives notice of newly created elements, optionally starting to edit them or a field given as
 * an object or by name and index. It can also select an element and start editing it.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Commands.ContextCommands
{
    public interface IElementEditor : IContextCommandDiagramControl
    {
        void NotifyNewItemCreated(IConcreteDiagramElement item, bool startEditing = true);
        void NotifyNewItemCreated(IConcreteDiagramElement item, IElementField field);
        void NotifyNewItemCreated(IConcreteDiagramElement item, string fieldName, int fieldIndex);
        void SelectAndStartEdit(IConcreteDiagramElement item);
    }
}

/*
 * Declares what a diagram control offers context commands: being told about a newly created item,
 * optionally with one of its fields, and selecting an item to edit.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
	public interface IContextCommandDiagramControl
	{
		void NotifyNewItemCreated(IConcreteDiagramElement item, bool startEditing = true);
		void NotifyNewItemCreated(IConcreteDiagramElement item, IElementField field);
		void SelectAndStartEdit(IConcreteDiagramElement item);
	}
}

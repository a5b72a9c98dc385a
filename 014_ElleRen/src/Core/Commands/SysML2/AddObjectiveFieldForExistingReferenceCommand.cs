/*
 * A variant of AddFieldForExistingReferenceCommand that shows the existing reference as an
 * objective field instead of a usage field. All execute, undo and redo steps come from the base.
 */
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
	public class AddObjectiveFieldForExistingReferenceCommand : AddFieldForExistingReferenceCommand
	{
		public AddObjectiveFieldForExistingReferenceCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, ISysMLUsage existingReference, IElementEditor editor, string name = null, Stereotype stereotype = null, SysMLCompartmentKind kind = SysMLCompartmentKind.General) : base(entity, modelElement, existingReference, editor, name, stereotype, kind)
		{
		}

		protected override SysMLField CreateField(IModelElement modelElement)
		{
			// The reference arrives typed as IModelElement and is passed on without a cast.
			return new SysMLObjectiveField(modelElement);
		}
	}
}

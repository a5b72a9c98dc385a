/*
 * A variant of AddSysMLUsageFieldCommand that creates an exhibit state usage and places it in the
 * General compartment.
 */
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
	public class AddExhibitStateCommand : AddSysMLUsageFieldCommand
	{
		public AddExhibitStateCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null) : base(entity, modelElement, editor, name, stereotype, SysMLCompartmentKind.General)
		{
		}

		protected override ISysMLUsage CreateUsageElement(Project project, string name)
		{
			return new SysMLExhibitStateUsage(project, name);
		}
		protected override string GetFieldName()
		{
			// "NewState" is the name stem given to the base for unnamed fields.
			return "NewState";
		}
	}
}

/*
 * A variant of AddSysMLUsageFieldCommand that creates a perform action usage in the PerformActions
 * compartment.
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
	public class AddPerformActionFieldCommand : AddSysMLUsageFieldCommand
	{
		public AddPerformActionFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
		  : base(entity, modelElement, editor, name, stereotype, SysMLCompartmentKind.PerformActions)
		{
		}

		protected override ISysMLUsage CreateUsageElement(Project project, string name)
		{
			return new SysMLPerformActionUsage(project, name);
		}
		protected override string GetFieldName()
		{
			// "NewAction" is the name stem for fields added without a name.
			return "NewAction";
		}
	}
}

/*
 * A variant of AddSysMLUsageFieldCommand that creates an item usage in the Items compartment.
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
	public class AddItemFieldCommand : AddSysMLUsageFieldCommand
	{
		public AddItemFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
		  : base(entity, modelElement, editor, name, stereotype, SysMLCompartmentKind.Items)
		{
		}

		protected override ISysMLUsage CreateUsageElement(Project project, string name)
		{
			return new SysMLItemUsage(project, name);
		}
		protected override string GetFieldName()
		{
			// "NewItem" is the name stem for fields added without a name.
			return "NewItem";
		}
	}
}

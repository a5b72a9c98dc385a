/*
 * A variant of AddSysMLUsageFieldCommand that adds a parameter to the Parameters compartment.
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
	public class AddParameterFieldCommand : AddSysMLUsageFieldCommand
	{
		public AddParameterFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
		  : base(entity, modelElement, editor, name, stereotype, SysMLCompartmentKind.Parameters)
		{
		}

		protected override ISysMLUsage CreateUsageElement(Project project, string name)
		{
			// Parameters are attribute usages whose direction starts as InputOutput, built the
			// same way as in AddDirectedFeatureFieldCommand.
			SysMLAttributeUsage usage = new SysMLAttributeUsage(project, name);
			usage.FeatureDirection = SysMLFeatureDirection.InputOutput;
			return usage;
		}
		protected override string GetFieldName()
		{
			return "NewParameter";
		}
	}
}

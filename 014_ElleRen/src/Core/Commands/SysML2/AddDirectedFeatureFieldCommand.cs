/*
 * A variant of AddSysMLUsageFieldCommand that adds an attribute usage to the DirectedFeatures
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
	public class AddDirectedFeatureFieldCommand : AddSysMLUsageFieldCommand
	{
		public AddDirectedFeatureFieldCommand(IConcreteDiagramElement entity, IElementWithSysMLFields modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
		  : base(entity, modelElement, editor, name, stereotype, SysMLCompartmentKind.DirectedFeatures)
		{
		}

		protected override ISysMLUsage CreateUsageElement(Project project, string name)
		{
			// The usage is an attribute usage whose direction starts as InputOutput.
			// AddParameterFieldCommand builds it the same way and differs only in compartment and
			// name stem.
			SysMLAttributeUsage usage = new SysMLAttributeUsage(project, name);
			usage.FeatureDirection = SysMLFeatureDirection.InputOutput;
			return usage;
		}

		protected override string GetFieldName()
		{
			return "NewDirectedFeature";
		}
	}
}

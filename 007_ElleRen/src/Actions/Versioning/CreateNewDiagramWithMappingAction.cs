/*
 * Duplicates the current diagram with a mapping definition and its own, unshared model, without a
 * relationship diagram. It then opens the copy and refreshes the project tree.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Versioning
{
	public class CreateNewDiagramWithMappingAction : ApplicationAction
	{
		public CreateNewDiagramWithMappingAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			Diagram diagram = Context.Diagram;
			Duplicator duplicator = new Duplicator();
			duplicator.SharedModelWithOriginal = false;
			duplicator.CreateRelationshipDiagram = false;
			duplicator.CreateMappingDefinition = true;
			// For example, diagram "Orders" becomes "Orders_Mapped".
			DuplicationResult result = duplicator.DuplicateDiagram(diagram, diagram.Name + "_Mapped", null);
			Context.Processor.Navigate(result.DuplicatedDiagram);
			Context.Processor.RefreshProjectTree();
		}
	}
}

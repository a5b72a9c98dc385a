using System.Linq;

using ElleRen.Core.Conversion;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

using GarreTix.Common.Commands;

namespace ElleRen.Core.CommandProcessing.Actions
{
    /// <summary>
    /// Converts the current Entity-Relationship diagram into a Data Vault model diagram.
    /// Creates a new <see cref="Diagrams.Other.DataVaultDiagram"/> and populates it with elements
    /// derived from the ERD. Only runs when the active
    /// diagram is an <see cref="Diagrams.Other.EntityRelationshipDiagram"/>; returns null for
    /// any other diagram type. Uses the current selection if one exists, otherwise converts
    /// all elements in the diagram. Navigates to the generated diagram on completion.
    /// </summary>
    public class BuildDataVaultFromErdAction : CommandBuilderAction
    {
        /// <summary>
        /// Set by BuildCommand and read by ExecutionCompleted, so the action must build its command
        /// before completion is reported; it stays null when no diagram was generated.
        /// </summary>
        DataVaultDiagram newDiagram;

        public BuildDataVaultFromErdAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Builds a combined command that converts the current Entity-Relationship diagram into
        /// a Data Vault diagram placed in the same folder.
        /// Returns null if the active diagram is not an <see cref="EntityRelationshipDiagram"/>.
        /// Uses the current selection as input, or all diagram elements if nothing is selected.
        /// The resulting diagram is applied with a layout pass after it is added to the project.
        /// </summary>
        public override Command BuildCommand()
        {
            Diagram diagram = Context.Diagram;

            if (diagram is EntityRelationshipDiagram erDiagram)
            {
                var selectedConcreteElements = Context.GetSelectedElements();
                // A null or empty selection both fall back to the whole diagram, so an empty
                // selection never yields an empty conversion.
                if (selectedConcreteElements == null || !selectedConcreteElements.Any())
                {
                    selectedConcreteElements = diagram.AllElements.ToList();
                }

                var folder = diagram.Folder;
                var builder = new ErdToDataVaultBuilder(folder, selectedConcreteElements);
                (newDiagram, var newDiagramElements) = builder.Generate();

                if (newDiagram != null)
                {
                    // The order inside the combined command matters: the diagram must exist in the
                    // folder before elements are added to it, and the elements must be on the
                    // diagram before the layout pass arranges them.
                    var addDiagramCommand = new AddNewDiagramCommand(folder, newDiagram, false);
                    var addDiagramElementsCommand = new AddDiagramElementsCommand(newDiagram, newDiagramElements, false);
                    // Layout covers only the generated elements, not anything else already on the
                    // diagram.
                    var layoutCommand = new LayoutCommand(newDiagramElements, new EnhancedSmartLayoutMaker(LineStyle.Default));

                    var fullCommand = new CombinedCommand("BuildDataVaultFromErd", addDiagramCommand, addDiagramElementsCommand, layoutCommand);

                    return fullCommand;
                }
            }

            return null;
        }

        /// <summary>
        /// Called after the processor has executed the built command.
        /// Navigates the active view to the newly created Data Vault diagram.
        /// </summary>
        public override void ExecutionCompleted()
        {
            base.ExecutionCompleted();

            // Navigation uses the diagram stored by the last BuildCommand call, so it reflects
            // that build rather than the current selection.
            Context.Processor.Navigate(newDiagram);
        }
    }
}

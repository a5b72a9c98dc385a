using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    /// <summary>
    /// Action to add a SysML usage from a definition via drag-drop.
    /// Accepts the definition in its constructor or gets it from dragged elements.
    /// </summary>
    public class AddSysMLUsageHereAction : CommandBuilderAction
    {
        private ISysMLDefinition definition;

        public AddSysMLUsageHereAction(CommandContext context, ISysMLDefinition definition = null)
            : base(context)
        {
            this.definition = definition;
        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            var commands = new List<Command>();
            // Only the first dragged element is considered; if it is not a definition, no command
            // is built.
            var definition = this.definition ?? processor.DraggedElements.FirstOrDefault()?.ModelElement as ISysMLDefinition;

            if (definition != null)
            {
                // Create the usage from the definition
                var usage = definition.CreateUsageElement();
                
                // Add the usage to the project model
                var addModelElementsCommand = new AddModelElementsCommand(processor.ContextProject, new[] { usage });
                // The model element is added first, so it is in the project before the diagram
                // element that shows it is created.
                commands.Add(addModelElementsCommand);
                
                // Add the concrete element to the diagram
                var addConcreteCommand = new AddConcreteElementToDiagramCommand(
                    processor.ContextDiagram,
                    usage,
                    processor.ContextPoint.GetValueOrDefault(),
                    processor.Canvas.CommonToolSettings);
                commands.Add(addConcreteCommand);
                
                // Both steps are undone and redone together.
                return new CombinedCommand("CreateSysMLUsage", commands);
            }

            return null;
        }
    }
}

/*
 * Sets the subject of a SysML drop target to a usage. The usage comes from the catalog argument
 * when one is given, and otherwise from the first dragged element.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class SetSysMLSubjectHereAction : CommandBuilderAction
    {
        private readonly ISysMLUsage? usage;

        public SetSysMLSubjectHereAction(CommandContext context, ISysMLUsage? usage = null) :
            base(context)
        {
            this.usage = usage;
        }

        public override Command? BuildCommand()                        
        {
            var processor = this.Context.Processor;
            List<Command> commands = new();

            // This local shadows the field. A dragged element whose model element is not an
            // ISysMLUsage leaves it null, and then no command is built.
            var usage = this.usage ?? processor.DraggedElements.FirstOrDefault()?.ModelElement as ISysMLUsage;
            var contextDropOverElement = processor.ContextDropOverElement;

            // The target's model element must implement ISysMLElementWithSubject, and it is passed
            // to the command along with the diagram element and the canvas.
            if (usage != null && contextDropOverElement?.ModelElement is ISysMLElementWithSubject withSubject)
            {
                SetSubjectCommand setSubjectCommand = new SetSubjectCommand(contextDropOverElement, withSubject, usage, processor.Canvas);

                commands.Add(setSubjectCommand);

                // The single SetSubjectCommand is wrapped in a CombinedCommand named after this
                // action.
                return new CombinedCommand("SetSysMLSubjectHereAction", commands);                
            }
            return null;
        }
    }
}

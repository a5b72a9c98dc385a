/*
 * Builds a command that adds a SysML requirement usage as a field on the verification it is
 * dropped on. The requirement comes from the constructor or, failing that, from the first dragged
 * item's model element. Only a ConcreteSysMLVerification or ConcreteSysMLVerificationDefinition
 * whose model element has SysML fields is accepted. Any other target, or a missing requirement,
 * returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using System.Linq;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{

    public class AddSysMLRequirementHereAction : CommandBuilderAction
    {
        private SysMLRequirementUsage requirement;
        /// <summary>
        /// Compartment for the new field; the constructor defaults it to Verifies.
        /// </summary>
        private SysMLCompartmentKind fieldKind;
        
        public AddSysMLRequirementHereAction(CommandContext context, SysMLRequirementUsage requirement = null, SysMLCompartmentKind kind = SysMLCompartmentKind.Verifies)
            : base(context)
        {
            this.requirement = requirement;
            fieldKind = kind;
        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            var commands = new List<Command>();
            var requirement = this.requirement ?? processor.DraggedElements.FirstOrDefault()?.ModelElement as SysMLRequirementUsage;
            var dropOver = processor.ContextDropOverElement;

            // Handle Verification
            if (requirement != null)
            {
                var verification = (Projecting.IConcreteDiagramElement)(dropOver as ConcreteSysMLVerification) ?? dropOver as ConcreteSysMLVerificationDefinition;
                if (verification?.ModelElement is IElementWithSysMLFields elementWithFields)
                {
                    // The objective-field command is wrapped in a one-entry CombinedCommand named
                    // AddSysMLRequirementField.
                    var command = new AddObjectiveFieldForExistingReferenceCommand(dropOver, elementWithFields, requirement, processor.Canvas, kind: fieldKind);
                    commands.Add(command);
                    return new CombinedCommand("AddSysMLRequirementField", commands);
                }
            }

            return null;
        }
    }
}

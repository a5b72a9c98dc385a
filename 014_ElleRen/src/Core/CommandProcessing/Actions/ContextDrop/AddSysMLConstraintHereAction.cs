/*
 * Builds a command that attaches a SysML constraint usage as a field on the element it is dropped
 * on. The constraint is the one given to the constructor or, if none was given, the model element
 * of the first dragged item. Three targets are tried in turn: analysis cases, requirements and use
 * cases, each in usage or definition form. The first target whose model element has SysML fields
 * gets the field, wrapped in a one-entry CombinedCommand. Null comes back when no constraint is
 * found or the target is none of these.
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

    public class AddSysMLConstraintHereAction : CommandBuilderAction
    {
        private SysMLConstraintUsage constraint;
        /// <summary>
        /// Compartment the new field goes into; the constructor defaults it to AssumeConstraints.
        /// </summary>
        private SysMLCompartmentKind fieldKind;
        
        public AddSysMLConstraintHereAction(CommandContext context, SysMLConstraintUsage constraint = null, SysMLCompartmentKind kind = SysMLCompartmentKind.AssumeConstraints)
            : base(context)
        {
            this.constraint = constraint;
            fieldKind = kind;
        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            var commands = new List<Command>();
            // The local shadows the field. A constraint passed to the constructor wins, and a
            // dragged item whose model element is not a SysMLConstraintUsage gives null, which
            // skips every branch below.
            var constraint = this.constraint ?? processor.DraggedElements.FirstOrDefault()?.ModelElement as SysMLConstraintUsage;
            var dropOver = processor.ContextDropOverElement;

            // Handle AnalysisCase
            if (constraint != null)
            {
                // The cast to IConcreteDiagramElement gives both sides of ?? one type; a drop on
                // anything other than these two types leaves analysisCase null.
                var analysisCase = (Projecting.IConcreteDiagramElement)(dropOver as ConcreteSysMLAnalysisCase) ?? dropOver as ConcreteSysMLAnalysisCaseDefinition;
                if (analysisCase?.ModelElement is IElementWithSysMLFields elementWithFields)
                {
                    var command = new AddObjectiveFieldForExistingReferenceCommand(dropOver, elementWithFields, constraint, processor.Canvas, kind: fieldKind);
                    commands.Add(command);
                    return new CombinedCommand("AddSysMLConstraintField", commands);
                }
            }

            // Handle Requirement
            if (constraint != null)
            {
                var requirement = (Projecting.IConcreteDiagramElement)(dropOver as ConcreteSysMLRequirement) ?? dropOver as ConcreteSysMLRequirementDefinition;
                if (requirement?.ModelElement is IElementWithSysMLFields elementWithFields)
                {
                    // Requirements get AddFieldForExistingReferenceCommand, while analysis cases
                    // and use cases get the objective variant.
                    var command = new AddFieldForExistingReferenceCommand(dropOver, elementWithFields, constraint, processor.Canvas, kind: fieldKind);
                    commands.Add(command);
                    return new CombinedCommand("AddSysMLConstraintField", commands);
                }
            }

            // Handle UseCase
            if (constraint != null)
            {
                var useCase = (Projecting.IConcreteDiagramElement)(dropOver as ConcreteSysMLUseCase) ?? dropOver as ConcreteSysMLUseCaseDefinition;
                if (useCase?.ModelElement is IElementWithSysMLFields elementWithFields)
                {
                    var command = new AddObjectiveFieldForExistingReferenceCommand(dropOver, elementWithFields, constraint, processor.Canvas, kind: fieldKind);
                    commands.Add(command);
                    return new CombinedCommand("AddSysMLConstraintField", commands);
                }
            }

            return null;
        }
    }
}

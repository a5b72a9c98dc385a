/*
 * Declares the drag-and-drop command definitions, each of which ties a named context-drop command
 * to a lambda that builds its action from the incoming arguments. Every definition is a static
 * field built against the catalog's Default. Each lambda runs later, once per invocation, and the
 * action's BuildCommand then returns the actual command or null. Most definitions take everything
 * from the drop context. The later ones also declare one typed argument, which the lambda reads at
 * position 0.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Presentation;
using GarreTix.Presentation.ComponentModel;
using GarreTix.Presentation.Designers;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.MetaModel;
using ElleRen.Core.TypeConversion;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    /// <summary>
    /// The definitions are grouped by feature. SysML usage, action, constraint, requirement and
    /// subject drops use ApplicationFeature.SysMLDiagrams2, and the rest use GeneralEditing.
    /// </summary>
    public class DragAndDropCommandCatalog : CommandCatalog
    {
        /// <summary>
        /// Holds no instance state, because every definition in this catalog is static.
        /// </summary>
        public DragAndDropCommandCatalog()
        {

        }

        /// <summary>
        /// Builds IncorporateToFlowHereAction from the context alone. That action works only with
        /// the first dragged element and the context-drag bounds.
        /// </summary>
        public static readonly CommandDefinition IncorporateToFlowHere = new CommandDefinition(Default,
  "IncorporateToFlowHere", null, false, false, false, false, null, null, null,
           args => new IncorporateToFlowHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// Converts the drop target to the dragged element's model type, or converts the whole
        /// context selection when it holds more than one element.
        /// </summary>
        public static readonly CommandDefinition MakeSameElementTypeHere = new CommandDefinition(Default,
  "MakeSameElementTypeHere", null, false, false, false, false, null, null, null,
           args => new MakeSameElementTypeHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// The three make-same entries differ only in the action they build. Each of those actions
        /// takes the first dragged element as the reference.
        /// </summary>
        public static readonly CommandDefinition MakeSameSizeHere = new CommandDefinition(Default,
  "MakeSameSizeHere", null, false, false, false, false, null, null, null,
           args => new MakeSameSizeHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// This entry's registered name is MakeSameHeightDropHere, so a lookup by name must use
        /// that spelling even though the action class is MakeSameHeightHereAction.
        /// </summary>
        public static readonly CommandDefinition MakeSameHeightDropHere = new CommandDefinition(Default,
  "MakeSameHeightDropHere", null, false, false, false, false, null, null, null,
           args => new MakeSameHeightHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition MakeSameWidthHere = new CommandDefinition(Default,
  "MakeSameWidthHere", null, false, false, false, false, null, null, null,
           args => new MakeSameWidthHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// Swaps the first dragged element with the drop target. The action builds nothing when
        /// either one is missing.
        /// </summary>
        public static readonly CommandDefinition SwapElementsHere = new CommandDefinition(Default,
  "SwapElementsHere", null, false, false, false, false, null, null, null,
           args => new SwapElementsHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// CopyStyleHere through CopyContainerLayoutHere follow the same argument-free pattern, and
        /// each action is constructed from the context alone.
        /// </summary>
        public static readonly CommandDefinition CopyStyleHere = new CommandDefinition(Default,
  "CopyStyleHere", null, false, false, false, false, null, null, null,
           args => new CopyStyleHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// Copies the de-duplicated tagged values of all dragged elements onto the drop target's
        /// model element.
        /// </summary>
        public static readonly CommandDefinition CopyTaggedValuesHere = new CommandDefinition(Default,
  "CopyTaggedValuesHere", null, false, false, false, false, null, null, null,
           args => new CopyTaggedValuesHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopyStereotypesHere = new CommandDefinition(Default,
  "CopyStereotypesHere", null, false, false, false, false, null, null, null,
           args => new CopyStereotypesHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopyDataHere = new CommandDefinition(Default,
  "CopyDataHere", null, false, false, false, false, null, null, null,
           args => new CopyDataHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopySharedDataHere = new CommandDefinition(Default,
  "CopySharedDataHere", null, false, false, false, false, null, null, null,
           args => new CopySharedDataHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopyIndependentHere = new CommandDefinition(Default,
  "CopyIndependentHere", null, false, false, false, false, null, null, null,
           args => new CopyIndependentHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopySharedModelHere = new CommandDefinition(Default,
  "CopySharedModelHere", null, false, false, false, false, null, null, null,
           args => new CopySharedModelHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition CopyContainerLayoutHere = new CommandDefinition(Default,
  "CopyContainerLayoutHere", null, false, false, false, false, null, null, null,
           args => new CopyContainerLayoutHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        public static readonly CommandDefinition ConnectWithNewElementHere = new CommandDefinition(Default,
  "ConnectWithNewElementHere", null, false, false, false, false, null, null, null,
           args => new ConnectWithNewElementHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// Drops the first dragged element onto a field of the target if the field accepts it, and
        /// otherwise onto the target element itself.
        /// </summary>
        public static readonly CommandDefinition SetRepresentingElementHere = new CommandDefinition(Default,
  "SetRepresentingElementHere", null, false, false, false, false, null, null, null,
           args => new SetRepresentingElementHereAction(args),
  null, null, null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// From here on, each definition passes true in the fifth flag slot and declares one
        /// ArgumentDefinition. Its lambda reads that argument at index 0 with the declared type and
        /// hands it to the action constructor.
        /// </summary>
        public static readonly CommandDefinition AddExistingConnectionHere = new CommandDefinition(Default,
  "AddExistingConnectionHere", null, false, false, true, false, null, null, null,
           args => new AddExistingConnectionHereAction(args, args.Argument<IAbstractRelation>(0)),
  null, [new ArgumentDefinition("Relation", typeof(IAbstractRelation), false, null, null)],
  null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// Same shape as the previous entry, but it takes an AllowedTransition argument instead of
        /// a relation.
        /// </summary>
        public static readonly CommandDefinition AddNewConnectionHere = new CommandDefinition(Default,
  "AddNewConnectionHere", null, false, false, true, false, null, null, null,
           args => new AddNewConnectionHereAction(args, args.Argument<AllowedTransition>(0)),
  null, [new ArgumentDefinition("Transition", typeof(AllowedTransition), false, null, null)],
  null, false, false, ApplicationFeature.GeneralEditing, null);

        /// <summary>
        /// The SysML entries are gated by ApplicationFeature.SysMLDiagrams2 rather than
        /// GeneralEditing.
        /// </summary>
        public static readonly CommandDefinition AddSysMLUsageHere = new CommandDefinition(Default,
  "AddSysMLUsageHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLUsageHereAction(args, args.Argument<ISysMLDefinition>(0)),
  null, [new ArgumentDefinition("SysMLDefinition", typeof(ISysMLDefinition), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        /// <summary>
        /// Entry, do and exit share the SysMLAction argument type, but each builds its own action
        /// class.
        /// </summary>
        public static readonly CommandDefinition AddSysMLEntryActionHere = new CommandDefinition(Default,
  "AddSysMLEntryActionHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLEntryActionHereAction(args, args.Argument<SysMLAction>(0)),
  null, [new ArgumentDefinition("Action", typeof(SysMLAction), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        public static readonly CommandDefinition AddSysMLDoActionHere = new CommandDefinition(Default,
  "AddSysMLDoActionHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLDoActionHereAction(args, args.Argument<SysMLAction>(0)),
  null, [new ArgumentDefinition("Action", typeof(SysMLAction), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        public static readonly CommandDefinition AddSysMLExitActionHere = new CommandDefinition(Default,
  "AddSysMLExitActionHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLExitActionHereAction(args, args.Argument<SysMLAction>(0)),
  null, [new ArgumentDefinition("Action", typeof(SysMLAction), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        /// <summary>
        /// Assume and require both build AddSysMLConstraintHereAction. Only the
        /// SysMLCompartmentKind passed as the third constructor argument tells them apart.
        /// </summary>
        public static readonly CommandDefinition AddSysMLAssumeHere = new CommandDefinition(Default,
  "AddSysMLAssumeHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLConstraintHereAction(args, args.Argument<SysMLConstraintUsage>(0), SysMLCompartmentKind.AssumeConstraints),
  null, [new ArgumentDefinition("Constraint", typeof(SysMLConstraintUsage), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        public static readonly CommandDefinition AddSysMLRequireHere = new CommandDefinition(Default,
  "AddSysMLRequireHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLConstraintHereAction(args, args.Argument<SysMLConstraintUsage>(0), SysMLCompartmentKind.RequireConstraints),
  null, [new ArgumentDefinition("Constraint", typeof(SysMLConstraintUsage), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        /// <summary>
        /// Verify follows the same pattern, using a requirement usage and the Verifies compartment.
        /// </summary>
        public static readonly CommandDefinition AddSysMLVerifyHere = new CommandDefinition(Default,
  "AddSysMLVerifyHere", null, false, false, true, false, null, null, null,
           args => new AddSysMLRequirementHereAction(args, args.Argument<SysMLRequirementUsage>(0), SysMLCompartmentKind.Verifies),
  null, [new ArgumentDefinition("Requirement", typeof(SysMLRequirementUsage), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);

        /// <summary>
        /// Supplying the usage argument makes SetSysMLSubjectHereAction use it instead of falling
        /// back to the first dragged element's model element.
        /// </summary>
        public static readonly CommandDefinition SetSysMLSubjectHere = new CommandDefinition(Default,
  "SetSysMLSubjectHere", null, false, false, true, false, null, null, null,
           args => new SetSysMLSubjectHereAction(args, args.Argument<ISysMLUsage>(0)),
  null, [new ArgumentDefinition("Usage", typeof(ISysMLUsage), false, null, null)],
  null, false, false, ApplicationFeature.SysMLDiagrams2, null);
    }
}

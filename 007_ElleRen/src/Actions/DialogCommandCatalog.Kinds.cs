/*
 * Builds the ribbon's commands for particular diagram kinds as static CommandDefinition fields.
 * Each field is created once from a small factory that captures a fixed value, such as a brace
 * side, a label outline or a task property and value, and returns a definition whose lambda runs
 * against the current selection when the command executes. Values reach the elements by two paths:
 * model elements get a SetPropertiesCommand built from Values, while diagram elements such as
 * braces and BPMN messages go through EachSelected and ElementProperty. Some lambdas return null
 * instead of a command when there is nothing to act on: the frame type commands when no argument
 * is given, and the part reset when nothing is selected. The reset joins 22 part switches, each
 * given null, into one CombinedCommand, and AddTextToDrawing copies Name into Text only for
 * drawings whose Text is null or empty.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.SwitchCommands;
using ElleRen.Core.Commands.Switching.DiagramParts;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.LayerDiagram;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.TimeEstimation;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using TaskStatus = ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of particular diagram kinds (the UML and SysML frames' types, the drawing
/// shapes' text, the BPMN events' triggers and messages' visibility, the layer diagram braces'
/// orientation, the roadmap labels' and milestones' outlines, the time estimation tasks' estimate,
/// the GRAFCET actions' types) and the diagram-wide part switches, each registered under the name
/// of its action in UIActionCatalog. A frame type drop-down runs its command with the type that
/// the user picks as the argument.
/// </summary>
public partial class DialogCommandCatalog
{
    // The type of the selected UML and SysML frames, picked from the frame type drop-downs.
    public static readonly CommandDefinition SetUmlFrameType = FrameTypeOf<UmlFrame, UmlFrameType>(nameof(SetUmlFrameType));
    /// <summary>
    /// Differs from the UML line only in its type parameters. The drop-down's argument is declared
    /// as a SysMLFrameType, and OfType keeps only SysMLFrame elements, so UML frames in the same
    /// selection are left unchanged.
    /// </summary>
    public static readonly CommandDefinition SetSysMlFrameType = FrameTypeOf<SysMLFrame, SysMLFrameType>(nameof(SetSysMlFrameType));

    /// <summary>
    /// The selected drawing shapes that show no text take their name as their text.
    /// </summary>
    public static readonly CommandDefinition AddTextToDrawing = new(Default, nameof(AddTextToDrawing), x => Combined(nameof(AddTextToDrawing),
        x.Processor.GetSelectedModelElements().OfType<IDrawingModelElement>().Where(d => string.IsNullOrEmpty(d.Text)).Select(d => (Command)new SetPropertiesCommand(d, Values(nameof(d.Text), d.Name)))));

    /// <summary>
    /// The selected BPMN events fire on any one of their triggers, not only when all occur.
    /// </summary>
    public static readonly CommandDefinition SetBpmnEventMultiple = EachSelectedModel<BpmnEvent>(nameof(SetBpmnEventMultiple), e => new Core.Commands.Bpmn.SetParallelMultipleCommand(e, false));

    // The parts that the diagram shows of all its elements that set none of their own, switched on or off.
    public static readonly CommandDefinition ToggleFieldsInDiagram = OnDiagram(nameof(ToggleFieldsInDiagram), d => new FieldsDiagramSwitchCommand(d));
    /// <summary>
    /// Both switches are built by OnDiagram from the diagram it supplies, not from the selection.
    /// They therefore act even when nothing is selected, and no argument is declared for them here.
    /// </summary>
    public static readonly CommandDefinition ToggleSpecialIndicatorsInDiagram = OnDiagram(nameof(ToggleSpecialIndicatorsInDiagram), d => new SpecialIndicatorsDiagramSwitchCommand(d));

    /// <summary>
    /// The selected elements give back every part that they show or hide themselves to the
    /// diagram's setting, through the part switches that take no value.
    /// </summary>
    public static readonly CommandDefinition ResetPartVisibilityToDefaults = new(Default, nameof(ResetPartVisibilityToDefaults), x => x.GetSelectedElements() is { Count: > 0 } items
        ? new CombinedCommand(nameof(ResetPartVisibilityToDefaults), new List<Command>
        {
            new NameSwitchCommand(items, null), new ParentNameSwitchCommand(items, null), new TaggedValuesSwitchCommand(items, null),
            new FieldsSwitchCommand(items, null), new FieldTaggedValuesSwitchCommand(items, null), new SpecialIndicatorsSwitchCommand(items, null),
            new EmptyCompartmentsSwitchCommand(items, null), new AttributesSwitchCommand(items, null), new AttributeVisibilitySwitchCommand(items, null),
            new AssociationAttributesSwitchCommand(items, null), new InheritedFieldsSwitchCommand(items, null), new SuperElementsNamesSwitchCommand(items, null),
            new OperationsSwitchCommand(items, null), new ShowOperationParametersCommand(items, null), new OperationVisibilitySwitchCommand(items, null),
            new ShowLabelsCommand(items, null), new ShowDescriptionCommand(items, null), new ShowFieldDescriptionCommand(items, null), new ShowDataCommand(items, null),
            new ShowExtensionPointsCommand(items, null), new ShowSequenceNumberCommand(items, null), new ShowTemplateParametersCommand(items, null),
        }) : null);

    // The side that the point of the selected layer diagram braces faces.
    public static readonly CommandDefinition SetLeftBrace = BraceOf(nameof(SetLeftBrace), BraceOrientation.Left);
    /// <summary>
    /// Each brace field pairs its own name with one BraceOrientation member that BraceOf captures.
    /// The name goes through nameof, so renaming a field also renames the command it registers.
    /// </summary>
    public static readonly CommandDefinition SetRightBrace = BraceOf(nameof(SetRightBrace), BraceOrientation.Right);
    public static readonly CommandDefinition SetTopBrace = BraceOf(nameof(SetTopBrace), BraceOrientation.Top);
    public static readonly CommandDefinition SetBottomBrace = BraceOf(nameof(SetBottomBrace), BraceOrientation.Bottom);

    // The outline of the selected roadmap labels and milestones.
    public static readonly CommandDefinition SetRoadmapLabelDefault = RoadmapLabelOf(nameof(SetRoadmapLabelDefault), LabelType.Default);
    public static readonly CommandDefinition SetRoadmapLabelHexagon = RoadmapLabelOf(nameof(SetRoadmapLabelHexagon), LabelType.Hexagon);
    /// <summary>
    /// The two pentagon commands map to the LabelType members LeftPetagon and RightPetagon, spelled
    /// as the enum declares them.
    /// </summary>
    public static readonly CommandDefinition SetRoadmapLabelLeftPentagon = RoadmapLabelOf(nameof(SetRoadmapLabelLeftPentagon), LabelType.LeftPetagon);
    public static readonly CommandDefinition SetRoadmapLabelRightPentagon = RoadmapLabelOf(nameof(SetRoadmapLabelRightPentagon), LabelType.RightPetagon);
    public static readonly CommandDefinition SetRoadmapLabelLeftArrow = RoadmapLabelOf(nameof(SetRoadmapLabelLeftArrow), LabelType.LeftArrow);
    public static readonly CommandDefinition SetRoadmapLabelRightArrow = RoadmapLabelOf(nameof(SetRoadmapLabelRightArrow), LabelType.RightArrow);
    public static readonly CommandDefinition SetRoadmapLabelLeftTab = RoadmapLabelOf(nameof(SetRoadmapLabelLeftTab), LabelType.LeftTab);
    public static readonly CommandDefinition SetRoadmapLabelRightTab = RoadmapLabelOf(nameof(SetRoadmapLabelRightTab), LabelType.RightTab);
    public static readonly CommandDefinition SetRoadmapLabelRounded = RoadmapLabelOf(nameof(SetRoadmapLabelRounded), LabelType.Rounded);
    /// <summary>
    /// Milestones have their own MilestoneType enum, so these commands only change RoadmapMilestone
    /// elements. A selected label is untouched by them, just as a selected milestone is untouched
    /// by the label commands above.
    /// </summary>
    public static readonly CommandDefinition SetRoadmapMilestoneDefault = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneDefault), MilestoneType.Default);
    public static readonly CommandDefinition SetRoadmapMilestoneRibbon = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneRibbon), MilestoneType.Ribbon);
    public static readonly CommandDefinition SetRoadmapMilestoneHexagon = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneHexagon), MilestoneType.Hexagon);
    public static readonly CommandDefinition SetRoadmapMilestoneUpArrow = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneUpArrow), MilestoneType.UpArrow);
    public static readonly CommandDefinition SetRoadmapMilestoneDownArrow = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneDownArrow), MilestoneType.DownArrow);
    public static readonly CommandDefinition SetRoadmapMilestoneTopBookmark = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneTopBookmark), MilestoneType.TopBookmark);
    public static readonly CommandDefinition SetRoadmapMilestoneBottomBookmark = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneBottomBookmark), MilestoneType.BottomBookmark);
    public static readonly CommandDefinition SetRoadmapMilestoneTopStripe = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneTopStripe), MilestoneType.TopStripe);
    public static readonly CommandDefinition SetRoadmapMilestoneBottomStripe = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneBottomStripe), MilestoneType.BottomStripe);
    public static readonly CommandDefinition SetRoadmapMilestoneLeftArrow = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneLeftArrow), MilestoneType.LeftArrow);
    public static readonly CommandDefinition SetRoadmapMilestoneRightArrow = RoadmapMilestoneOf(nameof(SetRoadmapMilestoneRightArrow), MilestoneType.RightArrow);

    // The time frame, kind, uncertainty and status of the selected time estimation tasks.
    public static readonly CommandDefinition SetTedUnknownTimeFrame = TedTaskValue(nameof(SetTedUnknownTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.Unknown);
    /// <summary>
    /// Every task command names its property through nameof(TedTask.X) and passes a member of that
    /// property's enum. TedTaskValue takes the value as object, so these lines alone keep each
    /// property name paired with a value of the right type.
    /// </summary>
    public static readonly CommandDefinition SetTedUndefinedTimeFrame = TedTaskValue(nameof(SetTedUndefinedTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.Undefined);
    public static readonly CommandDefinition SetTedBriefTaskTimeFrame = TedTaskValue(nameof(SetTedBriefTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.BriefTask);
    public static readonly CommandDefinition SetTedDailyTaskTimeFrame = TedTaskValue(nameof(SetTedDailyTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.DailyTask);
    public static readonly CommandDefinition SetTedShortTermTaskTimeFrame = TedTaskValue(nameof(SetTedShortTermTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.ShortTermTask);
    public static readonly CommandDefinition SetTedMidTermTaskTimeFrame = TedTaskValue(nameof(SetTedMidTermTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.MidTermTask);
    public static readonly CommandDefinition SetTedExtendedTaskTimeFrame = TedTaskValue(nameof(SetTedExtendedTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.ExtendedTask);
    public static readonly CommandDefinition SetTedLongTermTaskTimeFrame = TedTaskValue(nameof(SetTedLongTermTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.LongTermTask);
    public static readonly CommandDefinition SetTedMilestoneTaskTimeFrame = TedTaskValue(nameof(SetTedMilestoneTaskTimeFrame), nameof(TedTask.TimeFrame), TaskTimeFrame.MilestoneTask);
    /// <summary>
    /// The Kind commands write TaskKind values into TedTask.Kind through the same helper as the
    /// time frames.
    /// </summary>
    public static readonly CommandDefinition SetTedAnalysisTaskKind = TedTaskValue(nameof(SetTedAnalysisTaskKind), nameof(TedTask.Kind), TaskKind.Analysis);
    public static readonly CommandDefinition SetTedDesignTaskKind = TedTaskValue(nameof(SetTedDesignTaskKind), nameof(TedTask.Kind), TaskKind.Design);
    public static readonly CommandDefinition SetTedProgrammingTaskKind = TedTaskValue(nameof(SetTedProgrammingTaskKind), nameof(TedTask.Kind), TaskKind.Programming);
    public static readonly CommandDefinition SetTedDocumentationTaskKind = TedTaskValue(nameof(SetTedDocumentationTaskKind), nameof(TedTask.Kind), TaskKind.Documentation);
    public static readonly CommandDefinition SetTedDeploymentTaskKind = TedTaskValue(nameof(SetTedDeploymentTaskKind), nameof(TedTask.Kind), TaskKind.Deployment);
    public static readonly CommandDefinition SetTedTestTaskKind = TedTaskValue(nameof(SetTedTestTaskKind), nameof(TedTask.Kind), TaskKind.Test);
    public static readonly CommandDefinition SetTedOtherTaskKind = TedTaskValue(nameof(SetTedOtherTaskKind), nameof(TedTask.Kind), TaskKind.Other);
    /// <summary>
    /// Five uncertainty levels, from None to Complete, are each written into TedTask.Uncertainty.
    /// </summary>
    public static readonly CommandDefinition SetTedTaskNoneUncertainty = TedTaskValue(nameof(SetTedTaskNoneUncertainty), nameof(TedTask.Uncertainty), UncertaintyLevel.None);
    public static readonly CommandDefinition SetTedTaskLowUncertainty = TedTaskValue(nameof(SetTedTaskLowUncertainty), nameof(TedTask.Uncertainty), UncertaintyLevel.Low);
    public static readonly CommandDefinition SetTedTaskMediumUncertainty = TedTaskValue(nameof(SetTedTaskMediumUncertainty), nameof(TedTask.Uncertainty), UncertaintyLevel.Medium);
    public static readonly CommandDefinition SetTedTaskHighUncertainty = TedTaskValue(nameof(SetTedTaskHighUncertainty), nameof(TedTask.Uncertainty), UncertaintyLevel.High);
    public static readonly CommandDefinition SetTedTaskCompleteUncertainty = TedTaskValue(nameof(SetTedTaskCompleteUncertainty), nameof(TedTask.Uncertainty), UncertaintyLevel.Complete);
    /// <summary>
    /// TaskStatus here resolves through the using alias at the top of the file to
    /// ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus.
    /// </summary>
    public static readonly CommandDefinition SetTedDraftTaskStatus = TedTaskValue(nameof(SetTedDraftTaskStatus), nameof(TedTask.Status), TaskStatus.Draft);
    public static readonly CommandDefinition SetTedAcceptedTaskStatus = TedTaskValue(nameof(SetTedAcceptedTaskStatus), nameof(TedTask.Status), TaskStatus.Accepted);
    public static readonly CommandDefinition SetTedRejectedTaskStatus = TedTaskValue(nameof(SetTedRejectedTaskStatus), nameof(TedTask.Status), TaskStatus.Rejected);
    public static readonly CommandDefinition SetTedDoneTaskStatus = TedTaskValue(nameof(SetTedDoneTaskStatus), nameof(TedTask.Status), TaskStatus.Done);

    // When the selected GRAFCET actions run.
    public static readonly CommandDefinition SetGrafcetStandardAction = GrafcetActionOf(nameof(SetGrafcetStandardAction), Core.DiagramItems.Grafcet.ActionType.Standard);
    /// <summary>
    /// ActionType is written with its full namespace because this file has no using for the Grafcet
    /// namespace.
    /// </summary>
    public static readonly CommandDefinition SetGrafcetForcingOrderAction = GrafcetActionOf(nameof(SetGrafcetForcingOrderAction), Core.DiagramItems.Grafcet.ActionType.ForcingOrder);
    public static readonly CommandDefinition SetGrafcetOnActivationAction = GrafcetActionOf(nameof(SetGrafcetOnActivationAction), Core.DiagramItems.Grafcet.ActionType.OnActivation);
    public static readonly CommandDefinition SetGrafcetOnDeactivationAction = GrafcetActionOf(nameof(SetGrafcetOnDeactivationAction), Core.DiagramItems.Grafcet.ActionType.OnDeactivation);
    public static readonly CommandDefinition SetGrafcetOnEventAction = GrafcetActionOf(nameof(SetGrafcetOnEventAction), Core.DiagramItems.Grafcet.ActionType.OnEvent);
    public static readonly CommandDefinition SetGrafcetConditionalAction = GrafcetActionOf(nameof(SetGrafcetConditionalAction), Core.DiagramItems.Grafcet.ActionType.Conditional);

    // Whether the selected BPMN messages are shown as initiating or not, or leave it unspecified.
    public static readonly CommandDefinition SetBpmnMessageVisibilityUnspecified = MessageVisibilityOf(nameof(SetBpmnMessageVisibilityUnspecified), null);
    /// <summary>
    /// Initiating and NonInitiating are members of the XMI BPMN model's MessageVisibleKind, the
    /// type whose nullable form MessageVisibilityOf accepts.
    /// </summary>
    public static readonly CommandDefinition SetBpmnMessageVisibilityInitiating = MessageVisibilityOf(nameof(SetBpmnMessageVisibilityInitiating), Core.Xmi.Bpmn.Model.MessageVisibleKind.Initiating);
    public static readonly CommandDefinition SetBpmnMessageVisibilityNonInitiating = MessageVisibilityOf(nameof(SetBpmnMessageVisibilityNonInitiating), Core.Xmi.Bpmn.Model.MessageVisibleKind.NonInitiating);

    /// <summary>
    /// Sets the type that the command's argument names on the selected frames of the kind.
    /// </summary>
    private static CommandDefinition FrameTypeOf<TFrame, TType>(string name) where TFrame : Core.DiagramItems.IFrame where TType : FrameType
    {
        // The frame type is read from the argument at position 0. If that argument is absent or
        // null, the pattern fails and the definition yields null. Otherwise, each selected model
        // element that is a TFrame gets its own SetFrameTypeCommand, and Combined joins them under
        // the definition's name. For example, two UML frames and one class selected give two
        // commands. The single ArgumentDefinition, named FrameType and typed TType, declares what
        // the drop-down passes at that position.
        return new(Default, name, x => x.Argument<TType>(0) is { } type
                ? Combined(name, x.Processor.GetSelectedModelElements().OfType<TFrame>().Select(f => (Command)new SetFrameTypeCommand(f, type)))
                : null,
            arguments: new[] { new ArgumentDefinition("FrameType", typeof(TType)) });
    }

    /// <summary>
    /// Points the selected braces to the side.
    /// </summary>
    private static CommandDefinition BraceOf(string name, BraceOrientation orientation)
    {
        // Braces are taken through EachSelected and changed with ElementProperty on the brace
        // itself. This differs from the roadmap, task and GRAFCET commands, which use
        // SetPropertiesCommand on model elements.
        return EachSelected<ConcreteBrace>(name, b => ElementProperty(b, nameof(b.BraceOrientation), orientation));
    }

    /// <summary>
    /// Sets LabelType on each selected model element that is a RoadmapLabel. The property name
    /// comes from nameof, so the compiler follows a rename of LabelType.
    /// </summary>
    private static CommandDefinition RoadmapLabelOf(string name, LabelType type)
    {
        return EachSelectedModel<RoadmapLabel>(name, l => new SetPropertiesCommand(l, Values(nameof(l.LabelType), type)));
    }

    /// <summary>
    /// Works like RoadmapLabelOf but for RoadmapMilestone and its MilestoneType property. The two
    /// helpers never touch each other's element kind.
    /// </summary>
    private static CommandDefinition RoadmapMilestoneOf(string name, MilestoneType type)
    {
        return EachSelectedModel<RoadmapMilestone>(name, m => new SetPropertiesCommand(m, Values(nameof(m.MilestoneType), type)));
    }

    /// <summary>
    /// Sets the property of the selected time estimation tasks to the value.
    /// </summary>
    private static CommandDefinition TedTaskValue(string name, string property, object value)
    {
        // Values pairs the property name with the boxed value, and a SetPropertiesCommand is built
        // for each selected TedTask. The value must match the type of the named property, as in
        // nameof(TedTask.Kind) with TaskKind.Test. This one helper serves all 25 task commands.
        return EachSelectedModel<TedTask>(name, t => new SetPropertiesCommand(t, Values(property, value)));
    }

    /// <summary>
    /// Sets ActionType on each selected model element that is a GrafcetAction. Selected elements of
    /// other kinds are filtered out by EachSelectedModel's type parameter.
    /// </summary>
    private static CommandDefinition GrafcetActionOf(string name, Core.DiagramItems.Grafcet.ActionType type)
    {
        return EachSelectedModel<Core.DiagramItems.Grafcet.GrafcetAction>(name, a => new SetPropertiesCommand(a, Values(nameof(a.ActionType), type)));
    }

    /// <summary>
    /// The visibility is nullable so that the Unspecified command can pass null. That null is
    /// handed on unchanged to ElementProperty as the MessageVisibility value.
    /// </summary>
    private static CommandDefinition MessageVisibilityOf(string name, Core.Xmi.Bpmn.Model.MessageVisibleKind? visibility)
    {
        // Like the braces, BPMN messages are selected as ConcreteBpmnMessage diagram elements and
        // changed through ElementProperty, not through a model element.
        return EachSelected<ConcreteBpmnMessage>(name, m => ElementProperty(m, nameof(m.MessageVisibility), visibility));
    }
}

/*
 * Defines dialog command definitions as static readonly fields, all created when the type
 * initializes, mostly through a few private factories at the end of the class. An entry either
 * copies another catalog's definition under a new name with SameAs, or wraps a lambda that reads
 * the CommandContext when run and returns a Command, or null when the context holds nothing the
 * command applies to. The per-selection factories map each matching selected element, model
 * element or field to one command and pass the sequence to Combined, which turns it into null, the
 * single command, or a CombinedCommand named after the entry. Layout entries check for a diagram
 * before computing their area with LayoutArea, and a few entries build actions through
 * actionFactory instead of commands.
 */
using System.Drawing;
using System.Linq;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Layouts;

namespace ElleRen.Actions;

/// <summary>
/// The commands of the ribbon's and menus' actions that the program holds an action or command for
/// under another name: each is registered under the name of its action in UIActionCatalog.
/// </summary>
public partial class DialogCommandCatalog
{
    // The text editor's group: the formatted text commands of the editor.
    public static readonly CommandDefinition TextFontName = SameAs(nameof(TextFontName), FormattedTextCommandCatalog.SetFontName);
    /// <summary>
    /// Built by SameAs, so it reads the members of FormattedTextCommandCatalog.SetFontSize while
    /// this class initializes; the editor's definition supplies arguments, creators and feature,
    /// and only the name and Default come from here.
    /// </summary>
    public static readonly CommandDefinition TextFontSize = SameAs(nameof(TextFontSize), FormattedTextCommandCatalog.SetFontSize);
    public static readonly CommandDefinition IncreaseTextFontSize = SameAs(nameof(IncreaseTextFontSize), FormattedTextCommandCatalog.IncreaseFontSize);
    public static readonly CommandDefinition DecreaseTextFontSize = SameAs(nameof(DecreaseTextFontSize), FormattedTextCommandCatalog.DecreaseFontSize);
    public static readonly CommandDefinition SetSuperscriptFont = SameAs(nameof(SetSuperscriptFont), FormattedTextCommandCatalog.SetSuperscript);
    public static readonly CommandDefinition SetSubscriptFont = SameAs(nameof(SetSubscriptFont), FormattedTextCommandCatalog.SetSubscript);
    public static readonly CommandDefinition SetFormattedTextColor = SameAs(nameof(SetFormattedTextColor), FormattedTextCommandCatalog.SetTextColor);
    public static readonly CommandDefinition SetParagraphBorders = SameAs(nameof(SetParagraphBorders), FormattedTextCommandCatalog.ToggleParagraphBorders);
    public static readonly CommandDefinition SetBorders = SameAs(nameof(SetBorders), FormattedTextCommandCatalog.ToggleBorders);
    /// <summary>
    /// Unlike the entries above, this passes actionFactory rather than a command lambda, so each
    /// run hands the context to a new InsertCustomTemplateCommandAction instead of returning a
    /// Command from here.
    /// </summary>
    public static readonly CommandDefinition CustomDynamicText = new(Default, nameof(CustomDynamicText), actionFactory: x => new Core.CommandProcessing.Actions.Format.InsertCustomTemplateCommandAction(x));

    /// <summary>
    /// DeleteSelectedElementsFromProject belongs to this catalog itself, so this copy reads it
    /// during this type's own static initialization; it must already hold its value when this field
    /// is set, because SameAs reads its members at once.
    /// </summary>
    public static readonly CommandDefinition DeleteFromProject = SameAs(nameof(DeleteFromProject), DeleteSelectedElementsFromProject);
    /// <summary>
    /// Reuses CommandCatalog's smart delete unchanged, including whatever arguments and feature
    /// that definition declares.
    /// </summary>
    public static readonly CommandDefinition DeleteWithRelations = SameAs(nameof(DeleteWithRelations), CommandCatalog.SmartDeleteWithRelations);

    // The position and size boxes of the selected elements.
    public static readonly CommandDefinition ElementX = SameAs(nameof(ElementX), CommandCatalog.SetX);
    /// <summary>
    /// The X, Y, width and height boxes each mirror the matching CommandCatalog setter one to one,
    /// with nothing added here.
    /// </summary>
    public static readonly CommandDefinition ElementY = SameAs(nameof(ElementY), CommandCatalog.SetY);
    public static readonly CommandDefinition ElementWidth = SameAs(nameof(ElementWidth), CommandCatalog.SetWidth);
    public static readonly CommandDefinition ElementHeight = SameAs(nameof(ElementHeight), CommandCatalog.SetHeight);
    /// <summary>
    /// Collects the selected ConcreteRelation items into a list; the property pattern { Count: &gt;
    /// 0 } needs a non-null list and rejects an empty one, so with no relation selected the lambda
    /// returns null. One ReverseRelationCommand covers all of them: selecting three relations and a
    /// class gives one command over the three relations, with the class dropped by OfType.
    /// </summary>
    public static readonly CommandDefinition ReverseRelationship = new(Default, nameof(ReverseRelationship),
        x => x.GetSelectedElements().OfType<Core.DiagramItems.Concrete.ConcreteRelation>().ToList() is { Count: > 0 } relations ? new Core.Commands.ReverseRelationCommand(relations) : null);

    // The diagram's layers: the active one, or all of them.
    public static readonly CommandDefinition AddLayer = new(Default, nameof(AddLayer), x => x.Diagram == null ? null : new Core.Commands.AddLayerCommand(x.Diagram));
    /// <summary>
    /// Hide and delete act on the active layer through CommandCatalog's definitions, whereas the
    /// add and show-all entries around them build their commands here and return null while the
    /// context has no diagram.
    /// </summary>
    public static readonly CommandDefinition HideLayer = SameAs(nameof(HideLayer), CommandCatalog.HideActiveLayer);
    public static readonly CommandDefinition DeleteLayer = SameAs(nameof(DeleteLayer), CommandCatalog.DeleteActiveLayer);
    /// <summary>
    /// One command shows every layer of the context's diagram; the null check comes first because
    /// the command is built from that diagram.
    /// </summary>
    public static readonly CommandDefinition ShowAllLayers = new(Default, nameof(ShowAllLayers), x => x.Diagram == null ? null : new Core.Commands.ShowAllLayersCommand(x.Diagram));

    /// <summary>
    /// Switches the tracking of changes, as the change tracking sidebar's button does.
    /// </summary>
    public static readonly CommandDefinition TrackChanges = new(Default, nameof(TrackChanges), x => x.Project == null ? null
        : x.Project.TrackedChanges ? new Core.Commands.ChangeTracking.StopTrackingChangesCommand(x.Project) : new Core.Commands.ChangeTracking.TrackChangesCommand(x.Project));

    // The parts that the diagram shows of all its elements, switched on or off.
    public static readonly CommandDefinition ToggleStereotypesInDiagram = OnDiagram(nameof(ToggleStereotypesInDiagram), d => new Core.Commands.Switching.DiagramParts.StereotypesDiagramSwitchCommand(d));
    /// <summary>
    /// Each diagram-part switch is one command over the whole diagram, not one per element;
    /// OnDiagram marks these DiagramRequired and still returns null when the context has no
    /// diagram.
    /// </summary>
    public static readonly CommandDefinition ToggleTemplateParametersInDiagram = OnDiagram(nameof(ToggleTemplateParametersInDiagram), d => new Core.Commands.Switching.DiagramParts.TemplateParametersDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleSequenceNumberInDiagram = OnDiagram(nameof(ToggleSequenceNumberInDiagram), d => new Core.Commands.Switching.DiagramParts.SequenceNumberDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleExtensionPointsInDiagram = OnDiagram(nameof(ToggleExtensionPointsInDiagram), d => new Core.Commands.Switching.DiagramParts.ExtensionPointsDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleFieldDescriptionInDiagram = OnDiagram(nameof(ToggleFieldDescriptionInDiagram), d => new Core.Commands.Switching.DiagramParts.FieldDescriptionDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleAttributeVisibilityInDiagram = OnDiagram(nameof(ToggleAttributeVisibilityInDiagram), d => new Core.Commands.Switching.DiagramParts.AttributeVisibilityDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleOperationVisibilityInDiagram = OnDiagram(nameof(ToggleOperationVisibilityInDiagram), d => new Core.Commands.Switching.DiagramParts.OperationVisibilityDiagramSwitchCommand(d));
    /// <summary>
    /// Lock and unlock pass a fixed flag instead of flipping the current one, so running
    /// LockDiagram on a diagram that is already locked still yields a command that sets true.
    /// </summary>
    public static readonly CommandDefinition LockDiagram = OnDiagram(nameof(LockDiagram), d => new Core.Commands.PropertiesCommands.SetDiagramLockedCommand(d, true));
    public static readonly CommandDefinition UnlockDiagram = OnDiagram(nameof(UnlockDiagram), d => new Core.Commands.PropertiesCommands.SetDiagramLockedCommand(d, false));

    // The selected swimlanes' border and collapsing, each switched from its own state.
    public static readonly CommandDefinition ToggleSwimlaneClosedBorder = EachSelected<Core.DiagramItems.IConcreteSwimlane>(nameof(ToggleSwimlaneClosedBorder), s => new Core.Commands.PropertiesCommands.SetSwimlaneCloseBorderCommand(s, !s.IsClosed));
    /// <summary>
    /// Each swimlane gets its own command whose target is the negation of that swimlane's state
    /// when the command is created: with one collapsed and one expanded swimlane selected, the
    /// first ends expanded and the second collapsed, rather than both ending alike. Selected
    /// elements that aren't swimlanes are dropped by OfType.
    /// </summary>
    public static readonly CommandDefinition ToggleCollapsedSwimlane = EachSelected<Core.DiagramItems.IConcreteSwimlane>(nameof(ToggleCollapsedSwimlane), s => new Core.Commands.PropertiesCommands.SetSwimlaneCollapsedCommand(s, !s.IsCollapsed));

    // The kinds of the selected Chen ERD attributes, entities, relationships and participations.
    public static readonly CommandDefinition SetErdChenAttributeKey = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenAttribute>(nameof(SetErdChenAttributeKey), e => new Core.Commands.ErdChen.SetErdChenAttributeTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenAttributeType.Key));
    /// <summary>
    /// These go through EachSelectedModel, which reads the processor's selected model elements, not
    /// the diagram elements, and keeps only ErdChenAttribute instances; the kind is a fixed value,
    /// so every selected attribute ends with the same kind whatever it had before.
    /// </summary>
    public static readonly CommandDefinition SetErdChenAttributeWeakKey = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenAttribute>(nameof(SetErdChenAttributeWeakKey), e => new Core.Commands.ErdChen.SetErdChenAttributeTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenAttributeType.WeakKey));
    public static readonly CommandDefinition SetErdChenAttributeDerived = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenAttribute>(nameof(SetErdChenAttributeDerived), e => new Core.Commands.ErdChen.SetErdChenAttributeTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenAttributeType.Derived));
    public static readonly CommandDefinition SetErdChenAttributeMultiValue = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenAttribute>(nameof(SetErdChenAttributeMultiValue), e => new Core.Commands.ErdChen.SetErdChenAttributeTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenAttributeType.MultiValue));
    public static readonly CommandDefinition SetErdChenAttributeStandard = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenAttribute>(nameof(SetErdChenAttributeStandard), e => new Core.Commands.ErdChen.SetErdChenAttributeTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenAttributeType.Standard));
    public static readonly CommandDefinition SetErdChenEntityStandard = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenEntity>(nameof(SetErdChenEntityStandard), e => new Core.Commands.ErdChen.SetErdChenEntityTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenEntityType.Standard));
    public static readonly CommandDefinition SetErdChenEntityWeak = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenEntity>(nameof(SetErdChenEntityWeak), e => new Core.Commands.ErdChen.SetErdChenEntityTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenEntityType.Weak));
    public static readonly CommandDefinition SetErdChenRelationshipStandard = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenRelationship>(nameof(SetErdChenRelationshipStandard), e => new Core.Commands.ErdChen.SetErdChenRelationshipTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenRelationshipType.Standard));
    public static readonly CommandDefinition SetErdChenRelationshipWeak = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenRelationship>(nameof(SetErdChenRelationshipWeak), e => new Core.Commands.ErdChen.SetErdChenRelationshipTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenRelationshipType.Weak));
    public static readonly CommandDefinition SetErdChenRelationshipAssociativeEntity = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenRelationship>(nameof(SetErdChenRelationshipAssociativeEntity), e => new Core.Commands.ErdChen.SetErdChenRelationshipTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenRelationshipType.AssociativeEntity));
    /// <summary>
    /// The standard participation entry sets the Mandatory participation type; the two entries
    /// after it set Optional and Total.
    /// </summary>
    public static readonly CommandDefinition SetErdChenParticipationStandard = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenParticipation>(nameof(SetErdChenParticipationStandard), e => new Core.Commands.ErdChen.SetErdChenParticipationTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenParticipationType.Mandatory));
    public static readonly CommandDefinition SetErdChenParticipationOptional = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenParticipation>(nameof(SetErdChenParticipationOptional), e => new Core.Commands.ErdChen.SetErdChenParticipationTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenParticipationType.Optional));
    public static readonly CommandDefinition SetErdChenParticipationTotal = EachSelectedModel<Core.DiagramItems.ErdChen.ErdChenParticipation>(nameof(SetErdChenParticipationTotal), e => new Core.Commands.ErdChen.SetErdChenParticipationTypeCommand(e, Core.DiagramItems.ErdChen.ErdChenParticipationType.Total));

    // The direction of the selected SysML flow ports.
    public static readonly CommandDefinition SetSysMLFlowPortDefault = EachSelectedModel<Core.DiagramItems.SysML.SysMLFlowPort>(nameof(SetSysMLFlowPortDefault), e => new Core.Commands.SysML.SetSysMLFlowPortTypeCommand(e, Core.DiagramItems.SysML.FlowPortType.Default));
    /// <summary>
    /// Every flow port entry sets one fixed FlowPortType on each selected SysMLFlowPort; Default is
    /// one of the five values chosen here, not the absence of one.
    /// </summary>
    public static readonly CommandDefinition SetSysMLFlowPortIn = EachSelectedModel<Core.DiagramItems.SysML.SysMLFlowPort>(nameof(SetSysMLFlowPortIn), e => new Core.Commands.SysML.SetSysMLFlowPortTypeCommand(e, Core.DiagramItems.SysML.FlowPortType.In));
    public static readonly CommandDefinition SetSysMLFlowPortOut = EachSelectedModel<Core.DiagramItems.SysML.SysMLFlowPort>(nameof(SetSysMLFlowPortOut), e => new Core.Commands.SysML.SetSysMLFlowPortTypeCommand(e, Core.DiagramItems.SysML.FlowPortType.Out));
    public static readonly CommandDefinition SetSysMLFlowPortInOut = EachSelectedModel<Core.DiagramItems.SysML.SysMLFlowPort>(nameof(SetSysMLFlowPortInOut), e => new Core.Commands.SysML.SetSysMLFlowPortTypeCommand(e, Core.DiagramItems.SysML.FlowPortType.InOut));
    public static readonly CommandDefinition SetSysMLFlowPortConjugated = EachSelectedModel<Core.DiagramItems.SysML.SysMLFlowPort>(nameof(SetSysMLFlowPortConjugated), e => new Core.Commands.SysML.SetSysMLFlowPortTypeCommand(e, Core.DiagramItems.SysML.FlowPortType.Conjugated));

    // The line style of the selected relationships.
    public static readonly CommandDefinition SetStraightLineStyle = OnRelations(nameof(SetStraightLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Straight));
    /// <summary>
    /// Line style entries go through OnRelations: one ChangeLineStyleCommand receives the whole
    /// list of selected relations, and a selection without relations gives null and no command.
    /// </summary>
    public static readonly CommandDefinition SetRectangularLineStyle = OnRelations(nameof(SetRectangularLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Rectangular));
    public static readonly CommandDefinition SetObliqueLineStyle = OnRelations(nameof(SetObliqueLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Oblique));
    public static readonly CommandDefinition SetRoundedRectangularLineStyle = OnRelations(nameof(SetRoundedRectangularLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.RoundedRectangular));
    public static readonly CommandDefinition SetCurveLineStyle = OnRelations(nameof(SetCurveLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Curve));
    public static readonly CommandDefinition SetSmoothLineStyle = OnRelations(nameof(SetSmoothLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Smooth));
    public static readonly CommandDefinition SetCircleLineStyle = OnRelations(nameof(SetCircleLineStyle), r => new Core.Commands.ChangeLineStyleCommand(r, Core.DiagramItems.LineStyle.Circle));

    // The locks of the selected relationships' ends.
    public static readonly CommandDefinition LockStartRelationPoint = OnRelations(nameof(LockStartRelationPoint), r => EndsLock(r, true, Core.DiagramItems.Concrete.RelationPointType.StartPoint));
    /// <summary>
    /// A single-end lock passes one RelationPointType, so EndsLock's Combined returns the lone
    /// LockRelationPointCommand without wrapping it.
    /// </summary>
    public static readonly CommandDefinition LockEndRelationPoint = OnRelations(nameof(LockEndRelationPoint), r => EndsLock(r, true, Core.DiagramItems.Concrete.RelationPointType.EndPoint));
    /// <summary>
    /// Both-ends entries pass two point types, giving two LockRelationPointCommand objects, each
    /// over all selected relations, inside one CombinedCommand named LockRelationPoints; unlocking
    /// takes the same path with locked set to false.
    /// </summary>
    public static readonly CommandDefinition LockBothRelationEnds = OnRelations(nameof(LockBothRelationEnds), r => EndsLock(r, true, Core.DiagramItems.Concrete.RelationPointType.StartPoint, Core.DiagramItems.Concrete.RelationPointType.EndPoint));
    public static readonly CommandDefinition UnlockBothRelationEnds = OnRelations(nameof(UnlockBothRelationEnds), r => EndsLock(r, false, Core.DiagramItems.Concrete.RelationPointType.StartPoint, Core.DiagramItems.Concrete.RelationPointType.EndPoint));

    // The modifiers of the selected fields, each switched from its own state.
    public static readonly CommandDefinition AbstractField = EachSelectedField<Core.DiagramItems.Fields.IBasicModifiable>(nameof(AbstractField), f => new Core.Commands.FieldProcessing.SetAbstractFieldCommand(f, !f.IsAbstract));
    /// <summary>
    /// As with abstract, static and virtual are flipped per field from that field's own flag, so in
    /// a mixed selection each field swaps its own state; only fields implementing IBasicModifiable
    /// take part.
    /// </summary>
    public static readonly CommandDefinition StaticField = EachSelectedField<Core.DiagramItems.Fields.IBasicModifiable>(nameof(StaticField), f => new Core.Commands.FieldProcessing.SetStaticFieldCommand(f, !f.IsStatic));
    public static readonly CommandDefinition VirtualField = EachSelectedField<Core.DiagramItems.Fields.IBasicModifiable>(nameof(VirtualField), f => new Core.Commands.FieldProcessing.SetVirtualFieldCommand(f, !f.IsVirtual));

    // The visibility of the selected elements, and of the selected attributes and operations.
    public static readonly CommandDefinition Private = EachSelectedModel<Core.DiagramItems.IUmlVisible>(nameof(Private), e => new Core.Commands.FieldProcessing.SetVisibilityCommand(e, global::ElleRen.Types.VisibilityType.Private));
    /// <summary>
    /// The element visibility entries set one fixed VisibilityType on each selected model element
    /// that implements IUmlVisible; other model elements are skipped by OfType.
    /// </summary>
    public static readonly CommandDefinition Protected = EachSelectedModel<Core.DiagramItems.IUmlVisible>(nameof(Protected), e => new Core.Commands.FieldProcessing.SetVisibilityCommand(e, global::ElleRen.Types.VisibilityType.Protected));
    public static readonly CommandDefinition Package = EachSelectedModel<Core.DiagramItems.IUmlVisible>(nameof(Package), e => new Core.Commands.FieldProcessing.SetVisibilityCommand(e, global::ElleRen.Types.VisibilityType.Package));
    public static readonly CommandDefinition Public = EachSelectedModel<Core.DiagramItems.IUmlVisible>(nameof(Public), e => new Core.Commands.FieldProcessing.SetVisibilityCommand(e, global::ElleRen.Types.VisibilityType.Public));
    /// <summary>
    /// The field entries go through FieldVisibility, which picks the attribute or the operation
    /// command per field, so a selection holding both kinds yields commands of both kinds inside
    /// one combined command.
    /// </summary>
    public static readonly CommandDefinition PrivateField = FieldVisibility(nameof(PrivateField), global::ElleRen.Types.VisibilityType.Private);
    public static readonly CommandDefinition ProtectedField = FieldVisibility(nameof(ProtectedField), global::ElleRen.Types.VisibilityType.Protected);
    public static readonly CommandDefinition PackageField = FieldVisibility(nameof(PackageField), global::ElleRen.Types.VisibilityType.Package);
    public static readonly CommandDefinition PublicField = FieldVisibility(nameof(PublicField), global::ElleRen.Types.VisibilityType.Public);

    // The layout of the selected containers, and the direction of their stack and flow layouts.
    public static readonly CommandDefinition SimpleContainerLayout = OnContainers(nameof(SimpleContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Simple"));
    /// <summary>
    /// The layout kind is passed as a plain string, not a typed value, so the compiler doesn't
    /// check it against the layout kinds that SetContainerLayoutTypeCommand accepts.
    /// </summary>
    public static readonly CommandDefinition StackContainerLayout = OnContainers(nameof(StackContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Stack"));
    public static readonly CommandDefinition FlowContainerLayout = OnContainers(nameof(FlowContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Flow"));
    public static readonly CommandDefinition TableContainerLayout = OnContainers(nameof(TableContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Table"));
    public static readonly CommandDefinition GridContainerLayout = OnContainers(nameof(GridContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Grid"));
    public static readonly CommandDefinition PyramidContainerLayout = OnContainers(nameof(PyramidContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Pyramid"));
    public static readonly CommandDefinition TreeContainerLayout = OnContainers(nameof(TreeContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Tree"));
    public static readonly CommandDefinition CircularContainerLayout = OnContainers(nameof(CircularContainerLayout), c => new Core.Commands.Layout.SetContainerLayoutTypeCommand(c, "Circular"));
    /// <summary>
    /// Direction entries take the same container list as the layout entries and set one
    /// FlowDirection on all of those containers in a single command.
    /// </summary>
    public static readonly CommandDefinition SetTopToBottomLayoutDirection = OnContainers(nameof(SetTopToBottomLayoutDirection), c => new Core.Commands.Layout.SetContainerLayoutDirectionCommand(c, Core.DiagramItems.Layouts.FlowDirection.TopToBottom));
    public static readonly CommandDefinition SetLeftToRightDirection = OnContainers(nameof(SetLeftToRightDirection), c => new Core.Commands.Layout.SetContainerLayoutDirectionCommand(c, Core.DiagramItems.Layouts.FlowDirection.LeftToRight));
    public static readonly CommandDefinition SetBottomToTopLayoutDirection = OnContainers(nameof(SetBottomToTopLayoutDirection), c => new Core.Commands.Layout.SetContainerLayoutDirectionCommand(c, Core.DiagramItems.Layouts.FlowDirection.BottomToTop));
    public static readonly CommandDefinition SetRightToLeftDirection = OnContainers(nameof(SetRightToLeftDirection), c => new Core.Commands.Layout.SetContainerLayoutDirectionCommand(c, Core.DiagramItems.Layouts.FlowDirection.RightToLeft));

    // The kinds of the selected BPMN gateways and tasks, and the markers of the selected activities.
    public static readonly CommandDefinition SetBpmnGatewayExclusive = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayExclusive), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.Exclusive));
    /// <summary>
    /// Each gateway entry sets one GatewayType on every selected BpmnGateway model element, each
    /// through its own SetGatewayTypeCommand.
    /// </summary>
    public static readonly CommandDefinition SetBpmnGatewayEventBased = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayEventBased), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.EventBased));
    public static readonly CommandDefinition SetBpmnGatewayParallel = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayParallel), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.Parallel));
    public static readonly CommandDefinition SetBpmnGatewayInclusive = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayInclusive), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.Inclusive));
    public static readonly CommandDefinition SetBpmnGatewayComplex = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayComplex), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.Complex));
    public static readonly CommandDefinition SetBpmnGatewayExclusiveEventBased = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayExclusiveEventBased), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.ExclusiveEventBased));
    public static readonly CommandDefinition SetBpmnGatewayParallelEventBased = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnGateway>(nameof(SetBpmnGatewayParallelEventBased), e => new Core.Commands.Bpmn.SetGatewayTypeCommand(e, Core.DiagramItems.Bpmn.GatewayType.ParallelEventBased));
    /// <summary>
    /// The abstract task entry sets TaskType.Task; task entries accept only BpmnTask model
    /// elements, so a selected gateway among them is ignored.
    /// </summary>
    public static readonly CommandDefinition SetBpmnActivityAbstractTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityAbstractTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.Task));
    public static readonly CommandDefinition SetBpmnActivitySendTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivitySendTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.SendTask));
    public static readonly CommandDefinition SetBpmnActivityReceiveTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityReceiveTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.ReceiveTask));
    public static readonly CommandDefinition SetBpmnActivityUserTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityUserTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.UserTask));
    public static readonly CommandDefinition SetBpmnActivityManualTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityManualTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.ManualTask));
    public static readonly CommandDefinition SetBpmnActivityBusinessRuleTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityBusinessRuleTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.BusinessRuleTask));
    public static readonly CommandDefinition SetBpmnActivityServiceTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityServiceTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.ServiceTask));
    public static readonly CommandDefinition SetBpmnActivityScriptTask = EachSelectedModel<Core.DiagramItems.Bpmn.BpmnTask>(nameof(SetBpmnActivityScriptTask), e => new Core.Commands.Bpmn.SetActivityTaskTypeCommand(e, Core.DiagramItems.Bpmn.TaskType.ScriptTask));
    /// <summary>
    /// Marker entries accept any IBpmnActivity and pass ListAction.Toggle, so each activity gets
    /// its own command that toggles the marker rather than setting a fixed state.
    /// </summary>
    public static readonly CommandDefinition ToggleBpmnActivityLoopMarker = EachSelectedModel<Core.DiagramItems.Bpmn.IBpmnActivity>(nameof(ToggleBpmnActivityLoopMarker), e => new Core.Commands.Bpmn.SetActivityMarkerCommand(e, Core.DiagramItems.Bpmn.ActivityMarker.LoopMarker, Core.Commands.ListAction.Toggle));
    public static readonly CommandDefinition ToggleBpmnActivityParallelMIMarker = EachSelectedModel<Core.DiagramItems.Bpmn.IBpmnActivity>(nameof(ToggleBpmnActivityParallelMIMarker), e => new Core.Commands.Bpmn.SetActivityMarkerCommand(e, Core.DiagramItems.Bpmn.ActivityMarker.ParallelMiMarker, Core.Commands.ListAction.Toggle));
    public static readonly CommandDefinition ToggleBpmnActivitySequentialMIMarker = EachSelectedModel<Core.DiagramItems.Bpmn.IBpmnActivity>(nameof(ToggleBpmnActivitySequentialMIMarker), e => new Core.Commands.Bpmn.SetActivityMarkerCommand(e, Core.DiagramItems.Bpmn.ActivityMarker.SequentialMiMarker, Core.Commands.ListAction.Toggle));
    public static readonly CommandDefinition ToggleBpmnActivityAdHocMarker = EachSelectedModel<Core.DiagramItems.Bpmn.IBpmnActivity>(nameof(ToggleBpmnActivityAdHocMarker), e => new Core.Commands.Bpmn.SetActivityMarkerCommand(e, Core.DiagramItems.Bpmn.ActivityMarker.AdHocMarker, Core.Commands.ListAction.Toggle));
    public static readonly CommandDefinition ToggleBpmnActivityCompensationMarker = EachSelectedModel<Core.DiagramItems.Bpmn.IBpmnActivity>(nameof(ToggleBpmnActivityCompensationMarker), e => new Core.Commands.Bpmn.SetActivityMarkerCommand(e, Core.DiagramItems.Bpmn.ActivityMarker.CompensationMarker, Core.Commands.ListAction.Toggle));

    // The keys and dependence of the selected ERD attributes, IDEF1X entities and relationships.
    public static readonly CommandDefinition ToggleErdEntityPrimaryKey = EachSelectedField<Core.DiagramItems.Erd.ErdEntityAttribute>(nameof(ToggleErdEntityPrimaryKey), f => new Core.Commands.PropertiesCommands.SwitchPrimaryKeyCommand(f));
    /// <summary>
    /// Key toggles take no target value: SwitchPrimaryKeyCommand and SwitchForeignKeyCommand
    /// receive only the attribute, unlike the modifier entries, which compute the new flag here.
    /// </summary>
    public static readonly CommandDefinition ToggleErdEntityForeignKey = EachSelectedField<Core.DiagramItems.Erd.ErdEntityAttribute>(nameof(ToggleErdEntityForeignKey), f => new Core.Commands.PropertiesCommands.SwitchForeignKeyCommand(f));
    /// <summary>
    /// Dependence and identifying switches act on selected model elements of the IDEF1X types, not
    /// on fields, and again receive no target value.
    /// </summary>
    public static readonly CommandDefinition ToggleDependantEntity = EachSelectedModel<Core.DiagramItems.ErdIDEF1X.Idef1xEntity>(nameof(ToggleDependantEntity), e => new Core.Commands.PropertiesCommands.SwitchDependantEntityCommand(e));
    public static readonly CommandDefinition ToggleIdef1xRelationshipIdentifying = EachSelectedModel<Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(nameof(ToggleIdef1xRelationshipIdentifying), e => new Core.Commands.PropertiesCommands.SwitchIdentifyingRelationshipCommand(e));

    public static readonly CommandDefinition ToggleNameInDiagram = OnDiagram(nameof(ToggleNameInDiagram), d => new Core.Commands.Switching.DiagramParts.NameDiagramSwitchCommand(d));
    /// <summary>
    /// Parent name display is switched for the whole diagram, like the name just above, through
    /// OnDiagram with DiagramRequired set.
    /// </summary>
    public static readonly CommandDefinition ToggleParentNameInDiagram = OnDiagram(nameof(ToggleParentNameInDiagram), d => new Core.Commands.Switching.DiagramParts.ParentNameDiagramSwitchCommand(d));
    /// <summary>
    /// AllElements is copied with ToList when the command is created, so the command moves the
    /// elements present at that moment; elements added later aren't in its list.
    /// </summary>
    public static readonly CommandDefinition MoveStartToZero = OnDiagram(nameof(MoveStartToZero), d => new Core.Commands.Layout.MoveDiagramToZeroCoordinatesCommand(d.AllElements.ToList()));
    /// <summary>
    /// Uses EachSelected on diagram elements and inverts each package's ShowNameInBody, so selected
    /// packages with the name shown and hidden swap independently.
    /// </summary>
    public static readonly CommandDefinition TogglePackageNameInBody = EachSelected<Core.DiagramItems.UmlObjects.ConcreteUmlPackage>(nameof(TogglePackageNameInBody), p => new Core.Commands.PropertiesCommands.SetPackageNameInBodyCommand(p, !p.ShowNameInBody));

    // A new attribute, operation or template parameter of the class in context, a new attribute of the ERD entity in context.
    public static readonly CommandDefinition AddAttribute = new(Default, nameof(AddAttribute), x => x.Element is Core.DiagramItems.UmlObjects.ConcreteUmlClass c
        ? new Core.Commands.ContextCommands.AddAttributeCommand(c, c.ModelElement, x.Processor.Canvas, Core.DiagramItems.DefaultElementSettings.GlobalDefault.DefaultAttributeVisibility) : null);
    /// <summary>
    /// Like the attribute entry, the operation entry needs the context element itself to be a
    /// ConcreteUmlClass, not the selection; any other element gives null. The default visibility is
    /// read from GlobalDefault each time the command is created, so a change to that setting
    /// applies to the next command.
    /// </summary>
    public static readonly CommandDefinition AddOperation = new(Default, nameof(AddOperation), x => x.Element is Core.DiagramItems.UmlObjects.ConcreteUmlClass c
        ? new Core.Commands.ContextCommands.AddOperationCommand(c, c.ModelElement, x.Processor.Canvas, Core.DiagramItems.DefaultElementSettings.GlobalDefault.DefaultOperationVisibility) : null);
    /// <summary>
    /// Template parameters get no default visibility argument; only the class and the processor's
    /// canvas are passed.
    /// </summary>
    public static readonly CommandDefinition AddTemplateParameter = new(Default, nameof(AddTemplateParameter), x => x.Element is Core.DiagramItems.UmlObjects.ConcreteUmlClass c
        ? new Core.Commands.ContextCommands.AddTemplateParameterCommand(c, x.Processor.Canvas) : null);
    /// <summary>
    /// The ERD entry matches ConcreteErdEntity instead of a UML class and otherwise follows the
    /// same pattern, giving null for any other context element.
    /// </summary>
    public static readonly CommandDefinition AddErdAttribute = new(Default, nameof(AddErdAttribute), x => x.Element is Core.DiagramItems.Erd.ConcreteErdEntity e
        ? new Core.Commands.ContextCommands.AddErdAttributeCommand(e, x.Processor.Canvas) : null);

    // The names of the selected elements and fields, adjusted.
    public static readonly CommandDefinition AdjustNameAddHyphens = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameAddHyphens), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.AddHyphens)));
    /// <summary>
    /// Each rename computes the new name when the definition runs, from the element's name at that
    /// moment, via RenamingUtils.AdjustName; the command then receives a finished string, one
    /// command per selected model element.
    /// </summary>
    public static readonly CommandDefinition AdjustNameAddUnderscores = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameAddUnderscores), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.AddUnderscores)));
    public static readonly CommandDefinition AdjustNameCamelCase = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameCamelCase), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.CamelCase)));
    public static readonly CommandDefinition AdjustNameCapitalizeFirst = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameCapitalizeFirst), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.CapitalizeFirst)));
    public static readonly CommandDefinition AdjustNameInvertCase = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameInvertCase), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.InvertCase)));
    public static readonly CommandDefinition AdjustNameLowerCase = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameLowerCase), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.LowerCase)));
    public static readonly CommandDefinition AdjustNameRemoveWhitespaces = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameRemoveWhitespaces), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.RemoveWhitespaces)));
    public static readonly CommandDefinition AdjustNameUpperCase = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameUpperCase), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.UpperCase)));
    public static readonly CommandDefinition AdjustNamePascalCase = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNamePascalCase), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.PascalCase)));
    public static readonly CommandDefinition AdjustNameSpacedWords = EachSelectedModel<Core.Projecting.IModelElement>(nameof(AdjustNameSpacedWords), e => new Core.Commands.Renaming.RenameModelElementCommand(e, Core.Commands.Renaming.RenamingUtils.AdjustName(e.Name, Core.Commands.Renaming.NameAdjustmentType.SpacedWords)));
    /// <summary>
    /// Field renames mirror the element renames but read GetSelectedFields(true), keep only
    /// BaseField instances and wrap RenameFieldCommand.
    /// </summary>
    public static readonly CommandDefinition AdjustFieldNameAddHyphens = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameAddHyphens), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.AddHyphens)));
    public static readonly CommandDefinition AdjustFieldNameAddUnderscores = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameAddUnderscores), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.AddUnderscores)));
    public static readonly CommandDefinition AdjustFieldNameCamelCase = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameCamelCase), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.CamelCase)));
    public static readonly CommandDefinition AdjustFieldNameCapitalizeFirst = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameCapitalizeFirst), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.CapitalizeFirst)));
    public static readonly CommandDefinition AdjustFieldNameInvertCase = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameInvertCase), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.InvertCase)));
    public static readonly CommandDefinition AdjustFieldNameLowerCase = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameLowerCase), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.LowerCase)));
    public static readonly CommandDefinition AdjustFieldNameRemoveWhitespaces = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameRemoveWhitespaces), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.RemoveWhitespaces)));
    public static readonly CommandDefinition AdjustFieldNameUpperCase = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameUpperCase), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.UpperCase)));
    public static readonly CommandDefinition AdjustFieldNamePascalCase = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNamePascalCase), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.PascalCase)));
    public static readonly CommandDefinition AdjustFieldNameSpacedWords = EachSelectedField<Core.DiagramItems.Fields.BaseField>(nameof(AdjustFieldNameSpacedWords), f => new Core.Commands.FieldProcessing.RenameFieldCommand(f, Core.Commands.Renaming.RenamingUtils.AdjustName(f.Name, Core.Commands.Renaming.NameAdjustmentType.SpacedWords)));

    // The automatic layouts, of the selected elements or, with none selected, of the whole diagram.
    public static readonly CommandDefinition ForceDirectedLayout = AutoLayout(nameof(ForceDirectedLayout), AutoLayoutType.ForceDirectedLayout);
    /// <summary>
    /// Every AutoLayout entry returns null without a diagram; otherwise AutoLayoutCommands builds
    /// the command for its AutoLayoutType from the context selection and the rectangle from
    /// LayoutArea.
    /// </summary>
    public static readonly CommandDefinition SmartLayout = AutoLayout(nameof(SmartLayout), AutoLayoutType.SmartLayout);
    public static readonly CommandDefinition RowLayout = AutoLayout(nameof(RowLayout), AutoLayoutType.RowLayout);
    public static readonly CommandDefinition ColumnLayout = AutoLayout(nameof(ColumnLayout), AutoLayoutType.ColumnLayout);
    public static readonly CommandDefinition CircleLayout = AutoLayout(nameof(CircleLayout), AutoLayoutType.CircleLayout);
    public static readonly CommandDefinition AroundCenterLayout = AutoLayout(nameof(AroundCenterLayout), AutoLayoutType.AroundCenterLayout);
    /// <summary>
    /// The entry is named Cascade but maps to AutoLayoutType.CascadeLayout.
    /// </summary>
    public static readonly CommandDefinition Cascade = AutoLayout(nameof(Cascade), AutoLayoutType.CascadeLayout);
    public static readonly CommandDefinition HorizontalFunnelLayout = AutoLayout(nameof(HorizontalFunnelLayout), AutoLayoutType.HorizontalFunnelLayout);
    public static readonly CommandDefinition VerticalFunnelLayout = AutoLayout(nameof(VerticalFunnelLayout), AutoLayoutType.VerticalFunnelLayout);
    public static readonly CommandDefinition SpiralLayout = AutoLayout(nameof(SpiralLayout), AutoLayoutType.SpiralLayout);
    /// <summary>
    /// Uses the same null check and area as AutoLayout but creates a new HarmonizeLayoutMaker on
    /// each run and asks it for the command; the diagram check has to stay ahead of LayoutArea,
    /// which reads x.Diagram.AllElements when nothing is selected.
    /// </summary>
    public static readonly CommandDefinition HarmonizeLayout = new(Default, nameof(HarmonizeLayout), x => x.Diagram == null ? null : new HarmonizeLayoutMaker().GetLayoutCommand(x.Diagram, x.Processor.ContextSelection, LayoutArea(x)));

    /// <summary>
    /// The SysML field visibility entries are action-based: each run builds a
    /// SetSysMLFieldVisibilityAction from the context and one of three SysMLVisibilityType values,
    /// and this catalog builds no command for them.
    /// </summary>
    public static readonly CommandDefinition SysMLPrivateField = SysMLFieldVisibility(nameof(SysMLPrivateField), SysMLVisibilityType.Private);
    public static readonly CommandDefinition SysMLProtectedField = SysMLFieldVisibility(nameof(SysMLProtectedField), SysMLVisibilityType.Protected);
    public static readonly CommandDefinition SysMLPublicField = SysMLFieldVisibility(nameof(SysMLPublicField), SysMLVisibilityType.Public);

    // The pen of the handwriting tool button, from very thin to very thick.
    public static readonly CommandDefinition SetToolVeryThinHandwriting = PenWidth(nameof(SetToolVeryThinHandwriting), 1);
    /// <summary>
    /// Widths rise 1, 2, 3, 5, 8 from very thin to very thick; PenWidth passes each unchanged to
    /// the pen width action.
    /// </summary>
    public static readonly CommandDefinition SetToolThinHandwriting = PenWidth(nameof(SetToolThinHandwriting), 2);
    public static readonly CommandDefinition SetToolNormalHandwriting = PenWidth(nameof(SetToolNormalHandwriting), 3);
    public static readonly CommandDefinition SetToolThickHandwriting = PenWidth(nameof(SetToolThickHandwriting), 5);
    public static readonly CommandDefinition SetToolVeryThickHandwriting = PenWidth(nameof(SetToolVeryThickHandwriting), 8);

    /// <summary>
    /// The command of another name, under this one.
    /// </summary>
    private static CommandDefinition SameAs(string name, CommandDefinition command)
    {
        // Builds a new definition under this name with Default, copying Arguments, ActionCreator,
        // Feature and CommandCreator from the source; properties that other entries set through
        // object initializers, such as DiagramRequired or ElementSelectionRequired, aren't passed
        // in this call. Because it reads the source's members here, the source must already be
        // initialized.
        return new(Default, name, command.Arguments, command.ActionCreator, command.Feature, command.CommandCreator);
    }

    /// <summary>
    /// The layouts that place from a target area start at the top left corner of the elements they arrange.
    /// </summary>
    private static CommandDefinition AutoLayout(string name, AutoLayoutType type)
    {
        // The command is built from the layout type, the diagram, the context selection and
        // LayoutArea's rectangle; the conditional operator evaluates LayoutArea only after
        // x.Diagram has passed the null check.
        return new(Default, name, x => x.Diagram == null ? null : AutoLayoutCommands.GetCommand(type, x.Diagram, x.Processor.ContextSelection, LayoutArea(x)));
    }

    /// <summary>
    /// Returns the bounding rectangle of the elements to arrange: the context selection's elements
    /// when a selection exists and isn't empty, else every element of the diagram. With nothing
    /// selected in a diagram of ten elements, the bounds of all ten are measured. It reads
    /// x.Diagram without a check, so callers must already have made sure there is a diagram.
    /// </summary>
    private static RectangleF LayoutArea(CommandContext x)
    {
        // The null test comes before IsEmpty, so a null selection falls back to the diagram's
        // elements instead of having IsEmpty called on it.
        return DiagramMeasure.GetBounds(x.Processor.ContextSelection != null && !x.Processor.ContextSelection.IsEmpty() ? x.Processor.ContextSelection.Elements : x.Diagram.AllElements);
    }

    /// <summary>
    /// Wraps a command that acts on the whole diagram: create receives the context's diagram, and
    /// the definition is flagged DiagramRequired. The lambda still returns null when x.Diagram is
    /// null, so create never gets a null diagram.
    /// </summary>
    private static CommandDefinition OnDiagram(string name, System.Func<Core.Projecting.Diagram, Command> create)
    {
        // The object initializer sets DiagramRequired on the finished definition, after the
        // constructor has received the lambda.
        return new(Default, name, x => x.Diagram == null ? null : create(x.Diagram)) { DiagramRequired = true };
    }

    /// <summary>
    /// One command for each selected element of the type, run together.
    /// </summary>
    private static CommandDefinition EachSelected<T>(string name, System.Func<T, Command> create)
    {
        // OfType drops elements of other types and null entries; Select is lazy, so create runs
        // once per element only when Combined calls ToList. The definition is flagged
        // ElementSelectionRequired, which EachSelectedModel and EachSelectedField don't set.
        return new(Default, name, x => Combined(name, x.GetSelectedElements().OfType<T>().Select(create))) { ElementSelectionRequired = true };
    }

    /// <summary>
    /// Same shape as EachSelected, but the source is the processor's selected model elements
    /// instead of the context's selected diagram elements, and no selection flag is set on the
    /// definition.
    /// </summary>
    private static CommandDefinition EachSelectedModel<T>(string name, System.Func<T, Command> create)
    {
        return new(Default, name, x => Combined(name, x.Processor.GetSelectedModelElements().OfType<T>().Select(create)));
    }

    /// <summary>
    /// Draws from the processor's selected fields, passing true to GetSelectedFields, and keeps
    /// those of type T; a selection with no such field yields null through Combined.
    /// </summary>
    private static CommandDefinition EachSelectedField<T>(string name, System.Func<T, Command> create)
    {
        return new(Default, name, x => Combined(name, x.Processor.GetSelectedFields(true).OfType<T>().Select(create)));
    }

    /// <summary>
    /// Unlike the per-element factories, create gets the whole list at once and builds one command
    /// for all relations; when the filtered list is empty the lambda returns null before create
    /// runs, and the definition needs an element selection.
    /// </summary>
    private static CommandDefinition OnRelations(string name, System.Func<System.Collections.Generic.List<Core.DiagramItems.Concrete.ConcreteRelation>, Command> create)
    {
        return new(Default, name, x => x.GetSelectedElements().OfType<Core.DiagramItems.Concrete.ConcreteRelation>().ToList() is { Count: > 0 } relations ? create(relations) : null) { ElementSelectionRequired = true };
    }

    /// <summary>
    /// Builds one LockRelationPointCommand per requested end, each applied to every relation in the
    /// list with locked as the target state. One end gives that command alone; two ends give a
    /// CombinedCommand named LockRelationPoints.
    /// </summary>
    private static Command EndsLock(System.Collections.Generic.List<Core.DiagramItems.Concrete.ConcreteRelation> relations, bool locked, params Core.DiagramItems.Concrete.RelationPointType[] ends)
    {
        return Combined("LockRelationPoints", ends.Select(end => (Command)new Core.Commands.LockRelationPointCommand(relations, end, locked)));
    }

    /// <summary>
    /// Collapses a sequence of commands by count: zero gives null, one gives that command
    /// unwrapped, two or more give a CombinedCommand carrying the name. Five selected gateways
    /// yield one CombinedCommand of five SetGatewayTypeCommand objects; a single gateway yields
    /// just its own command.
    /// </summary>
    private static Command Combined(string name, System.Collections.Generic.IEnumerable<Command> commands)
    {
        // ToList enumerates the lazy sequence once and runs every create delegate here, so the
        // count and the items come from the same pass.
        var list = commands.ToList();
        return list.Count == 0 ? null : list.Count == 1 ? list[0] : new CombinedCommand(name, list);
    }

    /// <summary>
    /// Maps each selected field by its runtime type: an AttributeField gets
    /// SetAttributeVisibilityCommand, an OperationField gets SetOperationVisibilityCommand, and any
    /// other field maps to null, which the Where removes before Combined counts.
    /// </summary>
    private static CommandDefinition FieldVisibility(string name, global::ElleRen.Types.VisibilityType visibility)
    {
        // The cast to Command on the operation branch gives the nested conditionals the common
        // type Command; without it the attribute and operation command types would have no common
        // type, and the expression wouldn't compile.
        return new(Default, name, x => Combined(name, x.Processor.GetSelectedFields(true).Select(f => f is Core.DiagramItems.Fields.AttributeField a
            ? new Core.Commands.FieldProcessing.SetAttributeVisibilityCommand(a, visibility)
            : f is Core.DiagramItems.Fields.OperationField o ? (Command)new Core.Commands.FieldProcessing.SetOperationVisibilityCommand(o, visibility) : null).Where(c => c != null)));
    }

    /// <summary>
    /// Keeps the selected elements whose IsContainer is true and passes their BaseElement values,
    /// not the selected elements themselves, to create as one list; with no container selected the
    /// lambda returns null.
    /// </summary>
    private static CommandDefinition OnContainers(string name, System.Func<System.Collections.Generic.List<Core.Projecting.ConcreteDiagramElementBase>, Command> create)
    {
        return new(Default, name, x => x.GetSelectedElements().Where(e => e.IsContainer).Select(e => e.BaseElement).ToList() is { Count: > 0 } containers ? create(containers) : null);
    }

    /// <summary>
    /// Passes actionFactory, so the definition holds an action built from the context and the
    /// visibility instead of a command lambda.
    /// </summary>
    private static CommandDefinition SysMLFieldVisibility(string name, SysMLVisibilityType visibility)
    {
        // A new action is created on each run; the visibility is the value the lambda captured
        // when the field was initialized.
        return new(Default, name, actionFactory: x => new Core.CommandProcessing.Actions.Fields.SetSysMLFieldVisibilityAction(x, visibility));
    }

    /// <summary>
    /// Like SysMLFieldVisibility, this is action-based; the width is captured by the lambda when
    /// the field is initialized, and this catalog keeps no pen state of its own.
    /// </summary>
    private static CommandDefinition PenWidth(string name, int width)
    {
        // Each run creates a new SetHandwritingToolPenWidthAction from the context and the
        // captured width.
        return new(Default, name, actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetHandwritingToolPenWidthAction(x, width));
    }
}

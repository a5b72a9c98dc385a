using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.Commands.SwitchCommands;
using ElleRen.Core.Commands.Switching.DiagramParts;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's editing commands of the selected elements (BPMN events, behavior trees, the parts
/// shown) and of the formatted text's dynamic parts, each registered under the name of its action
/// in UIActionCatalog.
/// </summary>
public partial class DialogCommandCatalog
{
    // The trigger of the selected BPMN events, which replaces the triggers they had; none clears them.
    public static readonly CommandDefinition SetBpmnEventNone = EventTrigger(nameof(SetBpmnEventNone), e => null);
    public static readonly CommandDefinition SetBpmnEventMessage = EventTrigger(nameof(SetBpmnEventMessage), e => new MessageEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventTimer = EventTrigger(nameof(SetBpmnEventTimer), e => new TimerEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventEscalation = EventTrigger(nameof(SetBpmnEventEscalation), e => new EscalationEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventConditional = EventTrigger(nameof(SetBpmnEventConditional), e => new ConditionalEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventLink = EventTrigger(nameof(SetBpmnEventLink), e => new LinkEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventError = EventTrigger(nameof(SetBpmnEventError), e => new ErrorEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventCancel = EventTrigger(nameof(SetBpmnEventCancel), e => new CancelEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventCompensation = EventTrigger(nameof(SetBpmnEventCompensation), e => new CompensateEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventSignal = EventTrigger(nameof(SetBpmnEventSignal), e => new SignalEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventTerminate = EventTrigger(nameof(SetBpmnEventTerminate), e => new TerminateEventDefinition(e));
    public static readonly CommandDefinition SetBpmnEventParallelMultiple = EachSelectedModel<BpmnEvent>(nameof(SetBpmnEventParallelMultiple), e => new Core.Commands.Bpmn.SetParallelMultipleCommand(e, true));
    public static readonly CommandDefinition SetBpmnEventStart = EventTiming(nameof(SetBpmnEventStart), EventTimingType.Start);
    public static readonly CommandDefinition SetBpmnEventIntermediate = EventTiming(nameof(SetBpmnEventIntermediate), EventTimingType.Intermediate);
    public static readonly CommandDefinition SetBpmnEventEnd = EventTiming(nameof(SetBpmnEventEnd), EventTimingType.End);

    // The operator and the traceability status of the selected behavior tree nodes.
    public static readonly CommandDefinition SetBehaviorTreeNodeReference = NodeOperatorOf(nameof(SetBehaviorTreeNodeReference), NodeOperator.Reference);
    public static readonly CommandDefinition SetBehaviorTreeNodeReversion = NodeOperatorOf(nameof(SetBehaviorTreeNodeReversion), NodeOperator.Reversion);
    public static readonly CommandDefinition SetBehaviorTreeNodeBranchKill = NodeOperatorOf(nameof(SetBehaviorTreeNodeBranchKill), NodeOperator.BranchKill);
    public static readonly CommandDefinition SetBehaviorTreeNodeSynchronisation = NodeOperatorOf(nameof(SetBehaviorTreeNodeSynchronisation), NodeOperator.Synchronisation);
    public static readonly CommandDefinition SetBehaviorTreeNodeMay = NodeOperatorOf(nameof(SetBehaviorTreeNodeMay), NodeOperator.May);
    public static readonly CommandDefinition SetBehaviorTreeNodeStartNew = NodeOperatorOf(nameof(SetBehaviorTreeNodeStartNew), NodeOperator.StartNew);
    public static readonly CommandDefinition SetBehaviorTreeNodeAnd = NodeOperatorOf(nameof(SetBehaviorTreeNodeAnd), NodeOperator.And);
    public static readonly CommandDefinition SetBehaviorTreeNodeOr = NodeOperatorOf(nameof(SetBehaviorTreeNodeOr), NodeOperator.Or);
    public static readonly CommandDefinition SetBehaviorTreeNodeXor = NodeOperatorOf(nameof(SetBehaviorTreeNodeXor), NodeOperator.Xor);
    public static readonly CommandDefinition SetBehaviorTreeNodeOriginalBehavior = NodeStatus(nameof(SetBehaviorTreeNodeOriginalBehavior), TraceabilityStatus.OriginalBehavior);
    public static readonly CommandDefinition SetBehaviorTreeNodeImpliedBehavior = NodeStatus(nameof(SetBehaviorTreeNodeImpliedBehavior), TraceabilityStatus.ImpliedBehavior);
    public static readonly CommandDefinition SetBehaviorTreeNodeMissingBehavior = NodeStatus(nameof(SetBehaviorTreeNodeMissingBehavior), TraceabilityStatus.MissingBehavior);
    public static readonly CommandDefinition SetBehaviorTreeNodeUpdatedBehavior = NodeStatus(nameof(SetBehaviorTreeNodeUpdatedBehavior), TraceabilityStatus.UpdatedBehavior);
    public static readonly CommandDefinition SetBehaviorTreeNodeDeletedBehavior = NodeStatus(nameof(SetBehaviorTreeNodeDeletedBehavior), TraceabilityStatus.DeletedBehavior);
    public static readonly CommandDefinition SetBehaviorTreeNodeDesignRefinementBehavior = NodeStatus(nameof(SetBehaviorTreeNodeDesignRefinementBehavior), TraceabilityStatus.DesignRefinementBehavior);

    /// <summary>
    /// The selected sequence messages become synchronous or asynchronous, after the first of them.
    /// </summary>
    public static readonly CommandDefinition ToggleUmlSequenceActionAsynchronous = new(Default, nameof(ToggleUmlSequenceActionAsynchronous),
        x => x.Processor.GetSelectedModelElements().OfType<Core.DiagramItems.UmlObjects.UmlSequenceAction>().ToList() is { Count: > 0 } actions
            ? new CombinedCommand(nameof(ToggleUmlSequenceActionAsynchronous), actions.Select(a => (Command)new SetAsynchronousMessageCommand(a, !actions[0].IsAsynchronous)).ToList()) : null);

    // The parts that the diagram shows of all its elements, switched on or off.
    public static readonly CommandDefinition ToggleCustomIdInDiagram = OnDiagram(nameof(ToggleCustomIdInDiagram), d => new CustomIdDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleAttributesInDiagram = OnDiagram(nameof(ToggleAttributesInDiagram), d => new AttributesDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleOperationsInDiagram = OnDiagram(nameof(ToggleOperationsInDiagram), d => new OperationsDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleOperationParametersInDiagram = OnDiagram(nameof(ToggleOperationParametersInDiagram), d => new OperationParametersDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleTaggedValuesInDiagram = OnDiagram(nameof(ToggleTaggedValuesInDiagram), d => new TaggedValuesDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleEmptyCompartmentsInDiagram = OnDiagram(nameof(ToggleEmptyCompartmentsInDiagram), d => new EmptyCompartmentsDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleNullabilityInDiagram = OnDiagram(nameof(ToggleNullabilityInDiagram), d => new NullabilityDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleLabelsInDiagram = OnDiagram(nameof(ToggleLabelsInDiagram), d => new RelationshipTextsDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleDescriptionInDiagram = OnDiagram(nameof(ToggleDescriptionInDiagram), d => new DescriptionDiagramSwitchCommand(d));

    // The parts that the selected elements show, switched from the first element that has the part,
    // with the switch commands of the element's parts configuration.
    public static readonly CommandDefinition ToggleCustomId = PartSwitch<IConcreteDiagramElement>(nameof(ToggleCustomId), e => e.IsCustomIdDisplayed, (items, on) => new CustomIdSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleName = PartSwitch<IConcreteDiagramElement>(nameof(ToggleName), e => e.IsNameDisplayed, (items, on) => new NameSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleParentName = PartSwitch<IConcreteDiagramElement>(nameof(ToggleParentName), e => e.IsParentNameDisplayed, (items, on) => new ParentNameSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleStereotypes = PartSwitch<IConcreteDiagramElement>(nameof(ToggleStereotypes), e => e.AreStereotypesDisplayed, (items, on) => new StereotypesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleTaggedValues = PartSwitch<IConcreteDiagramElement>(nameof(ToggleTaggedValues), e => e.AreTaggedValuesDisplayed, (items, on) => new TaggedValuesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleFields = PartSwitch<IConcreteDiagramElement>(nameof(ToggleFields), e => e.AreFieldsDisplayed, (items, on) => new FieldsSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleFieldTaggedValues = PartSwitch<IConcreteDiagramElement>(nameof(ToggleFieldTaggedValues), e => e.AreFieldTaggedValuesDisplayed, (items, on) => new FieldTaggedValuesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleSpecialIndicators = PartSwitch<IConcreteDiagramElement>(nameof(ToggleSpecialIndicators), e => e.AreSpecialIndicatorsDisplayed, (items, on) => new SpecialIndicatorsSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleEmptyCompartments = PartSwitch<IConcreteDiagramElement>(nameof(ToggleEmptyCompartments), e => e.AreEmptyCompartmentsDisplayed, (items, on) => new EmptyCompartmentsSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleAttributes = PartSwitch<IConcreteElementWithAttributes>(nameof(ToggleAttributes), e => e.AreAttributesDisplayed, (items, on) => new AttributesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleAttributeVisibility = PartSwitch<IConcreteElementWithAttributes>(nameof(ToggleAttributeVisibility), e => e.IsAttributeVisibilitySignDisplayed, (items, on) => new AttributeVisibilitySwitchCommand(items, on));
    public static readonly CommandDefinition ToggleAssociationAttributes = PartSwitch<IConcreteElementWithAdditionalAttributes>(nameof(ToggleAssociationAttributes), e => e.AreAssociationAttributesDisplayed, (items, on) => new AssociationAttributesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleInheritedFields = PartSwitch<IConcreteElementWithInheritance>(nameof(ToggleInheritedFields), e => e.AreInheritedFieldsDisplayed, (items, on) => new InheritedFieldsSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleSuperElementsNames = PartSwitch<IConcreteElementWithInheritance>(nameof(ToggleSuperElementsNames), e => e.AreSuperElementsNamesDisplayed, (items, on) => new SuperElementsNamesSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleOperations = PartSwitch<IConcreteElementWithOperations>(nameof(ToggleOperations), e => e.AreOperationsDisplayed, (items, on) => new OperationsSwitchCommand(items, on));
    public static readonly CommandDefinition ToggleOperationParameters = PartSwitch<IConcreteElementWithOperations>(nameof(ToggleOperationParameters), e => e.AreOperationParametersDisplayed, (items, on) => new ShowOperationParametersCommand(items, on));
    public static readonly CommandDefinition ToggleOperationVisibility = PartSwitch<IConcreteElementWithOperations>(nameof(ToggleOperationVisibility), e => e.IsOperationVisibilitySignDisplayed, (items, on) => new OperationVisibilitySwitchCommand(items, on));
    public static readonly CommandDefinition ToggleLabels = PartSwitch<IElementWithOptionalLabels>(nameof(ToggleLabels), e => e.AreLabelsDisplayed, (items, on) => new ShowLabelsCommand(items, on));
    public static readonly CommandDefinition ToggleNullability = PartSwitch<ConcreteErdEntity>(nameof(ToggleNullability), e => e.IsNullabilityDisplayed, (items, on) => new ShowNullabilityCommand(items, on));
    public static readonly CommandDefinition ToggleDescription = PartSwitch<ConcreteErdEntity>(nameof(ToggleDescription), e => e.IsDescriptionDisplayed, (items, on) => new ShowDescriptionCommand(items, on));
    public static readonly CommandDefinition ToggleFieldDescription = PartSwitch<ConcreteErdEntity>(nameof(ToggleFieldDescription), e => e.IsFieldDescriptionDisplayed, (items, on) => new ShowFieldDescriptionCommand(items, on));
    public static readonly CommandDefinition ToggleData = PartSwitch<ConcreteErdEntity>(nameof(ToggleData), e => e.IsDataDisplayed, (items, on) => new ShowDataCommand(items, on));
    public static readonly CommandDefinition ToggleExtensionPoints = PartSwitch<ConcreteUmlUseCase>(nameof(ToggleExtensionPoints), e => e.AreExtensionPointsDisplayed, (items, on) => new ShowExtensionPointsCommand(items, on));
    public static readonly CommandDefinition ToggleSequenceNumber = PartSwitch<IElementWithSequenceNumber>(nameof(ToggleSequenceNumber), e => e.IsSequenceNumberDisplayed, (items, on) => new ShowSequenceNumberCommand(items, on));
    public static readonly CommandDefinition ToggleTemplateParameters = PartSwitch<IConcreteUmlClassifier>(nameof(ToggleTemplateParameters), e => e.AreTemplateParametersDisplayed, (items, on) => new ShowTemplateParametersCommand(items, on));

    // The dynamic parts of the formatted text: the page and document values, evaluated when the
    // text is rendered, and the template commands of the project, the diagram, the element and the
    // class (the inserted command names the picked diagram or element, in templates its variable).
    public static readonly CommandDefinition InsertDynamicTextPageNumber = DynamicText(nameof(InsertDynamicTextPageNumber), GarreTix.Common.TextRendering.TextRenderer.PageNumberVariable, true);
    public static readonly CommandDefinition InsertDynamicTextTotalPageNumber = DynamicText(nameof(InsertDynamicTextTotalPageNumber), GarreTix.Common.TextRendering.TextRenderer.PageTotalNumberVariable, true);
    public static readonly CommandDefinition InsertDynamicTextHeadingNumber = DynamicText(nameof(InsertDynamicTextHeadingNumber), GarreTix.Common.TextRendering.TextRenderer.DocumentHeadingNumberVariable, true);
    public static readonly CommandDefinition InsertDynamicTextCreationDate = DynamicText(nameof(InsertDynamicTextCreationDate), GarreTix.Common.TextRendering.TextRenderer.DocumentCreationDateVariable, true);
    public static readonly CommandDefinition InsertDynamicTextChangeDate = DynamicText(nameof(InsertDynamicTextChangeDate), GarreTix.Common.TextRendering.TextRenderer.DocumentChangeDateVariable, true);
    public static readonly CommandDefinition InsertTableOfContents = DynamicText(nameof(InsertTableOfContents), "Document.TableOfContents", true);
    public static readonly CommandDefinition InsertDynamicTextProjectName = DynamicText(nameof(InsertDynamicTextProjectName), "Project.Name");
    public static readonly CommandDefinition InsertDynamicTextProjectAuthors = DynamicText(nameof(InsertDynamicTextProjectAuthors), "Project.Authors");
    public static readonly CommandDefinition InsertDynamicTextProjectDescription = DynamicText(nameof(InsertDynamicTextProjectDescription), "Project.Description");
    public static readonly CommandDefinition InsertDynamicTextProjectCreationDate = DynamicText(nameof(InsertDynamicTextProjectCreationDate), "Project.CreationDate");
    public static readonly CommandDefinition InsertProjectFolders = DynamicText(nameof(InsertProjectFolders), "Project.Folders");
    public static readonly CommandDefinition InsertProjectDiagrams = DynamicText(nameof(InsertProjectDiagrams), "Project.Diagrams");
    public static readonly CommandDefinition InsertProjectElements = DynamicText(nameof(InsertProjectElements), "Project.Elements");
    public static readonly CommandDefinition InsertProjectAllElements = DynamicText(nameof(InsertProjectAllElements), "Project.AllModelElements");
    public static readonly CommandDefinition InsertDynamicDiagramElements = new(Default, nameof(InsertDynamicDiagramElements), actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Elements"));
    public static readonly CommandDefinition InsertDynamicElementTaggedValues = ElementText(nameof(InsertDynamicElementTaggedValues), "TaggedValues");
    public static readonly CommandDefinition InsertDynamicElementStereotypes = ElementText(nameof(InsertDynamicElementStereotypes), "Stereotypes");
    public static readonly CommandDefinition InsertDynamicElementRelatedElements = ElementText(nameof(InsertDynamicElementRelatedElements), "Relations");
    public static readonly CommandDefinition InsertDynamicClassAttributes = ElementText(nameof(InsertDynamicClassAttributes), "Attributes");
    public static readonly CommandDefinition InsertDynamicClassOperations = ElementText(nameof(InsertDynamicClassOperations), "Operations");
    public static readonly CommandDefinition InsertDynamicOperationParameters = DynamicText(nameof(InsertDynamicOperationParameters), "Operation.Parameters");
    public static readonly CommandDefinition InsertDynamicAttributeName = DynamicText(nameof(InsertDynamicAttributeName), "Attribute.Name");
    public static readonly CommandDefinition InsertDynamicAttributeType = DynamicText(nameof(InsertDynamicAttributeType), "Attribute.Type");
    public static readonly CommandDefinition InsertDynamicAttributeDocumentation = DynamicText(nameof(InsertDynamicAttributeDocumentation), "Attribute.Documentation");
    public static readonly CommandDefinition InsertDynamicOperationName = DynamicText(nameof(InsertDynamicOperationName), "Operation.Name");
    public static readonly CommandDefinition InsertDynamicOperationReturnType = DynamicText(nameof(InsertDynamicOperationReturnType), "Operation.ReturnType");
    public static readonly CommandDefinition InsertDynamicParameterName = DynamicText(nameof(InsertDynamicParameterName), "Parameter.Name");
    public static readonly CommandDefinition InsertDynamicParameterType = DynamicText(nameof(InsertDynamicParameterType), "Parameter.Type");

    /// <summary>
    /// An index for each foreign key of the selected entities, or of all the diagram's entities.
    /// </summary>
    public static readonly CommandDefinition GenerateIndexesForForeignKeys = new(Default, nameof(GenerateIndexesForForeignKeys),
        x => x.GetSelectedOrAllModelElementsFromDiagram().OfType<ErdEntity>().ToList() is { Count: > 0 } entities ? new Core.Helpers.IndexGeneration.IndexGenerator().Generate(entities) : null);

    // The presentation of the selected elements, the diagram's page expanding with its content, the
    // ribbon's smart styles, and the commands that run under these names too.
    public static readonly CommandDefinition SetDefaultPresentationStyle = PresentationOf(nameof(SetDefaultPresentationStyle), PresentationStyle.Default);
    public static readonly CommandDefinition SetClassifierPresentationStyle = PresentationOf(nameof(SetClassifierPresentationStyle), PresentationStyle.Classifier);
    public static readonly CommandDefinition AutoExpandInAllDirection = PageExpansion(nameof(AutoExpandInAllDirection), DiagramSizeType.ExpandableAllDirections);
    public static readonly CommandDefinition AutoExpandRightDown = PageExpansion(nameof(AutoExpandRightDown), DiagramSizeType.ExpandableRightDown);
    public static readonly CommandDefinition SetLargeSmartRibbonStyle = new(Default, nameof(SetLargeSmartRibbonStyle), actionFactory: x => new Window.SetGuiStyleAction(x, GarreTix.Common.Gui.GuiStyle.LargeSmartRibbon));
    public static readonly CommandDefinition SetCompactedSmartRibbonStyle = new(Default, nameof(SetCompactedSmartRibbonStyle), actionFactory: x => new Window.SetGuiStyleAction(x, GarreTix.Common.Gui.GuiStyle.CompactedSmartRibbon));
    public static readonly CommandDefinition SaveDiagramTemplate = SameAs(nameof(SaveDiagramTemplate), CreateDiagramTemplate);
    public static readonly CommandDefinition RemoveAllCustomStyles = SameAs(nameof(RemoveAllCustomStyles), CommandCatalog.RemoveAllElementStyles);
    public static readonly CommandDefinition SetElementBorderColor = SameAs(nameof(SetElementBorderColor), SetBorderColor);
    public static readonly CommandDefinition SetElementBorderWidth = SameAs(nameof(SetElementBorderWidth), SetBorderWidth);

    private static CommandDefinition PresentationOf(string name, PresentationStyle style)
    {
        return new(Default, name, x => x.GetSelectedElements() is { Count: > 0 } elements ? new ChangePresentationStyleCommand(elements, style) : null);
    }

    private static CommandDefinition PageExpansion(string name, DiagramSizeType type)
    {
        return new(Default, name, actionFactory: x => new SetDiagramSizeAction(x, x.Diagram == null ? null : new Core.Projecting.DiagramSize(x.Diagram.Size, type)));
    }

    private static CommandDefinition DynamicText(string name, string command, bool evaluateAtRendering = false)
    {
        return new(Default, name, actionFactory: x => new Core.CommandProcessing.Actions.Format.InsertDynamicTextAction(x, command, evaluateAtRendering));
    }

    private static CommandDefinition ElementText(string name, string command)
    {
        return new(Default, name, actionFactory: x => new Format.InsertElementTemplateCommandAction(x, command));
    }

    private static CommandDefinition EventTrigger(string name, System.Func<BpmnEvent, EventDefinition> trigger)
    {
        return EachSelectedModel<BpmnEvent>(name, e => new Core.Commands.PropertiesCommands.Bpmn.SetEventTriggersCommand(e, trigger(e) is { } definition ? new List<EventDefinition> { definition } : new List<EventDefinition>()));
    }

    private static CommandDefinition EventTiming(string name, EventTimingType timing)
    {
        return EachSelectedModel<BpmnEvent>(name, e => new Core.Commands.Bpmn.SetTimingTypeCommand(e, timing));
    }

    private static CommandDefinition NodeOperatorOf(string name, NodeOperator nodeOperator)
    {
        return EachSelectedModel<INode>(name, n => new Core.Commands.BehaviorTrees.SetOperatorCommand(n, nodeOperator));
    }

    private static CommandDefinition NodeStatus(string name, TraceabilityStatus status)
    {
        return EachSelectedModel<INode>(name, n => new Core.Commands.BehaviorTrees.SetTraceabilityStatusCommand(n, status));
    }

    /// <summary>
    /// Shows the part on all selected elements when the first one that has it hides it, else hides it.
    /// </summary>
    private static CommandDefinition PartSwitch<T>(string name, System.Func<T, bool> shown, System.Func<List<IConcreteDiagramElement>, bool, Command> create)
    {
        return new(Default, name, x => x.GetSelectedElements() is { Count: > 0 } items && items.OfType<T>().FirstOrDefault() is { } first ? create(items, !shown(first)) : null) { ElementSelectionRequired = true };
    }
}

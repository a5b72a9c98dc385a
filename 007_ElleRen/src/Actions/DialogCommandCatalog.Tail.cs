/*
 * Builds the ribbon's CommandDefinition fields by passing each one a name, taken with nameof from
 * the field itself, and a value to a small private factory, so each definition's name equals its
 * field's identifier. Each factory turns its value into a lambda that maps one selected element,
 * model, field or label to a Command. The toggles read the target's current state inside that
 * lambda, so every target flips from its own value rather than all of them getting one shared
 * value. Property changes go through Values, which wraps one property name and value in a
 * PropertiesEditorResult, and ElementProperty, which puts that result in a
 * SetDiagramElementPropertiesCommand.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.ScreenFlow;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using Screen = ElleRen.Core.DiagramItems.ScreenFlow.Screen;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of the labels' anchors, the screen flows, the UI mock-up controls, the ERD
/// and IDEF1X switches, the elements' orientation, docking and anchors, the association kinds and
/// the formatted text's remaining dynamic parts, each registered under the name of its action in
/// UIActionCatalog. A property that no command of its own sets is set by the properties editors'
/// command.
/// </summary>
public partial class DialogCommandCatalog
{
    // The anchor of the labels of the selected elements; each label keeps its place on the diagram.
    public static readonly CommandDefinition LabelAnchorToStartPoint = LabelAnchor(nameof(LabelAnchorToStartPoint), LabelAnchorType.ToStartPoint);
    /// <summary>
    /// Each anchor field differs only in its LabelAnchorType; LabelAnchor applies it to every label
    /// of every selected element, not to one label.
    /// </summary>
    public static readonly CommandDefinition LabelAnchorToMiddlePoint = LabelAnchor(nameof(LabelAnchorToMiddlePoint), LabelAnchorType.ToMiddlePoint);
    public static readonly CommandDefinition LabelAnchorToEndPoint = LabelAnchor(nameof(LabelAnchorToEndPoint), LabelAnchorType.ToEndPoint);
    public static readonly CommandDefinition LabelAnchorToStartElement = LabelAnchor(nameof(LabelAnchorToStartElement), LabelAnchorType.ToStartElement);
    public static readonly CommandDefinition LabelAnchorToEndElement = LabelAnchor(nameof(LabelAnchorToEndElement), LabelAnchorType.ToEndElement);
    public static readonly CommandDefinition LabelAnchorToLeftBorder = LabelAnchor(nameof(LabelAnchorToLeftBorder), LabelAnchorType.Left);
    public static readonly CommandDefinition LabelAnchorToRightBorder = LabelAnchor(nameof(LabelAnchorToRightBorder), LabelAnchorType.Right);
    public static readonly CommandDefinition LabelAnchorToTopBorder = LabelAnchor(nameof(LabelAnchorToTopBorder), LabelAnchorType.Top);
    public static readonly CommandDefinition LabelAnchorToBottomBorder = LabelAnchor(nameof(LabelAnchorToBottomBorder), LabelAnchorType.Bottom);
    /// <summary>
    /// ToDiagram is the one anchor here that ties the label to neither a point, an element nor a
    /// border of its owner.
    /// </summary>
    public static readonly CommandDefinition LabelAnchorToDiagram = LabelAnchor(nameof(LabelAnchorToDiagram), LabelAnchorType.ToDiagram);

    // The kind of the selected screens and the interaction of the selected screen flows.
    public static readonly CommandDefinition SetScreenTypeGeneral = ScreenTypeOf(nameof(SetScreenTypeGeneral), ScreenType.General);
    /// <summary>
    /// Every screen kind is set as a fixed value, so running a command twice leaves the same kind;
    /// nothing here toggles.
    /// </summary>
    public static readonly CommandDefinition SetScreenTypeFullScreen = ScreenTypeOf(nameof(SetScreenTypeFullScreen), ScreenType.FullScreen);
    public static readonly CommandDefinition SetScreenTypeWindow = ScreenTypeOf(nameof(SetScreenTypeWindow), ScreenType.Window);
    public static readonly CommandDefinition SetScreenTypeBrowser = ScreenTypeOf(nameof(SetScreenTypeBrowser), ScreenType.Browser);
    public static readonly CommandDefinition SetScreenTypeScreen = ScreenTypeOf(nameof(SetScreenTypeScreen), ScreenType.Screen);
    public static readonly CommandDefinition SetScreenTypeSmartphone = ScreenTypeOf(nameof(SetScreenTypeSmartphone), ScreenType.Smartphone);
    public static readonly CommandDefinition SetScreenTypeTablet = ScreenTypeOf(nameof(SetScreenTypeTablet), ScreenType.Tablet);
    /// <summary>
    /// Interaction commands target Flow models, while the screen kinds above target Screen models;
    /// both go through SetPropertiesCommand with a one-entry result.
    /// </summary>
    public static readonly CommandDefinition SetScreenFlowInteractionNone = InteractionOf(nameof(SetScreenFlowInteractionNone), InteractionType.None);
    public static readonly CommandDefinition SetScreenFlowInteractionKeyboard = InteractionOf(nameof(SetScreenFlowInteractionKeyboard), InteractionType.Keyboard);
    public static readonly CommandDefinition SetScreenFlowInteractionMouse = InteractionOf(nameof(SetScreenFlowInteractionMouse), InteractionType.Mouse);
    public static readonly CommandDefinition SetScreenFlowInteractionKeyboardAndMouse = InteractionOf(nameof(SetScreenFlowInteractionKeyboardAndMouse), InteractionType.KeyboardAndMouse);
    public static readonly CommandDefinition SetScreenFlowInteractionStylus = InteractionOf(nameof(SetScreenFlowInteractionStylus), InteractionType.Stylus);
    public static readonly CommandDefinition SetScreenFlowInteractionTouch = InteractionOf(nameof(SetScreenFlowInteractionTouch), InteractionType.Touch);
    public static readonly CommandDefinition SetScreenFlowInteractionTimer = InteractionOf(nameof(SetScreenFlowInteractionTimer), InteractionType.Timer);

    // The UI mock-up controls: the window's buttons and grip, each switched from its own state,
    // the check box states, the radio and on/off buttons, the progress bar's percentage, and the
    // kinds of the paragraphs, alerts and captions.
    public static readonly CommandDefinition ToggleUIWindowCloseButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowCloseButton), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, w.ShowMinimizeButton, !w.ShowCloseButton, w.ShowSizeGrip));
    /// <summary>
    /// SetWindowPropertiesCommand takes all four flags at once, so each toggle copies three from
    /// the window and negates only its own; for a window showing the close button but no size grip,
    /// this one builds (max, min, false, false).
    /// </summary>
    public static readonly CommandDefinition ToggleUIWindowMaximizeButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowMaximizeButton), w => new SetWindowPropertiesCommand(w, !w.ShowMaximizeButton, w.ShowMinimizeButton, w.ShowCloseButton, w.ShowSizeGrip));
    public static readonly CommandDefinition ToggleUIWindowMinimizeButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowMinimizeButton), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, !w.ShowMinimizeButton, w.ShowCloseButton, w.ShowSizeGrip));
    public static readonly CommandDefinition ToggleUIWindowSizeGrip = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowSizeGrip), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, w.ShowMinimizeButton, w.ShowCloseButton, !w.ShowSizeGrip));
    /// <summary>
    /// The three check box commands set a fixed UICheckState rather than cycling, so Indeterminate
    /// is reached only through its own command.
    /// </summary>
    public static readonly CommandDefinition SetCheckedUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetCheckedUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Checked));
    public static readonly CommandDefinition SetUncheckedUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetUncheckedUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Unchecked));
    public static readonly CommandDefinition SetIndeterminateUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetIndeterminateUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Indeterminate));
    /// <summary>
    /// The radio and on/off buttons each flip their own state, so two selected buttons with
    /// opposite states swap rather than line up.
    /// </summary>
    public static readonly CommandDefinition ToggleUIRadioButtonChecked = EachSelectedModel<UIRadioButton>(nameof(ToggleUIRadioButtonChecked), r => new SetRadioButtonCheckedCommand(r, !r.IsChecked));
    public static readonly CommandDefinition ToggleUIOnOffButton = EachSelectedModel<UIOnOffButton>(nameof(ToggleUIOnOffButton), b => new SetOnOffButtonCommand(b, !b.IsOn));
    /// <summary>
    /// The progress bar's type and value are passed back unchanged; only ShowPercentage is negated.
    /// </summary>
    public static readonly CommandDefinition ToggleUIProgressBarPercentage = EachSelectedModel<UIProgressBar>(nameof(ToggleUIProgressBarPercentage), p => new SetProgressBarPropertiesCommand(p, p.ProgressBarType, p.ProgressValue, !p.ShowPercentage));
    public static readonly CommandDefinition SetUIParagraphTypeLoremIpsum = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeLoremIpsum), p => new SetParagraphTypeCommand(p, ParagraphType.LoremIpsum));
    public static readonly CommandDefinition SetUIParagraphTypeSchematicLines = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeSchematicLines), p => new SetParagraphTypeCommand(p, ParagraphType.SchematicLines));
    public static readonly CommandDefinition SetUIParagraphTypeSchematicWaves = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeSchematicWaves), p => new SetParagraphTypeCommand(p, ParagraphType.SchematicWaves));
    public static readonly CommandDefinition SetUIAlertTypeInfo = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeInfo), a => new SetAlertTypeCommand(a, AlertType.Info));
    public static readonly CommandDefinition SetUIAlertTypeWarning = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeWarning), a => new SetAlertTypeCommand(a, AlertType.Warning));
    public static readonly CommandDefinition SetUIAlertTypeQuestion = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeQuestion), a => new SetAlertTypeCommand(a, AlertType.Question));
    public static readonly CommandDefinition SetUIAlertTypeError = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeError), a => new SetAlertTypeCommand(a, AlertType.Error));
    /// <summary>
    /// The combo box's ShowDropDown is a diagram element property, so it is set through
    /// ElementProperty on the ConcreteComboBox and not through a model command.
    /// </summary>
    public static readonly CommandDefinition ToggleUIComboBoxDropDownList = EachSelected<ConcreteComboBox>(nameof(ToggleUIComboBoxDropDownList), c => ElementProperty(c, nameof(c.ShowDropDown), !c.ShowDropDown));
    /// <summary>
    /// Caption kinds apply to any selected ConcreteUIObject, whatever control kind it is.
    /// </summary>
    public static readonly CommandDefinition SetCustomTextCaption = EachSelected<ConcreteUIObject>(nameof(SetCustomTextCaption), o => new SetCaptionTypeCommand(o, UICaptionType.CustomText));
    public static readonly CommandDefinition SetSchematicLinesCaption = EachSelected<ConcreteUIObject>(nameof(SetSchematicLinesCaption), o => new SetCaptionTypeCommand(o, UICaptionType.SchematicLines));
    public static readonly CommandDefinition SetSchematicWavesCaption = EachSelected<ConcreteUIObject>(nameof(SetSchematicWavesCaption), o => new SetCaptionTypeCommand(o, UICaptionType.SchematicWaves));

    // The nullability of the selected ERD attributes and the completeness of the selected IDEF1X
    // category discriminators, each switched from its own state.
    public static readonly CommandDefinition ToggleErdEntityNullable = EachSelectedField<Core.DiagramItems.Erd.ErdEntityAttribute>(nameof(ToggleErdEntityNullable), f => new SwitchNullabilityCommand(f));
    public static readonly CommandDefinition ToggleErdEntityAutoIncrement = EachSelectedField<Core.DiagramItems.Erd.ErdEntityAttribute>(nameof(ToggleErdEntityAutoIncrement), f => new SetFieldPropertiesCommand(f, Values(nameof(f.IsAutoIncrement), !f.IsAutoIncrement)));
    public static readonly CommandDefinition ToggleIdef1xCategoryDiscriminatorComplete = EachSelectedModel<Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator>(nameof(ToggleIdef1xCategoryDiscriminatorComplete), d => new SwitchCategoryDiscriminatorCompleteCommand(d));

    // The orientation of the selected swimlanes, sprints and the other switchable elements.
    public static readonly CommandDefinition SetVerticalOrientation = EachSelected<Core.DiagramItems.IOrientationSwitchable>(nameof(SetVerticalOrientation), e => new SetElementOrientationCommand(e, true));
    public static readonly CommandDefinition SetHorizontalOrientation = EachSelected<Core.DiagramItems.IOrientationSwitchable>(nameof(SetHorizontalOrientation), e => new SetElementOrientationCommand(e, false));

    // The full drawing of the selected AUTOSAR ports, switched from each port's own state.
    public static readonly CommandDefinition ShowPortFullRepresentation = EachSelected<Core.DiagramItems.Autosar.IConcreteAsPort>(nameof(ShowPortFullRepresentation), p => ElementProperty(p, nameof(p.ShowFullRepresentation), !p.ShowFullRepresentation));

    // The docking of the selected elements, and their anchors, each edge switched on or off.
    public static readonly CommandDefinition DockNone = DockTo(nameof(DockNone), ElementDockStyle.None);
    /// <summary>
    /// Docking sets a single ElementDockStyle value on each element, replacing whatever it had,
    /// including with None.
    /// </summary>
    public static readonly CommandDefinition DockLeft = DockTo(nameof(DockLeft), ElementDockStyle.Left);
    public static readonly CommandDefinition DockRight = DockTo(nameof(DockRight), ElementDockStyle.Right);
    public static readonly CommandDefinition DockTop = DockTo(nameof(DockTop), ElementDockStyle.Top);
    public static readonly CommandDefinition DockBottom = DockTo(nameof(DockBottom), ElementDockStyle.Bottom);
    public static readonly CommandDefinition DockFill = DockTo(nameof(DockFill), ElementDockStyle.Fill);
    /// <summary>
    /// Anchors are flags combined with XOR, so each command adds or removes one edge and keeps the
    /// others; for example, Left|Top with LeftAnchor becomes Top, and a second run gives Left|Top
    /// again.
    /// </summary>
    public static readonly CommandDefinition LeftAnchor = AnchorEdge(nameof(LeftAnchor), ElementAnchorStyles.Left);
    public static readonly CommandDefinition RightAnchor = AnchorEdge(nameof(RightAnchor), ElementAnchorStyles.Right);
    public static readonly CommandDefinition TopAnchor = AnchorEdge(nameof(TopAnchor), ElementAnchorStyles.Top);
    public static readonly CommandDefinition BottomAnchor = AnchorEdge(nameof(BottomAnchor), ElementAnchorStyles.Bottom);

    // The kind of the selected associations, carried by the start role as the association's
    // relation type sets it.
    public static readonly CommandDefinition SetGeneralAssociationType = AssociationKind(nameof(SetGeneralAssociationType), UmlAggregationKind.None);
    /// <summary>
    /// None, Shared and Composite map to the general, aggregation and composition kinds; only the
    /// start role's aggregation changes.
    /// </summary>
    public static readonly CommandDefinition SetAggregationAssociationType = AssociationKind(nameof(SetAggregationAssociationType), UmlAggregationKind.Shared);
    public static readonly CommandDefinition SetCompositionAssociationType = AssociationKind(nameof(SetCompositionAssociationType), UmlAggregationKind.Composite);

    // The formatted text's dynamic parts of the diagram, the element, the class and the glossary.
    public static readonly CommandDefinition InsertDynamicDiagramDescription = new(Default, nameof(InsertDynamicDiagramDescription), actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Description"));
    /// <summary>
    /// The diagram's description uses the diagram template action directly, while the element,
    /// class and glossary parts go through ElementText and DynamicText with the part's path string.
    /// </summary>
    public static readonly CommandDefinition InsertDynamicElementNamespace = ElementText(nameof(InsertDynamicElementNamespace), "Namespace");
    public static readonly CommandDefinition InsertDynamicSubclasses = ElementText(nameof(InsertDynamicSubclasses), "SubClasses");
    public static readonly CommandDefinition InsertDynamicSuperclasses = ElementText(nameof(InsertDynamicSuperclasses), "SuperClasses");
    public static readonly CommandDefinition InsertProjectGlossary = DynamicText(nameof(InsertProjectGlossary), "Project.Glossary");
    public static readonly CommandDefinition InsertGlossaryTerm = DynamicText(nameof(InsertGlossaryTerm), "GlossaryItem.Term");
    public static readonly CommandDefinition InsertGlossaryMeaning = DynamicText(nameof(InsertGlossaryMeaning), "GlossaryItem.Meaning");

    /// <summary>
    /// Flattens the labels of all selected elements into one sequence, making one
    /// SetElementLabelAnchorCommand per label, and passes them to Combined under the command's
    /// name; an element with no labels adds nothing.
    /// </summary>
    private static CommandDefinition LabelAnchor(string name, LabelAnchorType anchor)
    {
        return new(Default, name, x => Combined(name, x.GetSelectedElements().SelectMany(e => e.Labels).Select(l => (Command)new SetElementLabelAnchorCommand(l, anchor))));
    }

    /// <summary>
    /// Wraps one property name and value in a one-entry dictionary, the form the properties
    /// commands here accept; the name is always a nameof of the target property.
    /// </summary>
    private static PropertiesEditorResult Values(string property, object value)
    {
        return new PropertiesEditorResult(new Dictionary<string, object> { { property, value } });
    }

    /// <summary>
    /// Lets any property of a concrete diagram element be set by name without a command of its own.
    /// </summary>
    private static Command ElementProperty(IConcreteDiagramElement element, string property, object value)
    {
        return new SetDiagramElementPropertiesCommand(element, Values(property, value));
    }

    /// <summary>
    /// The ScreenType property is named with nameof, so a rename of the property keeps the
    /// dictionary key in step.
    /// </summary>
    private static CommandDefinition ScreenTypeOf(string name, ScreenType type)
    {
        return EachSelectedModel<Screen>(name, s => new SetPropertiesCommand(s, Values(nameof(s.ScreenType), type)));
    }

    /// <summary>
    /// Same pattern as ScreenTypeOf, applied to each selected Flow and its InteractionType.
    /// </summary>
    private static CommandDefinition InteractionOf(string name, InteractionType type)
    {
        return EachSelectedModel<Flow>(name, f => new SetPropertiesCommand(f, Values(nameof(f.InteractionType), type)));
    }

    /// <summary>
    /// Applies to any selected IConcreteDiagramElement, whatever its diagram kind.
    /// </summary>
    private static CommandDefinition DockTo(string name, ElementDockStyle dock)
    {
        return EachSelected<IConcreteDiagramElement>(name, e => ElementProperty(e, nameof(e.DockStyle), dock));
    }

    /// <summary>
    /// The new anchors are computed from each element's own AnchorStyle at build time, so a
    /// selection with mixed anchors is flipped element by element.
    /// </summary>
    private static CommandDefinition AnchorEdge(string name, ElementAnchorStyles edge)
    {
        return EachSelected<IConcreteDiagramElement>(name, e => ElementProperty(e, nameof(e.AnchorStyle), e.AnchorStyle ^ edge));
    }

    /// <summary>
    /// SetRelationshipRoleCommand rewrites the whole role, so every other start-role value is
    /// copied back unchanged and only the aggregation kind is replaced; the end role is not
    /// touched.
    /// </summary>
    private static CommandDefinition AssociationKind(string name, UmlAggregationKind kind)
    {
        return EachSelectedModel<Core.DiagramItems.UmlObjects.UmlAssociation>(name, a =>
            new SetRelationshipRoleCommand(a.StartRole, a.StartRole.RoleName, a.StartRole.Multiplicity, a.StartRole.Navigability, kind, a.StartRole.Visibility, a.StartRole.IsOwned));
    }
}

using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of the labels' anchors, the UI mock-up controls, the ERD and IDEF1X
/// switches, the elements' orientation, the association kinds and the formatted text's remaining
/// dynamic parts, each registered under the name of its action in UIActionCatalog.
/// </summary>
public partial class DialogCommandCatalog
{
    // The anchor of the labels of the selected elements; each label keeps its place on the diagram.
    public static readonly CommandDefinition LabelAnchorToStartPoint = LabelAnchor(nameof(LabelAnchorToStartPoint), LabelAnchorType.ToStartPoint);
    public static readonly CommandDefinition LabelAnchorToMiddlePoint = LabelAnchor(nameof(LabelAnchorToMiddlePoint), LabelAnchorType.ToMiddlePoint);
    public static readonly CommandDefinition LabelAnchorToEndPoint = LabelAnchor(nameof(LabelAnchorToEndPoint), LabelAnchorType.ToEndPoint);
    public static readonly CommandDefinition LabelAnchorToStartElement = LabelAnchor(nameof(LabelAnchorToStartElement), LabelAnchorType.ToStartElement);
    public static readonly CommandDefinition LabelAnchorToEndElement = LabelAnchor(nameof(LabelAnchorToEndElement), LabelAnchorType.ToEndElement);
    public static readonly CommandDefinition LabelAnchorToLeftBorder = LabelAnchor(nameof(LabelAnchorToLeftBorder), LabelAnchorType.Left);
    public static readonly CommandDefinition LabelAnchorToRightBorder = LabelAnchor(nameof(LabelAnchorToRightBorder), LabelAnchorType.Right);
    public static readonly CommandDefinition LabelAnchorToTopBorder = LabelAnchor(nameof(LabelAnchorToTopBorder), LabelAnchorType.Top);
    public static readonly CommandDefinition LabelAnchorToBottomBorder = LabelAnchor(nameof(LabelAnchorToBottomBorder), LabelAnchorType.Bottom);
    public static readonly CommandDefinition LabelAnchorToDiagram = LabelAnchor(nameof(LabelAnchorToDiagram), LabelAnchorType.ToDiagram);

    // The UI mock-up controls: the window's buttons and grip, each switched from its own state,
    // the check box states, the radio and on/off buttons, the progress bar's percentage, and the
    // kinds of the paragraphs, alerts and captions.
    public static readonly CommandDefinition ToggleUIWindowCloseButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowCloseButton), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, w.ShowMinimizeButton, !w.ShowCloseButton, w.ShowSizeGrip));
    public static readonly CommandDefinition ToggleUIWindowMaximizeButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowMaximizeButton), w => new SetWindowPropertiesCommand(w, !w.ShowMaximizeButton, w.ShowMinimizeButton, w.ShowCloseButton, w.ShowSizeGrip));
    public static readonly CommandDefinition ToggleUIWindowMinimizeButton = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowMinimizeButton), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, !w.ShowMinimizeButton, w.ShowCloseButton, w.ShowSizeGrip));
    public static readonly CommandDefinition ToggleUIWindowSizeGrip = EachSelectedModel<UIWindow>(nameof(ToggleUIWindowSizeGrip), w => new SetWindowPropertiesCommand(w, w.ShowMaximizeButton, w.ShowMinimizeButton, w.ShowCloseButton, !w.ShowSizeGrip));
    public static readonly CommandDefinition SetCheckedUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetCheckedUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Checked));
    public static readonly CommandDefinition SetUncheckedUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetUncheckedUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Unchecked));
    public static readonly CommandDefinition SetIndeterminateUICheckBox = EachSelectedModel<UICheckBox>(nameof(SetIndeterminateUICheckBox), c => new SetCheckBoxStateCommand(c, UICheckState.Indeterminate));
    public static readonly CommandDefinition ToggleUIRadioButtonChecked = EachSelectedModel<UIRadioButton>(nameof(ToggleUIRadioButtonChecked), r => new SetRadioButtonCheckedCommand(r, !r.IsChecked));
    public static readonly CommandDefinition ToggleUIOnOffButton = EachSelectedModel<UIOnOffButton>(nameof(ToggleUIOnOffButton), b => new SetOnOffButtonCommand(b, !b.IsOn));
    public static readonly CommandDefinition ToggleUIProgressBarPercentage = EachSelectedModel<UIProgressBar>(nameof(ToggleUIProgressBarPercentage), p => new SetProgressBarPropertiesCommand(p, p.ProgressBarType, p.ProgressValue, !p.ShowPercentage));
    public static readonly CommandDefinition SetUIParagraphTypeLoremIpsum = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeLoremIpsum), p => new SetParagraphTypeCommand(p, ParagraphType.LoremIpsum));
    public static readonly CommandDefinition SetUIParagraphTypeSchematicLines = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeSchematicLines), p => new SetParagraphTypeCommand(p, ParagraphType.SchematicLines));
    public static readonly CommandDefinition SetUIParagraphTypeSchematicWaves = EachSelectedModel<UIParagraph>(nameof(SetUIParagraphTypeSchematicWaves), p => new SetParagraphTypeCommand(p, ParagraphType.SchematicWaves));
    public static readonly CommandDefinition SetUIAlertTypeInfo = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeInfo), a => new SetAlertTypeCommand(a, AlertType.Info));
    public static readonly CommandDefinition SetUIAlertTypeWarning = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeWarning), a => new SetAlertTypeCommand(a, AlertType.Warning));
    public static readonly CommandDefinition SetUIAlertTypeQuestion = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeQuestion), a => new SetAlertTypeCommand(a, AlertType.Question));
    public static readonly CommandDefinition SetUIAlertTypeError = EachSelectedModel<UIAlert>(nameof(SetUIAlertTypeError), a => new SetAlertTypeCommand(a, AlertType.Error));
    public static readonly CommandDefinition SetCustomTextCaption = EachSelected<ConcreteUIObject>(nameof(SetCustomTextCaption), o => new SetCaptionTypeCommand(o, UICaptionType.CustomText));
    public static readonly CommandDefinition SetSchematicLinesCaption = EachSelected<ConcreteUIObject>(nameof(SetSchematicLinesCaption), o => new SetCaptionTypeCommand(o, UICaptionType.SchematicLines));
    public static readonly CommandDefinition SetSchematicWavesCaption = EachSelected<ConcreteUIObject>(nameof(SetSchematicWavesCaption), o => new SetCaptionTypeCommand(o, UICaptionType.SchematicWaves));

    // The nullability of the selected ERD attributes and the completeness of the selected IDEF1X
    // category discriminators, each switched from its own state.
    public static readonly CommandDefinition ToggleErdEntityNullable = EachSelectedField<Core.DiagramItems.Erd.ErdEntityAttribute>(nameof(ToggleErdEntityNullable), f => new SwitchNullabilityCommand(f));
    public static readonly CommandDefinition ToggleIdef1xCategoryDiscriminatorComplete = EachSelectedModel<Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator>(nameof(ToggleIdef1xCategoryDiscriminatorComplete), d => new SwitchCategoryDiscriminatorCompleteCommand(d));

    // The orientation of the selected swimlanes, sprints and the other switchable elements.
    public static readonly CommandDefinition SetVerticalOrientation = EachSelected<Core.DiagramItems.IOrientationSwitchable>(nameof(SetVerticalOrientation), e => new SetElementOrientationCommand(e, true));
    public static readonly CommandDefinition SetHorizontalOrientation = EachSelected<Core.DiagramItems.IOrientationSwitchable>(nameof(SetHorizontalOrientation), e => new SetElementOrientationCommand(e, false));

    // The kind of the selected associations, carried by the start role as the association's
    // relation type sets it.
    public static readonly CommandDefinition SetGeneralAssociationType = AssociationKind(nameof(SetGeneralAssociationType), UmlAggregationKind.None);
    public static readonly CommandDefinition SetAggregationAssociationType = AssociationKind(nameof(SetAggregationAssociationType), UmlAggregationKind.Shared);
    public static readonly CommandDefinition SetCompositionAssociationType = AssociationKind(nameof(SetCompositionAssociationType), UmlAggregationKind.Composite);

    // The formatted text's dynamic parts of the diagram, the element, the class and the glossary.
    public static readonly CommandDefinition InsertDynamicDiagramDescription = new(Default, nameof(InsertDynamicDiagramDescription), actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Description"));
    public static readonly CommandDefinition InsertDynamicElementNamespace = ElementText(nameof(InsertDynamicElementNamespace), "Namespace");
    public static readonly CommandDefinition InsertDynamicSubclasses = ElementText(nameof(InsertDynamicSubclasses), "SubClasses");
    public static readonly CommandDefinition InsertDynamicSuperclasses = ElementText(nameof(InsertDynamicSuperclasses), "SuperClasses");
    public static readonly CommandDefinition InsertProjectGlossary = DynamicText(nameof(InsertProjectGlossary), "Project.Glossary");
    public static readonly CommandDefinition InsertGlossaryTerm = DynamicText(nameof(InsertGlossaryTerm), "GlossaryItem.Term");
    public static readonly CommandDefinition InsertGlossaryMeaning = DynamicText(nameof(InsertGlossaryMeaning), "GlossaryItem.Meaning");

    private static CommandDefinition LabelAnchor(string name, LabelAnchorType anchor)
    {
        return new(Default, name, x => Combined(name, x.GetSelectedElements().SelectMany(e => e.Labels).Select(l => (Command)new SetElementLabelAnchorCommand(l, anchor))));
    }

    private static CommandDefinition AssociationKind(string name, UmlAggregationKind kind)
    {
        return EachSelectedModel<Core.DiagramItems.UmlObjects.UmlAssociation>(name, a =>
            new SetRelationshipRoleCommand(a.StartRole, a.StartRole.RoleName, a.StartRole.Multiplicity, a.StartRole.Navigability, kind, a.StartRole.Visibility, a.StartRole.IsOwned));
    }
}

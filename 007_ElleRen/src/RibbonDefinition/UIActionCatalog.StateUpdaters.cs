/*
 * Gives the catalog's entries the state updaters that read what each entry's command switches or
 * sets, so the ribbon can show that state. All of the work happens in the static constructor. It
 * first copies the updaters that DialogCommandCatalog recorded, then assigns one updater per
 * entry. Most entries go through small helpers. Each helper wraps a predicate over a single source
 * in the matching updater type: the shown diagram's part settings, the selected diagram element,
 * the application settings, or the tool setting in context. NumericBox instead swaps the entry's
 * ribbon item for a numeric box.
 */
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.RibbonDefinition.StateChangingEvents;
using ElleRen.RibbonDefinition.StateUpdaters;

namespace ElleRen.RibbonDefinition;

/// <summary>
/// The state updaters of the catalog's switches and boxes: each reads what its entry's command
/// switches or sets, so that the ribbon item shows it (a switch pressed, a box its value). They are
/// set once the definitions are built; CreateRibbonItem and the ribbon builder hand them on.
/// </summary>
public partial class UIActionCatalog
{
    /// <summary>
    /// Runs once, before the class is first used. C# runs every static field initializer before
    /// this body, so any entry kept in a static field already exists here. Keys in
    /// DialogCommandCatalog that Default cannot find yield null, and the pattern below skips them.
    /// </summary>
    static UIActionCatalog()
    {
        // The parts that the selected elements show, and the sidebars, as the command helpers
        // recorded them.
        foreach (var pair in DialogCommandCatalog.StateUpdaters)
            if (Default.Get(pair.Key) is { } definition)
                definition.StateUpdater = pair.Value;

        // The position and size of the selected element, in a numeric box that sets them.
        NumericBox(ElementX, new ElementXStateUpdater());
        // As with ElementX, the entry's ribbon item factory is replaced, so it shows as a numeric
        // box, and the updater goes on that box rather than on the entry's StateUpdater.
        NumericBox(ElementY, new ElementYStateUpdater());
        NumericBox(ElementWidth, new ElementWidthStateUpdater());
        NumericBox(ElementHeight, new ElementHeightStateUpdater());

        // The parts that the diagram shows of all its elements (the flags its switch commands turn).
        Diagram(ToggleCustomIdInDiagram, p => p.ShowID);
        // Each switch is pressed when its flag in the shown diagram's PartSettings is set; the
        // lambda only picks which flag Diagram reads.
        Diagram(ToggleNameInDiagram, p => p.ShowName);
        Diagram(ToggleParentNameInDiagram, p => p.ShowParentName);
        Diagram(ToggleAttributesInDiagram, p => p.ShowAttributes);
        Diagram(ToggleAssociationAttributesInDiagram, p => p.ShowAssociationAttributes);
        Diagram(ToggleAttributeVisibilityInDiagram, p => p.ShowAttributeVisibility);
        Diagram(ToggleOperationsInDiagram, p => p.ShowOperations);
        Diagram(ToggleOperationParametersInDiagram, p => p.ShowOperationParameters);
        Diagram(ToggleOperationVisibilityInDiagram, p => p.ShowOperationVisibility);
        Diagram(ToggleStereotypesInDiagram, p => p.ShowStereotypes);
        Diagram(ToggleTaggedValuesInDiagram, p => p.ShowTaggedValues);
        Diagram(ToggleFieldsInDiagram, p => p.ShowFields);
        Diagram(ToggleInheritedFieldsInDiagram, p => p.ShowInheritedFields);
        Diagram(ToggleSuperElementsNamesInDiagram, p => p.ShowSuperElementsNames);
        Diagram(ToggleSpecialIndicatorsInDiagram, p => p.ShowSpecialIndicators);
        Diagram(ToggleEmptyCompartmentsInDiagram, p => p.ShowEmptyCompartments);
        Diagram(ToggleExtensionPointsInDiagram, p => p.ShowExtensionPoints);
        Diagram(ToggleTemplateParametersInDiagram, p => p.ShowTemplateParameters);
        Diagram(ToggleNullabilityInDiagram, p => p.ShowNullability);
        Diagram(ToggleLabelsInDiagram, p => p.ShowLabels);
        Diagram(ToggleSequenceNumberInDiagram, p => p.ShowSequenceNumber);
        Diagram(ToggleDescriptionInDiagram, p => p.ShowDescription);
        Diagram(ToggleFieldDescriptionInDiagram, p => p.ShowFieldDescription);

        // Pressed when the project's TrackedChanges flag is set.
        TrackChanges.StateUpdater = new ProjectBoolStateUpdater(p => p.TrackedChanges);
        // The licence entry's caption: activated, or the prompt to activate.
        ActivateCommercialLicense.StateUpdater = new ActivationStateUpdater();

        // The formatted text's style at the selection, and the borders of its cells or paragraphs.
        SetBold.StateUpdater = new TextStyleStateUpdater(s => s.Bold);
        SetItalic.StateUpdater = new TextStyleStateUpdater(s => s.Italic);
        SetUnderline.StateUpdater = new TextStyleStateUpdater(s => s.Underline);
        SetStrikeout.StateUpdater = new TextStyleStateUpdater(s => s.Strikeout);
        // Superscript and subscript each compare TextPosition with one kind. For normal text
        // neither is pressed, and the two can never both be pressed.
        SetSuperscriptFont.StateUpdater = new TextStyleStateUpdater(s => s.TextPosition == GarreTix.Common.TextRendering.TextPositionKind.Superscript);
        SetSubscriptFont.StateUpdater = new TextStyleStateUpdater(s => s.TextPosition == GarreTix.Common.TextRendering.TextPositionKind.Subscript);
        // SetBorders tests BorderType.All, and the four toggles each test one side. Each iteration
        // of foreach has its own border variable, so every lambda keeps its own side. A for loop
        // over a shared index variable would not keep them apart.
        foreach (var (action, border) in new[] { (SetBorders, BorderType.All), (ToggleLeftBorder, BorderType.Left), (ToggleRightBorder, BorderType.Right), (ToggleTopBorder, BorderType.Top), (ToggleBottomBorder, BorderType.Bottom) })
            action.StateUpdater = new BordersStateUpdater(b => BorderUtils.HasBorder(BorderUtils.GetBorderDefinition(b, border)));

        // The selected model element's flags that its switch turns.
        ToggleUmlSequenceActionAsynchronous.StateUpdater = new ModelElementBoolStateUpdater<Core.DiagramItems.UmlObjects.UmlSequenceAction>(a => a.IsAsynchronous);
        // The type argument names the model element class whose flag the predicate reads.
        ToggleUIWindowCloseButton.StateUpdater = new ModelElementBoolStateUpdater<UIWindow>(w => w.ShowCloseButton);
        ToggleUIWindowMaximizeButton.StateUpdater = new ModelElementBoolStateUpdater<UIWindow>(w => w.ShowMaximizeButton);
        ToggleUIWindowMinimizeButton.StateUpdater = new ModelElementBoolStateUpdater<UIWindow>(w => w.ShowMinimizeButton);
        ToggleUIWindowSizeGrip.StateUpdater = new ModelElementBoolStateUpdater<UIWindow>(w => w.ShowSizeGrip);
        ToggleUIRadioButtonChecked.StateUpdater = new ModelElementBoolStateUpdater<UIRadioButton>(r => r.IsChecked);
        ToggleUIOnOffButton.StateUpdater = new ModelElementBoolStateUpdater<UIOnOffButton>(b => b.IsOn);
        ToggleUIProgressBarPercentage.StateUpdater = new ModelElementBoolStateUpdater<UIProgressBar>(p => p.ShowPercentage);
        ToggleDependantEntity.StateUpdater = new ModelElementBoolStateUpdater<Core.DiagramItems.ErdIDEF1X.Idef1xEntity>(e => e.IsDependant);
        ToggleIdef1xRelationshipIdentifying.StateUpdater = new ModelElementBoolStateUpdater<Core.DiagramItems.ErdIDEF1X.Idef1xRelationship>(r => r.IsIdentifying);
        ToggleIdef1xCategoryDiscriminatorComplete.StateUpdater = new ModelElementBoolStateUpdater<Core.DiagramItems.ErdIDEF1X.Idef1xCategoryDiscriminator>(d => d.IsComplete);
        // Each switch looks for its own marker in ActivityMarkers. An activity with both a loop
        // and a compensation marker therefore shows two switches pressed at once.
        foreach (var (action, marker) in new[] { (ToggleBpmnActivityLoopMarker, ActivityMarker.LoopMarker), (ToggleBpmnActivityParallelMIMarker, ActivityMarker.ParallelMiMarker), (ToggleBpmnActivitySequentialMIMarker, ActivityMarker.SequentialMiMarker), (ToggleBpmnActivityAdHocMarker, ActivityMarker.AdHocMarker), (ToggleBpmnActivityCompensationMarker, ActivityMarker.CompensationMarker) })
            action.StateUpdater = new ModelElementBoolStateUpdater<IBpmnActivity>(a => a.ActivityMarkers.Contains(marker));

        // The selected field's flags that its switch turns.
        ToggleErdEntityPrimaryKey.StateUpdater = new FieldBoolStateUpdater<Core.DiagramItems.Erd.ErdEntityAttribute>(f => f.IsPrimaryKey);
        // These switches read flags of the selected field, typed as an ERD entity attribute,
        // rather than of the selected element.
        ToggleErdEntityForeignKey.StateUpdater = new FieldBoolStateUpdater<Core.DiagramItems.Erd.ErdEntityAttribute>(f => f.IsForeignKey);
        ToggleErdEntityNullable.StateUpdater = new FieldBoolStateUpdater<Core.DiagramItems.Erd.ErdEntityAttribute>(f => f.IsNullable);
        ToggleErdEntityAutoIncrement.StateUpdater = new FieldBoolStateUpdater<Core.DiagramItems.Erd.ErdEntityAttribute>(f => f.IsAutoIncrement);

        // The selected diagram element's own flags that its switch turns.
        Element<Core.DiagramItems.UmlObjects.ConcreteUmlPackage>(TogglePackageNameInBody, p => p.ShowNameInBody);
        // Both swimlane switches read the same selected swimlane, one through IsClosed and one
        // through IsCollapsed.
        Element<Core.DiagramItems.IConcreteSwimlane>(ToggleSwimlaneClosedBorder, s => s.IsClosed);
        Element<Core.DiagramItems.IConcreteSwimlane>(ToggleCollapsedSwimlane, s => s.IsCollapsed);
        Element<ConcreteComboBox>(ToggleUIComboBoxDropDownList, c => c.ShowDropDown);

        // The application's settings that the switches turn.
        Setting(ToggleGrid, s => s.ShowGrid);
        // ToggleGrid and Grid read the same ShowGrid setting, so the two always show the same
        // state.
        Setting(Grid, s => s.ShowGrid);
        Setting(SnapToGrid, s => s.SnapToGrid);
        Setting(ShowAndSnapToGrid, s => s.SnapToGrid);
        Setting(SnapToBorders, s => s.SnapToBorders);
        Setting(SnapToCenters, s => s.SnapToCenters);
        Setting(SnapToBorderPoints, s => s.SnapToBorderPoints);
        Setting(SnapToPreferredDistance, s => s.SnapToPreferredDistance);
        Setting(SnapToPreferredSizes, s => s.SnapToPreferredSizes);
        Setting(SnapLines, s => s.SnapToBorders);
        Setting(SnapToAll, s => s.SnapToBorders);
        Setting(ToggleObjectMarqueeForInvisibleObjects, s => s.ShowObjectMarqueeForInvisibleObjects);
        Setting(ToggleAntiAliasing, s => s.RenderingAntiAliasing);
        Setting(ShowPaper, s => s.ShowDiagramPaper);
        Setting(ShowBorders, s => s.ShowDiagramBorders);
        Setting(ShowDocumentationIndicator, s => s.ShowDocumentationIndicator);
        Setting(ShowCommentsIndicator, s => s.ShowCommentsIndicator);

        // The settings of the toolbox's tool in context, as the tool commands set them.
        Tool(ToggleToolFreehandSelection, s => s is SelectionToolSetting { IsFreehand: true });
        // The property patterns fail for any other setting type. While the tool in context carries
        // a PanToolSetting, for example, every selection switch reads false.
        Tool(ToggleToolIgnoreLabelsInSelection, s => s is SelectionToolSetting { IgnoreLabels: true });
        // Partial containment corresponds to SelectionType.Intersection.
        Tool(SetToolPartialContainmentSelection, s => s is SelectionToolSetting { SelectionType: SelectionType.Intersection });
        Tool(SetToolFullContainmentSelection, s => s is SelectionToolSetting { SelectionType: SelectionType.FullContainment });
        // SelectFields holds one value, so at most one of the Always, Smart and Never entries is
        // pressed at a time.
        Tool(SetToolAlwaysSelectFields, s => s is SelectionToolSetting { SelectFields: FieldSelectionType.Always });
        Tool(SetToolSmartSelectFields, s => s is SelectionToolSetting { SelectFields: FieldSelectionType.Smart });
        Tool(SetToolNeverSelectFields, s => s is SelectionToolSetting { SelectFields: FieldSelectionType.Never });
        Tool(SetToolAllowSelectionForPan, s => s is PanToolSetting { AllowSelection: true });
        Tool(SetToolDefaultConnectorDirection, s => s is PathToolSetting { Direction: PathDirectionType.DefaultDirection });
        Tool(SetToolReverseConnectorDirection, s => s is PathToolSetting { Direction: PathDirectionType.ReversedDirection });
        Tool(SetToolPredefinedSize, s => s is ShapeToolSetting { SizeType: DefaultSizeType.Predefined });
        Tool(SetToolSizeByLastElement, s => s is ShapeToolSetting { SizeType: DefaultSizeType.ByLastElement });
        // Each width switch is pressed only on an exact match. A pen width of 3 presses
        // SetToolNormalHandwriting, while a width of 4 presses none of the five.
        foreach (var (action, width) in new[] { (SetToolVeryThinHandwriting, 1), (SetToolThinHandwriting, 2), (SetToolNormalHandwriting, 3), (SetToolThickHandwriting, 5), (SetToolVeryThickHandwriting, 8) })
            Tool(action, s => s is HandwritingToolSetting handwriting && handwriting.PenWidth == width);
    }

    /// <summary>
    /// Binds a switch to a flag of the selected diagram element of type T.
    /// </summary>
    private static void Element<T>(UIActionDefinition action, System.Func<T, bool> isOn)
    {
        // A null argument, a null ContextSelection or an element of another type yields false
        // without calling isOn. The updater is also given CommandExecutedChangeEvent.Instance,
        // from the state-changing events.
        action.StateUpdater = new GeneralBoolStateUpdater(x => x?.ContextSelection?.Element is T element && isOn(element), CommandExecutedChangeEvent.Instance);
    }

    /// <summary>
    /// Binds a switch to one bool read from the application's Properties.Settings.
    /// </summary>
    private static void Setting(UIActionDefinition action, System.Func<Properties.Settings, bool> isOn)
    {
        action.StateUpdater = new ApplicationSettingBoolStateUpdater(isOn);
    }

    /// <summary>
    /// Binds a switch or choice to a test on the ToolSetting in context.
    /// </summary>
    private static void Tool(UIActionDefinition action, System.Func<ToolSetting, bool> isOn)
    {
        action.StateUpdater = new ToolSettingStateUpdater(isOn);
    }

    /// <summary>
    /// Replaces the entry's ribbon item instead of setting its StateUpdater. The ribbon builds a
    /// RibbonNumericUpDown in its place.
    /// </summary>
    private static void NumericBox(UIActionDefinition action, RibbonItemStateUpdater updater)
    {
        // The box spans the whole int range, so no position or size value is clipped. The lambda
        // ignores its argument. Every box the factory builds shares this one updater instance.
        action.RibbonItem = g => new RibbonNumericUpDown { Width = 70, Minimum = int.MinValue, Maximum = int.MaxValue, StateUpdater = updater };
    }

    /// <summary>
    /// Binds a switch to one flag of the diagram's PartSettings.
    /// </summary>
    private static void Diagram(UIActionDefinition action, System.Func<Core.Projecting.PartSettings, bool> shown)
    {
        // The updater passes the diagram, and only its PartSettings reach the shown predicate.
        action.StateUpdater = new DiagramBoolStateUpdater(d => shown(d.PartSettings));
    }
}

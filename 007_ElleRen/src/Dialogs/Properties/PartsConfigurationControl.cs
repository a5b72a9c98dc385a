/*
 * Shows a checklist of which parts of one diagram element are displayed and turns the user's edits
 * into a single command. Setting Element rebuilds the list: nine parts are offered for every
 * element, then further parts are appended according to the interfaces or classes the element's
 * runtime type matches, and each item's starting check state is recorded. GetCommand later
 * compares current check states with those recorded states and asks each changed item's
 * PartSettingItem to build a switch command for the element and its new state. PartSettingItem
 * only holds and invokes that factory delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Commands.SwitchCommands;

namespace ElleRen.Dialogs.Properties;

public partial class PartsConfigurationControl : UserControl
{
    /// <summary>
    /// BindData runs here but returns at once because no element is set yet, so the list stays
    /// empty until Element is assigned.
    /// </summary>
    public PartsConfigurationControl()
    {
        this.InitializeComponent();
        this.BindData();
    }

    /// <summary>
    /// GetCommand passes this element to every command factory, so it must still refer to the bound
    /// element when GetCommand is called.
    /// </summary>
    private IConcreteDiagramElement element;
    /// <summary>
    /// Hidden from designer serialization because the element is runtime data; assigning it
    /// rebuilds the list through BindData.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IConcreteDiagramElement Element
    {
        get
        {
            return this.element;
        }
        set
        {
            this.element = value;
            this.BindData();
        }
    }

    /// <summary>
    /// Baseline check states captured by BindData; GetCommand compares against these, so an item
    /// unchecked and then checked again counts as unchanged and yields no command.
    /// </summary>
    private Dictionary<EnhancedListItem, bool> originalChecks = new Dictionary<EnhancedListItem, bool>();

    /// <summary>
    /// Fills the list for the current element; each item's initial check comes from the matching
    /// display flag on the element, and its factory is kept for GetCommand.
    /// </summary>
    private void BindData()
    {
        // Without an element there are no flags to read, so the list and baseline are left
        // untouched.
        if (this.element == null) return;
        // The localizer is assigned before any item is added, so every item is added with it
        // already in place.
        partsListBox.Localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Parts");
        // Paired with the EndUpdate after the last item; Clear drops any items left from a
        // previous element.
        partsListBox.BeginUpdate();
        partsListBox.Clear();

        // The nine items from here up to the type checks are added for every element. Each factory
        // wraps its argument x in a one-item list and passes v, the requested display state, to
        // the command.
        partsListBox.AddItem(
                new EnhancedListItem("CustomID",
                                        element.IsCustomIdDisplayed,
                                        new PartSettingItem((x, v) => new CustomIdSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("Name",
                                        element.IsNameDisplayed,
                                        new PartSettingItem((x, v) => new NameSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("ParentName",
                                        element.IsParentNameDisplayed,
                                        new PartSettingItem((x, v) => new ParentNameSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("Stereotypes",
                                        element.AreStereotypesDisplayed,
                                        new PartSettingItem((x, v) => new StereotypesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("TaggedValues",
                                        element.AreTaggedValuesDisplayed,
                                        new PartSettingItem((x, v) => new TaggedValuesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("Fields",
                                        element.AreFieldsDisplayed,
                                        new PartSettingItem((x, v) => new FieldsSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("FieldTaggedValues",
                                        element.AreFieldTaggedValuesDisplayed,
                                        new PartSettingItem((x, v) => new FieldTaggedValuesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("SpecialIndicators",
                                        element.AreSpecialIndicatorsDisplayed,
                                        new PartSettingItem((x, v) => new SpecialIndicatorsSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        partsListBox.AddItem(
                new EnhancedListItem("EmptyCompartments",
                                        element.AreEmptyCompartmentsDisplayed,
                                        new PartSettingItem((x, v) => new EmptyCompartmentsSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        // Every type test below is independent, so an element matching several of them gets all
        // matching groups, appended in the order written here.
        var concreteElementWithAttributes = this.element as IConcreteElementWithAttributes;
        if (concreteElementWithAttributes != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("Attributes",
                                        concreteElementWithAttributes.AreAttributesDisplayed,
                                        new PartSettingItem((x, v) => new AttributesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("AttributeVisibility",
                                        concreteElementWithAttributes.IsAttributeVisibilitySignDisplayed,
                                        new PartSettingItem((x, v) => new AttributeVisibilitySwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var concreteElementWithAdditionalAttributes = this.element as IConcreteElementWithAdditionalAttributes;
        if (concreteElementWithAdditionalAttributes != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("AssociationAttributes",
                                        concreteElementWithAdditionalAttributes.AreAssociationAttributesDisplayed,
                                        new PartSettingItem((x, v) => new AssociationAttributesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var concreteElementWithInheritance = this.element as IConcreteElementWithInheritance;
        if (concreteElementWithInheritance != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("InheritedFields",
                                        concreteElementWithInheritance.AreInheritedFieldsDisplayed,
                                        new PartSettingItem((x, v) => new InheritedFieldsSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("SuperElementsNames",
                                        concreteElementWithInheritance.AreSuperElementsNamesDisplayed,
                                        new PartSettingItem((x, v) => new SuperElementsNamesSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var concreteElementWithOperations = this.element as IConcreteElementWithOperations;
        if (concreteElementWithOperations != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("Operations",
                                        concreteElementWithOperations.AreOperationsDisplayed,
                                        new PartSettingItem((x, v) => new OperationsSwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            // This row and the relationship, ERD and use-case rows below use Show...Command types
            // rather than ...SwitchCommand, but they are built with the same list-and-state
            // arguments.
            partsListBox.AddItem(
                new EnhancedListItem("OperationParameters",
                                        concreteElementWithOperations.AreOperationParametersDisplayed,
                                        new PartSettingItem((x, v) => new ShowOperationParametersCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("OperationVisibility",
                                        concreteElementWithOperations.IsOperationVisibilitySignDisplayed,
                                        new PartSettingItem((x, v) => new OperationVisibilitySwitchCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var elementWithOptionalLabels = this.element as IElementWithOptionalLabels;
        if (elementWithOptionalLabels != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("RelationshipTexts",
                                        elementWithOptionalLabels.AreLabelsDisplayed,
                                        new PartSettingItem((x, v) => new ShowLabelsCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        // Tests against concrete classes rather than interfaces, so only ConcreteErdEntity, or a
        // type derived from it, gets these four rows.
        var concreteErdEntity = this.element as ConcreteErdEntity;
        if (concreteErdEntity != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("Nullability",
                                        concreteErdEntity.IsNullabilityDisplayed,
                                        new PartSettingItem((x, v) => new ShowNullabilityCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("Description",
                                        concreteErdEntity.IsDescriptionDisplayed,
                                        new PartSettingItem((x, v) => new ShowDescriptionCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("FieldDescription",
                                        concreteErdEntity.IsFieldDescriptionDisplayed,
                                        new PartSettingItem((x, v) => new ShowFieldDescriptionCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
            partsListBox.AddItem(
                new EnhancedListItem("Data",
                                        concreteErdEntity.IsDataDisplayed,
                                        new PartSettingItem((x, v) => new ShowDataCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }

        // Likewise only ConcreteUmlUseCase, or a type derived from it, gets the extension-points
        // row.
        var concreteUseCase = this.element as ConcreteUmlUseCase;
        if (concreteUseCase != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("ExtensionPoints",
                                        concreteUseCase.AreExtensionPointsDisplayed,
                                        new PartSettingItem((x, v) => new ShowExtensionPointsCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var elementWithSequenceNumber = this.element as IElementWithSequenceNumber;
        if (elementWithSequenceNumber != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("SequenceNumber",
                                        elementWithSequenceNumber.IsSequenceNumberDisplayed,
                                        new PartSettingItem((x, v) => new ShowSequenceNumberCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);
        }
        var concreteUmlClassifier = this.element as IConcreteUmlClassifier;
        if (concreteUmlClassifier != null)
        {
            partsListBox.AddItem(
                new EnhancedListItem("TemplateParameters",
                                        concreteUmlClassifier.AreTemplateParametersDisplayed,
                                        new PartSettingItem((x, v) => new ShowTemplateParametersCommand(new List<IConcreteDiagramElement>() { x }, v))),
                false);

        }
        partsListBox.EndUpdate();
        // Taken only after every item is in the list, so each added item gets a baseline entry
        // holding its check state from binding.
        foreach (EnhancedListItem item in this.partsListBox.Items)
        {
            originalChecks.Add(item, item.IsChecked);
        }
    }

    /// <summary>
    /// Returns one command for all changed parts, or null when none changed. For example, if Name
    /// started checked and Fields unchecked and the user flips both, the result combines
    /// NameSwitchCommand with false and FieldsSwitchCommand with true.
    /// </summary>
    public Command GetCommand()
    {
        var commands = new List<Command>();
        foreach (var item in originalChecks)
        {
            EnhancedListItem key = item.Key;
            // Items whose state equals the baseline are skipped, so unchanged parts produce no
            // command.
            if (key.IsChecked != item.Value)
            {
                // Items whose Tag is not a PartSettingItem are skipped rather than failing.
                var partSettingItem = key.Tag as PartSettingItem;
                if (partSettingItem != null)
                {
                    // The current check state is the value handed to the factory, so the command
                    // sets the part to what the user left it at.
                    var command = partSettingItem.GetCommand(element, key.IsChecked);
                    commands.Add(command);
                }
            }
        }
        // With exactly one change the command is returned unwrapped; with two or more they are
        // grouped under the "SetPartSettings" name; with zero the caller gets null.
        if (commands.Count == 1)
        {
            return commands[0];
        }
        else if (commands.Count > 0)
        {
            return new CombinedCommand("SetPartSettings", commands);
        }
        else return null;
    }

}

/// <summary>
/// Pairs a list item with the factory that turns an element and a desired display state into the
/// matching command.
/// </summary>
public class PartSettingItem
{
    private Func<IConcreteDiagramElement, bool, Command> commandProvider;
    public PartSettingItem(Func<IConcreteDiagramElement, bool, Command> commandProvider)
    {
        this.commandProvider = commandProvider;
    }
    /// <summary>
    /// Simply invokes the stored factory; it keeps no state between calls, so each call builds a
    /// new command.
    /// </summary>
    public Command GetCommand(IConcreteDiagramElement element, bool value)
    {
        return this.commandProvider(element, value);
    }

}

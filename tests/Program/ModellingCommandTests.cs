/*
 * Each test opens a main window on a new class diagram, places and selects one shape (usually a
 * class built by NewSelectedClass), runs catalog commands through the window's
 * ApplicationProcessor as the ribbon would, and checks the model element the shape shows. Most
 * tests then run the Undo command and check that the change is gone. Commands that act on an
 * attribute need a selection that holds the field as well as the shape, so those tests set it with
 * RestoreSelection first. Every window is disposed by its using declaration at the end of its
 * test.
 */
using System.Drawing;
using System.Linq;
using ElleRen;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.RibbonDefinition;
using GarreTix.Ribbon.RibbonControl;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's element and field modelling commands, run as the ribbon runs them on a selected class.
    /// </summary>
    public class ModellingCommandTests
    {
        /// <summary>
        /// Builds a class named "Order" whose attributes follow the given names in order, then
        /// places its shape at fixed bounds and selects it; the returned shape's ModelElement is
        /// this class.
        /// </summary>
        private static ConcreteUmlClass NewSelectedClass(MainForm mainForm, params string[] attributes)
        {
            var umlClass = new UmlClass(mainForm.Project, "Order");
            foreach (var name in attributes)
                umlClass.AddAttribute(new AttributeField(name));
            return RibbonCommandTest.PlaceSelected(mainForm, new ConcreteUmlClass(umlClass) { Bounds = new RectangleF(10, 10, 120, 80) });
        }

        [Fact]
        public void SortingTheAttributesReordersTheClassAndUndoGivesTheFormerOrderBack()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // The order b, c, a differs from both sorted orders, so descending must give c, b, a
            // and the undo must give b, c, a rather than a sorted a, b, c.
            var element = NewSelectedClass(mainForm, "b", "c", "a");

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.SortAttributesByNameDescending.Command);
            Assert.Equal(new[] { "c", "b", "a" }, element.ModelElement.Attributes.Select(x => x.Name));
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(new[] { "b", "c", "a" }, element.ModelElement.Attributes.Select(x => x.Name));
        }

        [Fact]
        public void TheFlagsSwitchTheClassAndItsAttributeAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm, "total");
            var processor = mainForm.ApplicationProcessor;

            // Active runs on the selected class; the selection is then set to the class plus its
            // one attribute so that DerivedField acts on that attribute.
            processor.Execute(UIActionCatalog.Active.Command);
            var attribute = element.ModelElement.Attributes.Single();
            processor.ContextDiagramEditor.Selection.RestoreSelection(new DiagramSelection(new IConcreteDiagramElement[] { element }, new[] { new ConcreteField(element, attribute) }));
            processor.Execute(UIActionCatalog.DerivedField.Command);
            Assert.True(element.ModelElement.IsActive);
            Assert.True(element.ModelElement.Attributes.Single().IsDerived);
            // Two commands ran, so two undos are needed before both flags are checked as false.
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.False(element.ModelElement.IsActive);
            Assert.False(element.ModelElement.Attributes.Single().IsDerived);
        }

        [Fact]
        public void AStereotypeOfTheDropDownIsAppliedToTheSelectedClassAndTakenOffAgain()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm);
            var stereotype = new Stereotype("entity");

            // The same command with the same stereotype runs twice: the first run adds the
            // stereotype and the second takes it off again.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ElementStereotypes.Command, new CommandArgument(stereotype));
            Assert.Contains(stereotype, element.ModelElement.Stereotypes);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ElementStereotypes.Command, new CommandArgument(stereotype));
            Assert.DoesNotContain(stereotype, element.ModelElement.Stereotypes);
        }

        [Fact]
        public void TheSelectedElementBecomesAnActiveFieldOfTheDiagramUntilTheyAreCleared()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var diagram = processor.ContextDiagram;

            // The command runs twice on the same selection, yet the diagram holds only one active
            // field, which names the shape's Iid.
            processor.Execute(UIActionCatalog.AddActiveField.Command);
            processor.Execute(UIActionCatalog.AddActiveField.Command);
            Assert.Equal(element.Iid, Assert.Single(diagram.ActiveFields).ElementIid);
            processor.Execute(UIActionCatalog.ClearActiveFields.Command);
            Assert.Empty(diagram.ActiveFields);
            // The undo reverts only the clearing, so the single active field comes back.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Single(diagram.ActiveFields);
        }

        [Fact]
        public void TheRelationshipsThatTheDiagramDoesNotShowJoinItWithTheElementsTheyLeadTo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var general = new UmlClass(mainForm.Project, "Document");
            // The superclass and the generalization exist only in the model; neither is placed on
            // the diagram.
            var generalization = new UmlGeneralization(mainForm.Project, "") { FromItem = element.ModelElement, ToItem = general };

            // AddMissingRelationships leaves the generalization off the diagram, since the class
            // it leads to is not shown there.
            processor.Execute(UIActionCatalog.AddMissingRelationships.Command);
            Assert.False(processor.ContextDiagram.Contains(generalization));
            // AutoResolveRelationships brings in both the superclass and the generalization, and
            // the undo takes the superclass out again.
            processor.Execute(UIActionCatalog.AutoResolveRelationships.Command);
            Assert.True(processor.ContextDiagram.Contains(general));
            Assert.True(processor.ContextDiagram.Contains(generalization));
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.False(processor.ContextDiagram.Contains(general));
        }

        [Fact]
        public void TheSelectedAttributeGetsAGetterAndASetterOfItsType()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm, "total");
            var processor = mainForm.ApplicationProcessor;
            var attribute = element.ModelElement.Attributes.Single();
            // The attribute is given the type int so that the getter's return type can be checked.
            attribute.Type = new ElleRen.Core.Projecting.Types.UmlType("int");
            processor.ContextDiagramEditor.Selection.RestoreSelection(new DiagramSelection(new IConcreteDiagramElement[] { element }, new[] { new ConcreteField(element, attribute) }));

            // Run twice, the command still yields one pair: "total" becomes getTotal, returning
            // int, and setTotal, taking a parameter named total.
            processor.Execute(UIActionCatalog.AddGetterAndSetterToAttribute.Command);
            processor.Execute(UIActionCatalog.AddGetterAndSetterToAttribute.Command);
            Assert.Equal(new[] { "getTotal", "setTotal" }, element.ModelElement.Operations.Select(x => x.Name));
            Assert.Equal("int", element.ModelElement.Operations[0].ReturnType.Name);
            Assert.Equal("total", element.ModelElement.Operations[1].Parameters.Single().Name);
            // A single undo removes both operations.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(element.ModelElement.Operations);
        }

        [Fact]
        public void TheAbstractFlagOfTheClassIsKeptWhenTheProjectIsSavedAndOpened()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var element = NewSelectedClass(mainForm);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Abstract.Command);

            Assert.True(element.ModelElement.IsAbstract);
            // Reopened yields the class shape after the project has been saved and opened again,
            // so its abstract flag must come from the saved file.
            Assert.True(RibbonCommandTest.Reopened<ConcreteUmlClass>(mainForm).ModelElement.IsAbstract);
        }

        [Fact]
        public void AnItemOfTheElementModifiersDropDownSetsItsPropertyOfTheSelectedElement()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // A SysML item usage is the selected element here, because IsReadOnly is the modifier
            // under test.
            var element = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteSysMLItem(new SysMLItemUsage(mainForm.Project, "wheel")) { Bounds = new RectangleF(10, 10, 120, 80) });

            // the drop-down's item, clicked in the ribbon, runs the drop-down's command with the item's arguments
            int version = -1;
            // The provider's items carry the property name as their first argument; the one naming
            // IsReadOnly is picked.
            var data = UIActionCatalog.ElementModifiers.ItemsProvider(mainForm).GetData(ref version, 96)
                .Single(x => ((CommandArgument[])x.Data)[0].Data as string == nameof(SysMLItemUsage.IsReadOnly));
            var item = DataItemToRibbonItemConverter.Convert(data);
            // The item is given a drop-down owner whose tag holds the ElementModifiers definition,
            // so that the ribbon's click handler reaches the drop-down's command through it.
            item.Owner = new RibbonDropDownButton("ElementModifiers") { Tag = new RibbonItemDefinition("ElementModifiers", "", UIActionCatalog.ElementModifiers) };
            mainForm.GetRibbon().OnRibbonMenuItemClick(new MenuItemEventArgs(item));
            Assert.True(element.ModelElement.IsReadOnly);
        }

        [Fact]
        public void TheInheritedFieldsSwitchListsTheSuperclassAttributesInTheSubclassUntilUndone()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // The subclass keeps its own attribute "number"; "title" belongs to the superclass and
            // reaches the subclass only through the model-only generalization.
            var element = NewSelectedClass(mainForm, "number");
            var general = new UmlClass(mainForm.Project, "Document");
            general.AddAttribute(new AttributeField("title"));
            new UmlGeneralization(mainForm.Project, "") { FromItem = element.ModelElement, ToItem = general };
            var processor = mainForm.ApplicationProcessor;

            processor.Execute(UIActionCatalog.ToggleInheritedFields.Command);
            // Once the switch is on, the subclass lists its own attribute first and the inherited
            // one after it.
            Assert.Equal(new[] { "number", "title" }, ListedAttributes(element, processor.ContextDiagram));
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(new[] { "number" }, ListedAttributes(element, processor.ContextDiagram));
        }

        /// <summary>The attributes that the class's compartment lists, top to bottom, once the diagram is drawn.</summary>
        private static string[] ListedAttributes(ConcreteUmlClass element, Diagram diagram)
        {
            // Exporting the diagram to a bitmap draws it and so sets each field's bounds; the
            // bitmap itself is not needed and is disposed at once.
            new PngDiagramExporter(diagram).GetBitmap().Dispose();
            // Ordering the attribute fields by their top edge gives the order in which the
            // compartment shows them.
            return element.Fields.Where(x => x.Field is AttributeField).OrderBy(x => x.Bounds.Y).Select(x => ((AttributeField)x.Field).Name).ToArray();
        }
    }
}

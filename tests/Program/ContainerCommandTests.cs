/*
 * These tests check that ribbon commands rebuild the model behind the selected diagram elements,
 * running each command through the main window's application processor and then checking undo or a
 * project file written and read back. Each test builds its own main window with a new project and
 * an open diagram, and places elements on that window's context diagram. It selects elements in
 * the context diagram editor and executes a catalog command. It then checks the diagram's
 * elements, the project's elements or the reloaded file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's entries that remake the model of the selected elements, run through the main
    /// window's command processor as the ribbon runs them.
    /// </summary>
    public class ContainerCommandTests
    {
        /// <summary>
        /// Sets the Standard edition before the main window is constructed and runs NewProject so
        /// there is a project to edit; the window is returned undisposed, and every caller owns it
        /// through a using declaration.
        /// </summary>
        private static MainForm NewProject()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            return mainForm;
        }

        /// <summary>
        /// An entity relationship diagram, opened from the project (the edition adds none from the ribbon).
        /// </summary>
        private static MainForm NewEntityRelationshipDiagram()
        {
            var mainForm = NewProject();
            var folder = new Folder(mainForm.Project);
            // The folder is added to the project before the diagram goes into it, and the diagram
            // is then opened so it becomes the processor's ContextDiagram, which Place and the
            // selection calls depend on.
            mainForm.Project.Execute(new AddFolderCommand(mainForm.Project, folder));
            var diagram = new EntityRelationshipDiagram(folder);
            mainForm.Project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            mainForm.ApplicationProcessor.Execute(DialogCommandCatalog.OpenDiagram, new CommandArgument(diagram.Uid));
            return mainForm;
        }

        /// <summary>
        /// Gives the element a 120 by 80 box at the given x and y 20, then creates it on the
        /// processor's current context diagram, so a diagram must already be open; x 20 and x 400
        /// give boxes spanning 20 to 140 and 400 to 520, which don't overlap.
        /// </summary>
        private static T Place<T>(MainForm mainForm, T element, float x) where T : IConcreteDiagramElement
        {
            element.Bounds = new RectangleF(x, 20, 120, 80);
            mainForm.Project.Execute(new CreateCommand(element, mainForm.ApplicationProcessor.ContextDiagram, ElementProjectVisibility.Project));
            return element;
        }

        private static ConcreteErdEntity Entity(MainForm mainForm, string name, float x)
        {
            var entity = new ErdEntity(mainForm.Project, name);
            // The single primary key "Id" is what the association test later finds copied into the
            // association entity.
            entity.AddAttribute(new ErdEntityAttribute("Id") { IsPrimaryKey = true });
            return Place(mainForm, new ConcreteErdEntity(entity), x);
        }

        [Fact]
        public void AManyToManyRelationshipGivesWayToAnAssociationEntityKeyedByBothEntitiesAndUndoes()
        {
            using var mainForm = NewEntityRelationshipDiagram();
            var processor = mainForm.ApplicationProcessor;
            var diagram = Assert.IsType<EntityRelationshipDiagram>(processor.ContextDiagram);
            var order = Entity(mainForm, "Order", 20);
            var product = Entity(mainForm, "Product", 400);
            // Both ends are many (0..* at the start, 1..* at the end), making this the
            // many-to-many relation that the association command replaces.
            var manyToMany = new ErdRelation(mainForm.Project, "") { StartMultiplicity = "0..*", EndMultiplicity = "1..*" };
            var connector = new ConcreteErdRelation(manyToMany) { FromItem = order, ToItem = product };
            mainForm.Project.Execute(new CreateCommand(connector, diagram, ElementProjectVisibility.Project));
            // The command acts on the selection, so only the connector is selected.
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)connector }.ToList());

            processor.Execute(UIActionCatalog.CreateAssociationEntity.Command);

            // The association entity is found as the one concrete entity on the diagram other than
            // the two placed ones.
            var association = Assert.Single(diagram.AllElements.OfType<ConcreteErdEntity>().Except(new[] { order, product })).ModelElement;
            Assert.Equal("OrderProduct", association.Name);
            // both keys, the second named after its entity, are the association entity's key and foreign keys
            Assert.Equal(new[] { "Id", "ProductId" }, association.Attributes.Select(a => a.Name));
            Assert.All(association.Attributes, a => Assert.True(a.IsPrimaryKey && a.IsForeignKey));
            Assert.DoesNotContain(connector, diagram.AllElements);
            Assert.DoesNotContain(manyToMany, mainForm.Project.Elements);
            var relations = diagram.AllElements.OfType<ConcreteErdRelation>().ToList();
            // The single connector is replaced by exactly two relations, one from each original
            // entity.
            Assert.Equal(2, relations.Count);
            // each entity is the one side; the many side keeps the multiplicity that the far entity had
            var fromOrder = relations.Single(r => r.FromItem == order).ModelElement;
            var fromProduct = relations.Single(r => r.FromItem == product).ModelElement;
            // Traced for Order: start is "1", and end "1..*" is the end multiplicity the removed
            // relation had at Product; for Product the end is "0..*", the old start multiplicity
            // at Order.
            Assert.Equal(new[] { "1", "1..*" }, new[] { fromOrder.StartMultiplicity, fromOrder.EndMultiplicity });
            Assert.Equal(new[] { "1", "0..*" }, new[] { fromProduct.StartMultiplicity, fromProduct.EndMultiplicity });
            // The attribute at index 1, "ProductId", is the target of the single attribute pair in
            // Product's relation.
            Assert.Same(association.Attributes[1], Assert.Single(fromProduct.AttributePairs).ToAttribute);
            Assert.All(relations, r => Assert.Same(association, r.ToItem.ModelElement));

            processor.Execute(UIActionCatalog.Undo.Command);
            // One undo reverses the whole command: the diagram holds exactly the three original
            // elements in OrderIndex order, and the removed relation is back in the project.
            Assert.Equal(new IConcreteDiagramElement[] { order, product, connector }, diagram.AllElements.OrderBy(e => e.OrderIndex));
            Assert.Contains(manyToMany, mainForm.Project.Elements);
        }

        [Fact]
        public void AnElementThatSharesItsModelElementTakesACopyOfItsOwnAndUndoes()
        {
            using var mainForm = NewProject();
            // NewProject opens no diagram, so this action adds a class diagram and makes it the
            // context diagram for Place.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var processor = mainForm.ApplicationProcessor;
            var shared = new UmlClass(mainForm.Project, "Customer");
            var first = Place(mainForm, new ConcreteUmlClass(shared), 20);
            // Two concrete classes share one UmlClass, placed at x 20 and x 300.
            var second = Place(mainForm, new ConcreteUmlClass(shared), 300);
            // Only the second element is selected, so only it should take a copy.
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)second }.ToList());

            processor.Execute(UIActionCatalog.MakeIndependentModel.Command);

            var copy = second.ModelElement;
            Assert.NotSame(shared, copy);
            Assert.Equal("Customer", copy.Name);
            Assert.NotEqual(shared.Uid, copy.Uid);
            Assert.Contains(copy, mainForm.Project.Elements);
            // After the command, each model element lists exactly one concrete element.
            Assert.Equal(new IConcreteDiagramElement[] { second }, copy.ConcreteElements);
            Assert.Equal(new IConcreteDiagramElement[] { first }, shared.ConcreteElements);

            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Same(shared, second.ModelElement);
            Assert.DoesNotContain(copy, mainForm.Project.Elements);
        }

        [Fact]
        public void TheSelectedContainersNestedElementsAreLaidOutInALineRoundTheFirstOrOverlappingAndUndo()
        {
            using var mainForm = NewProject();
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var activity = Place(mainForm, new ConcreteUmlActivity(new UmlActivity(mainForm.Project, "Ordering")), 0);
            // Place gave the activity a 120 by 80 box; it is enlarged to 800 by 600 so the four
            // classes at x 20, 150, 280 and 410 lie inside it.
            activity.Bounds = new RectangleF(0, 0, 800, 600);
            var classes = new[] { "Order", "Line", "Product", "Customer" }.Select((name, i) => Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, name)), 20 + 130 * i)).ToList();
            classes.ForEach(x => x.Container = activity);
            // Bounds are recorded after the classes join the container, and compared after all
            // three undos.
            var before = classes.Select(x => x.Bounds).ToList();
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)activity }.ToList());
            // The centre of a class's bounds; for bounds (20, 20, 120, 80) it is (80, 60).
            PointF Center(ConcreteUmlClass x) => new PointF(x.Bounds.X + x.Bounds.Width / 2, x.Bounds.Y + x.Bounds.Height / 2);

            // a line: one middle line, the centres evenly apart
            processor.Execute(UIActionCatalog.LinearContainerLayout.Command);
            Assert.Single(classes.Select(x => Center(x).Y).Distinct());
            // Pairs each class after the first with the one before it; the horizontal gaps are
            // rounded to two decimals so that floating point noise doesn't make equal gaps
            // distinct.
            Assert.Single(classes.Skip(1).Select((x, i) => Math.Round(Center(x).X - Center(classes[i]).X, 2)).Distinct());

            // the first in the middle of the others, which stand round it
            processor.Execute(UIActionCatalog.RadialContainerLayout.Command);
            // Compared to one decimal place, since the others' average centre is computed from
            // floats.
            Assert.Equal(Center(classes[0]).X, classes.Skip(1).Average(x => Center(x).X), 1);
            Assert.Equal(Center(classes[0]).Y, classes.Skip(1).Average(x => Center(x).Y), 1);
            Assert.DoesNotContain(classes.Skip(1), x => x.Bounds.IntersectsWith(classes[0].Bounds));

            // as sets of a Venn diagram, each over all the others
            processor.Execute(UIActionCatalog.VennContainerLayout.Command);
            // Every pair of classes is checked, each class with itself included.
            Assert.All(classes, a => Assert.All(classes, b => Assert.True(a.Bounds.IntersectsWith(b.Bounds))));

            // Each of the three layout commands is undone by one undo, newest first.
            foreach (var _ in Enumerable.Range(0, 3))
                processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(before, classes.Select(x => x.Bounds));
        }

        [Fact]
        public void TheContainersLayoutSetFromTheRibbonIsKeptByTheProjectFileWithItsSettings()
        {
            using var mainForm = NewProject();
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var activity = Place(mainForm, new ConcreteUmlActivity(new UmlActivity(mainForm.Project, "Ordering")), 0);
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)activity }.ToList());
            processor.Execute(UIActionCatalog.StackContainerLayout.Command);
            // The direction command is run while the activity, now given a stack layout, is still
            // selected.
            processor.Execute(UIActionCatalog.SetLeftToRightDirection.Command);

            // A Guid in the file name keeps the temporary project file from clashing with another
            // run's; the file is deleted as soon as it is read.
            string path = Path.Combine(Path.GetTempPath(), "project-" + Guid.NewGuid() + ".simp");
            new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(path);
            // The activity is looked up across every diagram of the reloaded project, and exactly
            // one is expected.
            var read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load().GetAllDiagrams().SelectMany(d => d.AllElements).OfType<ConcreteUmlActivity>().Single();
            File.Delete(path);

            var layout = Assert.IsType<StackLayout>(read.ContainerLayout);
            Assert.Equal(ElleRen.Core.DiagramItems.Layouts.FlowDirection.LeftToRight, layout.Direction);
            // the layout arranges the reopened container's own elements
            Assert.Same(read, layout.Container.Specification);
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's commands of whole diagrams, layers, views, change tracking and presentations,
    /// run through the main window's processor as the ribbon runs them.
    /// </summary>
    public class DiagramCommandTests
    {
        private static ConcreteUmlClass AddClass(Project project, Diagram diagram, string name, float x)
        {
            var element = new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = new RectangleF(x, 20, 100, 60) };
            project.Execute(new CreateCommand(element, diagram, ElementProjectVisibility.Project));
            return element;
        }

        /// <summary>Two linked classes and a third one apart, on a new class diagram.</summary>
        private static (Diagram, ConcreteUmlClass, ConcreteUmlClass, ConcreteUmlRelation, ConcreteUmlClass) NewDiagram(MainForm mainForm)
        {
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            var order = AddClass(project, diagram, "Order", 0);
            var line = AddClass(project, diagram, "Line", 300);
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "lines")) { FromItem = order, ToItem = line };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            return (diagram, order, line, association, AddClass(project, diagram, "Customer", 600));
        }

        [Fact]
        public void NewDiagramBySelectionShowsTheSelectionOnANewDiagramAndSplitDiagramParts()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, line, association, customer) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order, line });

            // the new diagram shows the two classes and the association between them, as the same model elements
            processor.Execute(UIActionCatalog.NewDiagramBySelection.Command);
            var copy = project.GetAllDiagrams().Single(d => d != diagram);
            Assert.IsType(diagram.GetType(), copy);
            Assert.Equal(new IModelElement[] { order.ModelElement, line.ModelElement, association.ModelElement }.OrderBy(x => x.Name), copy.Elements.OrderBy(x => x.Name));
            var copiedRelation = Assert.Single(copy.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Contains(copiedRelation.FromItem, copy.AllElements);
            Assert.Same(diagram, order.ParentDiagram);
            Assert.Same(copy, copiedRelation.FromItem.ParentDiagram);
            Assert.Equal(4, diagram.AllElements.Count());
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Single(project.GetAllDiagrams());

            // the linked pair and the lone class go to a diagram each, in place of the diagram
            processor.Execute(UIActionCatalog.SplitDiagram.Command);
            var parts = project.GetAllDiagrams();
            Assert.DoesNotContain(diagram, parts);
            Assert.Equal(new[] { 1, 3 }, parts.Select(d => d.AllElements.Count()).OrderBy(x => x));
        }

        [Fact]
        public void MoveToLayerTakesTheSelectionToTheActiveLayerAndMergeLayersJoinsThemUndoably()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, _, _, _) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.AddLayer.Command);
            var layer = diagram.Layers[1];
            diagram.CurrentLayer = layer;
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });

            processor.Execute(UIActionCatalog.MoveToLayer.Command);
            Assert.Same(layer, order.Layer);
            processor.Execute(UIActionCatalog.MergeLayers.Command);
            Assert.Single(diagram.Layers);
            Assert.Equal(4, diagram.AllElements.Count());
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(2, diagram.Layers.Count);
        }

        [Fact]
        public void HidingAKindAndAFilterHideElementsUntilAllAreShownAgain()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, line, association, customer) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;

            processor.Execute(UIActionCatalog.HideRelations.Command);
            Assert.True(association.IsFilteredOut);
            Assert.False(order.IsFilteredOut);
            processor.Execute(UIActionCatalog.ShowAllElements.Command);
            Assert.DoesNotContain(diagram.AllElements, x => x.IsFilteredOut);

            // a filter chosen in the filters list shows only what it matches
            processor.Execute(UIActionCatalog.Filters.Command, new CommandArgument(new CustomFilter("Orders") { Filter = new NameFilter("Order") }));
            Assert.False(order.IsFilteredOut);
            Assert.True(line.IsFilteredOut && customer.IsFilteredOut);
        }

        [Fact]
        public void TrackedChangesAreRejectedForTheSelectionAndAcceptedForAll()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (_, order, line, _, _) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            processor.Execute(UIActionCatalog.TrackChanges.Command);
            foreach (var (element, name) in new[] { (order, "Invoice"), (line, "Item") })
                project.Execute(new SetPropertiesCommand(element.ModelElement, new PropertiesEditorResult(new Dictionary<string, object> { { "Name", name } })));
            Assert.Equal(ChangeTrackingState.Changed, order.ModelElement.ChangeTrackingState);

            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });
            processor.Execute(UIActionCatalog.RejectChanges.Command);
            Assert.Equal("Order", order.ModelElement.Name);
            processor.Execute(UIActionCatalog.AcceptAllChanges.Command);
            Assert.Equal("Item", line.ModelElement.Name);
            Assert.Equal(ChangeTrackingState.Unchanged, line.ModelElement.ChangeTrackingState);
        }

        [Fact]
        public void APresentationsSlideTakesItsTransitionAndAnimationsFromTheRibbon()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            processor.Execute(UIActionCatalog.AddPresentation.Command);
            var folder = Assert.Single(project.GetAllFolders(), f => f.FolderType == FolderType.Presentation);

            var slide = new Slide(folder) { Name = "Intro" };
            project.Execute(new AddNewDiagramCommand(folder, slide, false));
            processor.Navigate(slide);
            Assert.Same(slide, processor.ContextDiagram);
            var title = AddClass(project, slide, "Title", 0);
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { title });

            processor.Execute(UIActionCatalog.TransitionEffectGallery.Command, new CommandArgument(TransitionEffectType.Zoom));
            processor.Execute(UIActionCatalog.SlowTransitionEffect.Command);
            processor.Execute(UIActionCatalog.AnimationEffectGallery.Command, new CommandArgument(AnimationType.Fade));
            Assert.Equal(TransitionEffectType.Zoom, slide.TransitionEffect.Type);
            Assert.Equal(2000, slide.TransitionEffect.DurationInMS);
            Assert.Same(title, Assert.Single(Assert.Single(slide.Animations).AnimatedElements));
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(slide.Animations);
            Assert.Equal(1000, slide.TransitionEffect.DurationInMS);
        }
    }
}

/*
 * Drives whole-diagram ribbon commands through the main window's command processor, as the ribbon
 * would, and checks the resulting project. Most tests start from `NewDiagram`, which builds a
 * fresh project with a class diagram. That diagram holds two linked classes, their association and
 * a lone class. Tests then set a selection on the context diagram's editor, run catalog commands,
 * and check the diagrams, layers, filters, change-tracking states or slide settings. Several tests
 * also undo, and the presentation and mock-up tests save the project to a temporary file and read
 * it back. The last test types into the diagram's value box by sending window messages to the text
 * box's `WndProc` through reflection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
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
        /// <summary>
        /// Creates a 100×60 class at (x, 20) and places it on the diagram through `project.Execute`
        /// with a `CreateCommand`, rather than adding it to the diagram directly. With the x values
        /// used below (0, 300, 600), the classes never overlap.
        /// </summary>
        private static ConcreteUmlClass AddClass(Project project, Diagram diagram, string name, float x)
        {
            var element = new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = new RectangleF(x, 20, 100, 60) };
            project.Execute(new CreateCommand(element, diagram, ElementProjectVisibility.Project));
            return element;
        }

        /// <summary>Two linked classes and a third one apart, on a new class diagram.</summary>
        private static (Diagram, ConcreteUmlClass, ConcreteUmlClass, ConcreteUmlRelation, ConcreteUmlClass) NewDiagram(MainForm mainForm)
        {
            // `NewProject` must run first so that the class-diagram command adds its diagram to an
            // empty project. `ContextDiagram` is read only after that, so it is the diagram just
            // created.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            var order = AddClass(project, diagram, "Order", 0);
            var line = AddClass(project, diagram, "Line", 300);
            // The association links Order to Line only. Customer, added last, is unlinked, which
            // gives the diagram four elements: three classes and one relation.
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "lines")) { FromItem = order, ToItem = line };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            // The tuple is (diagram, Order, Line, association, Customer), the order the tests
            // deconstruct it in.
            return (diagram, order, line, association, AddClass(project, diagram, "Customer", 600));
        }

        [Fact]
        public void NewDiagramBySelectionShowsTheSelectionOnANewDiagramAndSplitDiagramParts()
        {
            // Each test sets the edition before building the `MainForm`, and builds its own
            // window, disposed by the `using` declaration.
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, line, association, customer) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            // Only the two classes are selected, not the association between them.
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order, line });

            // the new diagram shows the two classes and the association between them, as the same model elements
            processor.Execute(UIActionCatalog.NewDiagramBySelection.Command);
            // The new diagram is picked as the one that is not the original, since the project now
            // holds exactly two.
            var copy = project.GetAllDiagrams().Single(d => d != diagram);
            Assert.IsType(diagram.GetType(), copy);
            // Both sides are sorted by name because the copy's element order is not what is being
            // checked. The association appears even though only its two ends were selected.
            Assert.Equal(new IModelElement[] { order.ModelElement, line.ModelElement, association.ModelElement }.OrderBy(x => x.Name), copy.Elements.OrderBy(x => x.Name));
            var copiedRelation = Assert.Single(copy.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Contains(copiedRelation.FromItem, copy.AllElements);
            // The original concrete class still belongs to the first diagram, while the copy's
            // relation end belongs to the new one. The copy therefore holds new diagram elements
            // that share the same model elements.
            Assert.Same(diagram, order.ParentDiagram);
            Assert.Same(copy, copiedRelation.FromItem.ParentDiagram);
            // The source diagram keeps all four elements after the copy.
            Assert.Equal(4, diagram.AllElements.Count());
            processor.Execute(UIActionCatalog.Undo.Command);
            // A single undo removes the whole new diagram, leaving only the original before the
            // split is tried.
            Assert.Single(project.GetAllDiagrams());

            // the linked pair and the lone class go to a diagram each, in place of the diagram
            processor.Execute(UIActionCatalog.SplitDiagram.Command);
            var parts = project.GetAllDiagrams();
            Assert.DoesNotContain(diagram, parts);
            // The pieces hold 1 element (Customer) and 3 (Order, Line and the association). They
            // are sorted so the order the diagrams are created in does not matter.
            Assert.Equal(new[] { 1, 3 }, parts.Select(d => d.AllElements.Count()).OrderBy(x => x));
        }

        [Fact]
        public void AClassDiagramIsConvertedToAnEntityRelationshipDiagramAndBack()
        {
            MainWindowTests.StartBehindTheChecks();
            // This test runs in the Professional edition, unlike the others, which use Standard.
            ApplicationInfo.Edition = ApplicationEdition.Professional;
            using var mainForm = new MainForm();
            var (diagram, order, _, association, _) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            ((UmlClass)order.ModelElement).AddAttribute(new AttributeField("number"));
            ((UmlAssociation)association.ModelElement).EndRole.Multiplicity = "0..*";

            // the classes become entities with their attributes, the association a relationship, at the same places
            processor.Execute(UIActionCatalog.ConvertToEntityRelationshipDiagram.Command);
            // The conversion adds a new diagram and keeps the class diagram, so the project then
            // holds two diagrams.
            var erd = Assert.IsType<EntityRelationshipDiagram>(project.GetAllDiagrams().Single(d => d != diagram));
            var entity = Assert.Single(erd.AllElements, e => e.Name == "Order");
            // The entity keeps the class's rectangle unchanged.
            Assert.Equal(order.Bounds, entity.Bounds);
            Assert.Equal("number", Assert.Single(((ErdEntity)entity.ModelElement).Attributes).Name);
            var relation = Assert.IsType<ErdRelation>(Assert.Single(erd.AllElements.OfType<ConcreteRelation>()).ModelElement);
            // The association end's multiplicity "0..*" becomes the ERD relation's end
            // multiplicity.
            Assert.Equal("0..*", relation.EndMultiplicity);
            // The relation's source is the model entity made from Order, not a concrete diagram
            // element.
            Assert.Same(entity.ModelElement, relation.FromItem);

            // and back: a class diagram of three classes and the association
            processor.Navigate(erd);
            processor.Execute(UIActionCatalog.ConvertToUmlClassDiagram.Command);
            // The class diagram made from the ERD is picked as the class diagram other than the
            // original.
            var classes = project.GetAllDiagrams().OfType<UmlClassDiagram>().Single(d => d != diagram);
            // Four elements: three classes and one association, so the converted ERD held as many.
            Assert.Equal(4, classes.AllElements.Count());
            Assert.Equal("0..*", ((UmlAssociation)classes.AllElements.OfType<ConcreteRelation>().Single().ModelElement).EndRole.Multiplicity);
            processor.Execute(UIActionCatalog.Undo.Command);
            // The undo removes only the second conversion, leaving the first class diagram and the
            // ERD.
            Assert.Equal(2, project.GetAllDiagrams().Count);
        }

        [Fact]
        public void AChenDiagramsEntitiesTakeTheirJoinedAttributesIntoTheEntityRelationshipDiagram()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.NewProject.Command);
            var project = mainForm.Project;
            // The Chen diagram is put in a folder of its own, and the new ERD is looked up in that
            // same folder later.
            var folder = new Folder(project);
            project.Execute(new AddFolderCommand(project, folder));
            var chen = new ChenEntityRelationshipDiagram(folder) { Name = "Shop" };
            project.Execute(new AddNewDiagramCommand(folder, chen, false));
            // A local helper that places each Chen element on the Chen diagram through a
            // `CreateCommand` and returns it, so later lines can use it as a connector or
            // relationship end.
            IConcreteDiagramElement Add(IConcreteDiagramElement element)
            {
                project.Execute(new CreateCommand(element, chen, ElementProjectVisibility.Project));
                return element;
            }
            var customer = Add(new ConcreteErdChenEntity(new ErdChenEntity(project, "Customer"), new RectangleF(0, 0, 100, 50)));
            var order = Add(new ConcreteErdChenEntity(new ErdChenEntity(project, "Order"), new RectangleF(300, 0, 100, 50)));
            // A key-type attribute, which the conversion turns into a primary-key attribute.
            var id = Add(new ConcreteErdChenAttribute(new ErdChenAttribute(project, "id") { AttributeType = ErdChenAttributeType.Key }, new RectangleF(0, 100, 60, 30)));
            // The connector joins the key attribute to Customer. That join is what makes "id" one
            // of Customer's attributes in the ERD.
            Add(new ConcreteErdChenAttributeConnector(new ErdChenAttributeConnector(project, "")) { FromItem = customer, ToItem = id });
            Add(new ConcreteErdChenRelationship(new ErdChenRelationship(project, "places")) { FromItem = customer, ToItem = order });

            // the standard edition opens no Chen diagram, so the conversion that the ribbon's command runs is run on it directly
            project.Execute(ElleRen.Core.Converting.DiagramConvertor.ChenToEntityRelationshipDiagram(chen));
            var erd = Assert.IsType<EntityRelationshipDiagram>(Assert.Single(folder.Diagrams, d => d != chen));
            var entity = (ErdEntity)erd.AllElements.Single(e => e.Name == "Customer").ModelElement;
            // Customer gets exactly one attribute, the joined "id", marked as primary key.
            Assert.True(Assert.Single(entity.Attributes).IsPrimaryKey);
            // The Chen relationship becomes the ERD's only relation and keeps its name.
            Assert.Equal("places", Assert.Single(erd.AllElements.OfType<ConcreteRelation>()).Name);
        }

        [Fact]
        public void MoveToLayerTakesTheSelectionToTheActiveLayerAndMergeLayersJoinsThemUndoably()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, _, _, _) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.AddLayer.Command);
            // Index 1 is the layer just added, after the diagram's initial layer at index 0.
            var layer = diagram.Layers[1];
            // Making the new layer current is what gives `MoveToLayer` its target.
            diagram.CurrentLayer = layer;
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });

            processor.Execute(UIActionCatalog.MoveToLayer.Command);
            Assert.Same(layer, order.Layer);
            processor.Execute(UIActionCatalog.MergeLayers.Command);
            // Merging leaves one layer and keeps all four elements.
            Assert.Single(diagram.Layers);
            Assert.Equal(4, diagram.AllElements.Count());
            processor.Execute(UIActionCatalog.Undo.Command);
            // The undo brings back both layers.
            Assert.Equal(2, diagram.Layers.Count);
        }

        [Fact]
        public void HidingAKindAndAFilterHideElementsUntilAllAreShownAgain()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (diagram, order, line, association, customer) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;

            processor.Execute(UIActionCatalog.HideRelations.Command);
            // Hiding relations filters out only the association. The classes stay visible.
            Assert.True(association.IsFilteredOut);
            Assert.False(order.IsFilteredOut);
            processor.Execute(UIActionCatalog.ShowAllElements.Command);
            Assert.DoesNotContain(diagram.AllElements, x => x.IsFilteredOut);

            // a filter chosen in the filters list shows only what it matches
            processor.Execute(UIActionCatalog.Filters.Command, new CommandArgument(new CustomFilter("Orders") { Filter = new NameFilter("Order") }));
            Assert.False(order.IsFilteredOut);
            // Only Order matches the name filter for "Order", so Line and Customer are filtered
            // out.
            Assert.True(line.IsFilteredOut && customer.IsFilteredOut);
        }

        [Fact]
        public void TrackedChangesAreRejectedForTheSelectionAndAcceptedForAll()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            var (_, order, line, _, _) = NewDiagram(mainForm);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            // Tracking is switched on before the renames, so they are recorded as changes.
            processor.Execute(UIActionCatalog.TrackChanges.Command);
            foreach (var (element, name) in new[] { (order, "Invoice"), (line, "Item") })
                project.Execute(new SetPropertiesCommand(element.ModelElement, new PropertiesEditorResult(new Dictionary<string, object> { { "Name", name } })));
            Assert.Equal(ChangeTrackingState.Changed, order.ModelElement.ChangeTrackingState);

            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });
            // Rejecting acts only on the selected Order and puts its old name back.
            processor.Execute(UIActionCatalog.RejectChanges.Command);
            Assert.Equal("Order", order.ModelElement.Name);
            processor.Execute(UIActionCatalog.AcceptAllChanges.Command);
            // Accepting all keeps Line's new name, "Item", and clears its changed state.
            Assert.Equal("Item", line.ModelElement.Name);
            Assert.Equal(ChangeTrackingState.Unchanged, line.ModelElement.ChangeTrackingState);
        }

        [Fact]
        public void APresentationsSlideTakesItsTransitionAndAnimationsFromTheRibbon()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            processor.Execute(UIActionCatalog.AddPresentation.Command);
            // Adding a presentation creates exactly one folder of the presentation kind, and the
            // slide is placed in it.
            var folder = Assert.Single(project.GetAllFolders(), f => f.FolderType == FolderType.Presentation);

            var slide = new Slide(folder) { Name = "Intro" };
            project.Execute(new AddNewDiagramCommand(folder, slide, false));
            // Navigating makes the slide the context diagram, which the transition and animation
            // commands act on.
            processor.Navigate(slide);
            Assert.Same(slide, processor.ContextDiagram);
            var title = AddClass(project, slide, "Title", 0);
            // The selected Title class is the element the fade animation is given to below.
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { title });
            processor.Execute(UIActionCatalog.LockFolder.Command);
            Assert.True(folder.Locked);

            processor.Execute(UIActionCatalog.TransitionEffectGallery.Command, new CommandArgument(TransitionEffectType.Zoom));
            // The slow switch sets the transition to 2000 ms, as asserted next.
            processor.Execute(UIActionCatalog.SlowTransitionEffect.Command);
            processor.Execute(UIActionCatalog.AnimationEffectGallery.Command, new CommandArgument(AnimationType.Fade));
            Assert.Equal(TransitionEffectType.Zoom, slide.TransitionEffect.Type);
            Assert.Equal(2000, slide.TransitionEffect.DurationInMS);
            // One animation is made, and it animates just the selected Title.
            Assert.Same(title, Assert.Single(Assert.Single(slide.Animations).AnimatedElements));

            // the presentation folder, its lock and the slide's transition stay as they are in the project's file
            string path = Path.Combine(Path.GetTempPath(), "presentation-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            // The loaded project is a separate object, so the asserts below check only what came
            // through the file.
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);
            var readFolder = Assert.Single(read.GetAllFolders(), f => f.FolderType == FolderType.Presentation);
            Assert.True(readFolder.Locked);
            var readSlide = Assert.IsType<Slide>(Assert.Single(readFolder.Diagrams));
            Assert.Equal(2000, readSlide.TransitionEffect.DurationInMS);

            // The two undos take back the last two commands: the fade animation, then the slow
            // transition.
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(slide.Animations);
            // After undoing the slow switch, the duration goes back to 1000 ms.
            Assert.Equal(1000, slide.TransitionEffect.DurationInMS);
        }

        [Fact]
        public void TheMockUpControlsKeepWhatTheRibbonSetsInTheProjectsFile()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            var project = mainForm.Project;
            var folder = new Folder(project) { Name = "Screens" };
            project.Execute(new AddFolderCommand(project, folder));
            var diagram = new UserInterfaceDiagram(folder) { Name = "Login" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            processor.Navigate(diagram);
            // Window and check box stand apart, at x 0 and x 400, and both are selected, so each
            // command finds its kind of control.
            var window = new UIWindow(project, "Main").CreateTypedDiagramElement(new RectangleF(0, 0, 300, 200));
            var checkBox = new UICheckBox(project, "Remember").CreateTypedDiagramElement(new RectangleF(400, 0, 100, 25));
            project.Execute(new CreateCommand(window, diagram, ElementProjectVisibility.Project));
            project.Execute(new CreateCommand(checkBox, diagram, ElementProjectVisibility.Project));
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { window, checkBox });
            // The close-button and size-grip commands toggle, so each flips its current value.
            // After loading, close is off and the size grip on. The maximize button, never
            // toggled, stays on.
            processor.Execute(UIActionCatalog.ToggleUIWindowCloseButton.Command);
            processor.Execute(UIActionCatalog.ToggleUIWindowSizeGrip.Command);
            processor.Execute(UIActionCatalog.SetIndeterminateUICheckBox.Command);
            // The caption command applies to both selected controls, as both assertions below
            // show.
            processor.Execute(UIActionCatalog.SetSchematicWavesCaption.Command);

            // the values set stay in the project's file; those left as they were keep their defaults
            string path = Path.Combine(Path.GetTempPath(), "mock-up-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);
            // The loaded project has a single diagram, and its model elements are searched by
            // type.
            var elements = Assert.Single(read.GetAllDiagrams()).Elements;
            var readWindow = Assert.Single(elements.OfType<UIWindow>());
            Assert.False(readWindow.ShowCloseButton);
            Assert.True(readWindow.ShowMaximizeButton);
            Assert.True(readWindow.ShowSizeGrip);
            Assert.Equal(UICaptionType.SchematicWaves, readWindow.CaptionType);
            var readCheckBox = Assert.Single(elements.OfType<UICheckBox>());
            Assert.Equal(UICheckState.Indeterminate, readCheckBox.CheckState);
            Assert.Equal(UICaptionType.SchematicWaves, readCheckBox.CaptionType);
        }

        /// <summary>
        /// The chain tool dragged over the diagram asks for its text in the diagram's value box, which takes
        /// many lines: one class for each typed line.
        /// </summary>
        [Fact]
        public void ChainToolMakesOneClassOfEachTypedLine()
        {
            // Unlike the tests above, this one shows the window, because it works with the real
            // text box of the diagram control.
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                var control = mainForm.GetActiveDiagramControl();
                // The chain tool is made to place UML classes, with the class tool as its
                // parameter.
                var tool = ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.ChainTool.CreateTool(control.CanvasProcessor,
                    new ElleRen.Core.Diagramming.Tools.ChainTool.ChainToolParameters(ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ClassTool));
                var pen = new ElleRen.Core.Diagramming.Canvas.PenModifiers { Mode = ElleRen.Core.Diagramming.Canvas.PenMode.Primary };
                // A primary-pen drag from (0, 0) to (500, 80) marks out the area the chain is laid
                // over.
                tool.PenDown(new ElleRen.Core.Diagramming.Canvas.PenEventArgs(pen, new Point(0, 0)));
                tool.PenMove(new ElleRen.Core.Diagramming.Canvas.PenEventArgs(pen, new Point(500, 80)));
                tool.PenUp(new ElleRen.Core.Diagramming.Canvas.PenEventArgs(pen, new Point(500, 80)));

                // The value box is searched for by its control name among every nested control of
                // the diagram control.
                var box = AllControls(control).OfType<System.Windows.Forms.TextBox>().Single(x => x.Name == "valueTextBox");
                Assert.True(box.Visible);
                // Two carriage returns split the text into three lines.
                Type(box, "Alpha\rBeta\rGamma");
                // `ConfirmEditing` is non-public and is called through reflection, with both
                // arguments false, to finish the edit.
                typeof(SimDiagramControl).GetMethod("ConfirmEditing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(control, new object[] { false, false });

                // The classes are sorted by x, so they stand left to right in the order their
                // lines were typed.
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteUmlClass>()
                    .OrderBy(x => x.Bounds.X).Select(x => x.ModelElement.Name));
            }
        }

        /// <summary>
        /// The keys of the text typed into the box, as the window system hands them (Enter as '\r').
        /// </summary>
        internal static void Type(System.Windows.Forms.Control box, string text)
        {
            // `WndProc` is protected and is reached through reflection. For each character, three
            // messages are sent: the first and last carry the key code, and the middle one carries
            // the character itself. A carriage return maps to `Keys.Enter`. Any other character
            // maps to its upper-case code, which for letters equals their `Keys` value; 'a'
            // becomes 65, the value of `Keys.A`.
            var wndProc = box.GetType().GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (char c in text)
            {
                var keys = c == '\r' ? System.Windows.Forms.Keys.Enter : (System.Windows.Forms.Keys)char.ToUpperInvariant(c);
                foreach (var (msg, value) in new[] { (0x100, (int)keys), (0x102, (int)c), (0x101, (int)keys) })
                    wndProc.Invoke(box, new object[] { System.Windows.Forms.Message.Create(box.Handle, msg, (System.IntPtr)value, System.IntPtr.Zero) });
            }
        }

        /// <summary>
        /// Walks the control tree depth-first. Each child comes before its own descendants because
        /// of `Prepend`, and the starting control itself is left out.
        /// </summary>
        private static IEnumerable<System.Windows.Forms.Control> AllControls(System.Windows.Forms.Control control) =>
            control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => AllControls(child).Prepend(child));
    }
}

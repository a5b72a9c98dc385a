using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.FastEditor;
using ElleRen.RibbonDefinition;
using ElleRen.Sidebars.FastEditor;
using Xunit;

namespace Tests.Program
{
    public class FastEditorTests
    {
        /// <summary>
        /// The fast editor's text (stereotype, name, attributes and operations in their partitions)
        /// is read back into the selected class as one command that a single undo reverts, the stereotype
        /// that the class had and the text kept included.
        /// </summary>
        [Fact]
        public void EditedTextBecomesTheClassAndOneUndoRevertsIt()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Model" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var order = new UmlClass(project, "Order");
            var shape = new ConcreteUmlClass(order) { Bounds = new RectangleF(10, 10, 120, 80) };
            project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
            project.Execute(new ElleRen.Core.Commands.PropertiesCommands.AddStereotypeCommand(order, "persistent"));

            string text = string.Join(Environment.NewLine, "<<persistent>>", "<<entity>>", "Customer", "---", "+name : string", "-age : int", "---", "+Buy() : void");
            new FastPropertiesParser(project).ParseToElement(new List<IConcreteDiagramElement> { shape }, text);

            Assert.Equal("Customer", order.Name);
            Assert.Equal(new[] { "persistent", "entity" }, order.Stereotypes.Select(x => x.ToString()));
            Assert.Equal(new[] { "name", "age" }, order.Attributes.Select(x => x.Name));
            Assert.Equal("string", order.Attributes[0].Type.Name);
            Assert.Equal("Buy", Assert.Single(order.Operations).Name);

            project.Undo();
            Assert.Equal("Order", order.Name);
            Assert.Empty(order.Attributes);
            Assert.Empty(order.Operations);
            Assert.Equal("persistent", Assert.Single(order.Stereotypes).ToString());
        }

        /// <summary>
        /// The fast editor sidebar shows the class selected in the main window, and its edited text applied
        /// renames the class; one undo takes it back, the class's auto-size included.
        /// </summary>
        [Fact]
        public void SidebarFollowsTheSelectionAndAppliesTheEditedText()
        {
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.FastEditorSidebar.Command);
                var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(10, 10, 120, 80));
                RibbonCommandTest.Select(mainForm, order);
                Application.DoEvents();

                var sidebar = All(mainForm).OfType<FastEditorSidebar>().Single();
                var editor = All(sidebar).OfType<GarreTix.Controls.CodeEditorControl.CodeEditor>().Single();
                Assert.Contains("Order", editor.Text);

                int commands = mainForm.Project.ExecutedCommands.UndoStack.Count;
                editor.Focus();
                editor.Text = editor.Text.Replace("Order", "Purchase");
                All(sidebar).OfType<Button>().Single().PerformClick();
                Assert.Equal("Purchase", order.ModelElement.Name);
                Assert.Single(mainForm.Project.ExecutedCommands.UndoStack.Take(mainForm.Project.ExecutedCommands.UndoStack.Count - commands), c => c.ToString().StartsWith("FastEditorChanges"));

                // One undo takes back the edit and the class's new size that follows it.
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal(commands, mainForm.Project.ExecutedCommands.UndoStack.Count);
                Assert.Equal("Order", order.ModelElement.Name);
                Assert.Equal(new RectangleF(10, 10, 120, 80), order.Bounds);
            }
        }

        /// <summary>
        /// With two classes selected, the edit applied in the fast editor sidebar (a stereotype and an attribute)
        /// goes to each of them once, the other keeping its name, and one undo takes it back from both.
        /// </summary>
        [Fact]
        public void SidebarAppliesTheEditedTextToEachSelectedClassOnce()
        {
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.FastEditorSidebar.Command);
                var tree = RibbonCommandTest.AddClass(mainForm, "Tree", new RectangleF(10, 10, 120, 80));
                var box = RibbonCommandTest.AddClass(mainForm, "Box", new RectangleF(200, 10, 120, 80));
                RibbonCommandTest.Select(mainForm, tree, box);
                Application.DoEvents();

                var sidebar = All(mainForm).OfType<FastEditorSidebar>().Single();
                var editor = All(sidebar).OfType<GarreTix.Controls.CodeEditorControl.CodeEditor>().Single();
                int commands = mainForm.Project.ExecutedCommands.UndoStack.Count;
                editor.Focus();
                editor.Text = editor.Text.Replace("Tree", "<<plant>>" + Environment.NewLine + "Tree" + Environment.NewLine + "---" + Environment.NewLine + "+height : int");
                All(sidebar).OfType<Button>().Single().PerformClick();

                Assert.All(new[] { tree, box }, x => Assert.Equal("height", Assert.Single(x.ModelElement.Attributes).Name));
                Assert.All(new[] { tree, box }, x => Assert.Equal("plant", Assert.Single(x.ModelElement.Stereotypes).ToString()));
                Assert.Equal("Box", box.ModelElement.Name);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal(commands, mainForm.Project.ExecutedCommands.UndoStack.Count);
                Assert.All(new[] { tree, box }, x => Assert.Empty(x.ModelElement.Attributes));
                Assert.All(new[] { tree, box }, x => Assert.Empty(x.ModelElement.Stereotypes));
            }
        }

        /// <summary>
        /// The fast editor sidebar shown while a class is selected draws its text and takes the keys typed.
        /// </summary>
        [Fact]
        public void SidebarShownOnASelectedClassTakesTyping()
        {
            // An error in painting goes to Application.ThreadException under Mono, so it is caught here.
            var errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler caught = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += caught;
            try
            {
                using (var mainForm = RibbonCommandTest.NewClassDiagram())
                {
                    mainForm.Show();
                    var ferry = RibbonCommandTest.AddClass(mainForm, "Ferry", new RectangleF(10, 10, 120, 80));
                    RibbonCommandTest.Select(mainForm, ferry);
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.FastEditorSidebar.Command);
                    Application.DoEvents();

                    var sidebar = All(mainForm).OfType<FastEditorSidebar>().Single();
                    var editor = All(sidebar).OfType<GarreTix.Controls.CodeEditorControl.CodeEditor>().Single();
                    Assert.Contains("Ferry", editor.Text);
                    Assert.True(editor.Focus());
                    editor.SelectAll();
                    DiagramCommandTests.Type(editor, "Jetty");
                    All(sidebar).OfType<Button>().Single().PerformClick();
                    Assert.Equal("Jetty", ferry.ModelElement.Name);
                    Assert.Empty(errors);
                }
            }
            finally
            {
                Application.ThreadException -= caught;
            }
        }

        /// <summary>
        /// A mind map's text as the fast editor shows it (one dash a level) reads back as the same tree:
        /// dashed lines added to it add only their nodes, under the nodes that the dashes name, and a line
        /// renamed in it renames only its node, wherever the map's layout has put the nodes.
        /// </summary>
        [Fact]
        public void MindMapsDashedTextReadsBackAsTheSameTree()
        {
            using var mainForm = DiagramCanvasTests.ShownWithNewDiagram(UIActionCatalog.MindMap);
            var project = mainForm.Project;
            var map = mainForm.ApplicationProcessor.ContextDiagram;
            var start = RibbonCommandTest.Place(mainForm, new ConcreteMindMapStart(new MindMapStart(project, "Harbour Festival")) { Bounds = new RectangleF(300, 300, 100, 50) });
            var parser = new FastPropertiesParser(project);
            parser.ParseToElement(new List<IConcreteDiagramElement> { start }, "Harbour Festival\n\tBoat Parade\n\t\tRegatta Heats\n\tLanterns");
            string shown = new ElleRen.FastEditor.ElementBuilders.MindMapBuilder(start.ModelElement) { DiagramElement = start }.Build();
            Assert.Contains("-- Regatta Heats", shown);

            parser.ParseToElement(new List<IConcreteDiagramElement> { start }, shown + "\n- Food Stalls\n-- Noodle Cart");
            var nodes = map.AllElements.OfType<ConcreteMindMapNode>().ToDictionary(x => x.Name);
            Assert.Equal(new[] { "Boat Parade", "Food Stalls", "Lanterns", "Noodle Cart", "Regatta Heats" }, nodes.Keys.OrderBy(x => x));
            var edges = map.AllElements.OfType<ConcreteMindMapEdge>().ToList();
            Assert.Contains(edges, x => x.FromItem == nodes["Boat Parade"] && x.ToItem == nodes["Regatta Heats"]);
            Assert.Contains(edges, x => x.FromItem == start && x.ToItem == nodes["Food Stalls"]);
            Assert.Contains(edges, x => x.FromItem == nodes["Food Stalls"] && x.ToItem == nodes["Noodle Cart"]);

            shown = new ElleRen.FastEditor.ElementBuilders.MindMapBuilder(start.ModelElement) { DiagramElement = start }.Build();
            parser.ParseToElement(new List<IConcreteDiagramElement> { start }, shown.Replace("- Lanterns", "- Lantern Walk"));
            var renamed = map.AllElements.OfType<ConcreteMindMapNode>().ToDictionary(x => x.Name);
            Assert.Same(nodes["Lanterns"], renamed["Lantern Walk"]);
            Assert.All(nodes.Where(x => x.Key != "Lanterns"), x => Assert.Same(x.Value, renamed[x.Key]));
        }

        static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));
    }
}

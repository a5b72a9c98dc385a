/*
 * Drives the style and name-style commands through the main window's application processor on a
 * new class diagram. It checks three things: the placed classes, a saved-and-reopened copy of the
 * project, and the undo of each change. A shared helper places classes of one package and selects
 * the first one, so commands that act on the selection change that class alone. Diagram-wide
 * settings are left to reach the other classes.
 */
using System.Drawing;
using System.Linq;
using ElleRen;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    public class StyleCommandTests
    {
        /// <summary>
        /// Classes of the names in a package Sales, placed on the diagram; the first one selected.
        /// </summary>
        private static ConcreteUmlClass[] PlaceSalesClasses(MainForm mainForm, params string[] names)
        {
            // One package owns every class, so the fully qualified name has a prefix to show:
            // "Order" is displayed as "Sales.Order".
            var package = new UmlPackage(mainForm.Project, "Sales");
            // Each class gets the same bounds, 120 by 80 at (10,10), and is placed through the
            // test helper so that it lands on the diagram.
            var classes = names.Select(name => RibbonCommandTest.Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, name) { Owner = package }) { Bounds = new RectangleF(10, 10, 120, 80) })).ToArray();
            // Selecting the first class makes the later element commands act on classes[0] only,
            // while every other class keeps its default name style and style.
            RibbonCommandTest.Select(mainForm, classes[0]);
            return classes;
        }

        [Fact]
        public void TheDiagramsNameStyleHoldsForElementsWithNoneOfTheirOwnAndTheElementsOwnIsSaved()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var classes = PlaceSalesClasses(mainForm, "Order", "Line");

            // The diagram-level setting shows every class that has no name style of its own in
            // fully qualified form.
            processor.Execute(UIActionCatalog.SetDiagramNameStyleToFullyQualifiedName.Command);
            Assert.Equal(new[] { "Sales.Order", "Sales.Line" }, classes.Select(x => x.GetDisplayedName()));

            // the selected class writes its local name, the other one still the diagram's way
            processor.Execute(UIActionCatalog.SetNameStyleToLocalName.Command);
            Assert.Equal(new[] { "Order", "Sales.Line" }, classes.Select(x => x.GetDisplayedName()));
            // The reopened classes are keyed by model name, so the names given to the helper must
            // be unique.
            var read = RibbonCommandTest.SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>().ToDictionary(x => x.ModelElement.Name);
            Assert.Equal(NameStyle.LocalName, read["Order"].NameStyle);
            Assert.Equal(NameStyle.Default, read["Line"].NameStyle);

            // Undo reverts only the last command, the element's local name, so the diagram's fully
            // qualified style shows again for that class.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal("Sales.Order", classes[0].GetDisplayedName());
        }

        [Fact]
        public void ASeparateStyleColoursTheDiagramElementAloneIsSavedAndDeletedUndoably()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var order = PlaceSalesClasses(mainForm, "Order")[0];

            // A separate style detaches the diagram element's style from its model element's,
            // which HasDefaultStyle then reports as false.
            processor.Execute(UIActionCatalog.CreateSeparateDiagramElementStyle.Command);
            Assert.False(order.HasDefaultStyle);
            processor.Execute(UIActionCatalog.SetElementBackgroundColor.Command, new CommandArgument(Color.Red));
            // Colours are compared through ToArgb because Color equality also compares the
            // named-colour state, not only the channel values.
            Assert.Equal(Color.Red.ToArgb(), order.Style.BackgroundColor.ToArgb());
            // The model element's style must keep its own colour, so the red lives only on the
            // diagram element.
            Assert.NotEqual(Color.Red.ToArgb(), order.ModelElement.Style.BackgroundColor.ToArgb());
            // Single also checks that saving and reopening produced exactly one class.
            var read = Assert.Single(RibbonCommandTest.SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>());
            Assert.Equal(Color.Red.ToArgb(), read.Style.BackgroundColor.ToArgb());

            processor.Execute(UIActionCatalog.DeleteSeparateDiagramElementStyle.Command);
            Assert.True(order.HasDefaultStyle);
            // Undoing the deletion restores the separate style with its red background.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(Color.Red.ToArgb(), order.Style.BackgroundColor.ToArgb());
        }

        [Fact]
        public void TheSelectedElementsStyleBecomesTheDefaultAndTheGalleryAppliesAndTakesAwayAStyleClass()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var classes = PlaceSalesClasses(mainForm, "Order");
            var project = mainForm.Project;
            // The selected class is coloured blue first, so the next command has a value to copy
            // that differs from the default.
            processor.Execute(UIActionCatalog.SetElementBackgroundColor.Command, new CommandArgument(Color.Blue));

            processor.Execute(UIActionCatalog.SetDefaultStyleBySelectedElement.Command);
            Assert.Equal(Color.Blue.ToArgb(), project.StyleSet.DefaultStyle.BackgroundColor.ToArgb());
            processor.Execute(UIActionCatalog.Undo.Command);
            // After undo the project may hold no style set at all, so both no set and a default
            // that is not blue pass.
            Assert.True(project.StyleSet == null || project.StyleSet.DefaultStyle.BackgroundColor.ToArgb() != Color.Blue.ToArgb());

            // The named style "Warm" is created through the command catalog first, so the gallery
            // has an item to apply.
            processor.Execute(CommandCatalog.ChangeStyle, new CommandArgument("Warm"), new CommandArgument(new ItemStyle("Warm") { BackgroundColor = Color.Orange }));
            processor.Execute(UIActionCatalog.StyleGallery.Command, new CommandArgument("Warm"));
            Assert.Equal("Warm", classes[0].ModelElement.StyleClass);
            // the default style's item carries no class name: the class is taken away
            processor.Execute(UIActionCatalog.StyleGallery.Command, new CommandArgument(""));
            Assert.Null(classes[0].ModelElement.StyleClass);
        }

        [Fact]
        public void TheDiagramsPartSwitchesAndNameStyleAreSavedWithIt()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            PlaceSalesClasses(mainForm, "Order");
            // Toggling from the initial state turns stereotypes off, while fields are left
            // untouched and must still read as shown after reopening.
            processor.Execute(UIActionCatalog.ToggleStereotypesInDiagram.Command);
            processor.Execute(UIActionCatalog.SetDiagramNameStyleToFullyQualifiedName.Command);

            // Only the reopened project's part settings are read, to check that the diagram-level
            // switches and name style survive saving.
            var read = RibbonCommandTest.SavedAndOpened(mainForm.Project).PartSettings;
            Assert.False(read.ShowStereotypes);
            Assert.Equal(NameStyle.FullyQualifiedName, read.NameStyle);
            Assert.True(read.ShowFields);
        }
    }
}

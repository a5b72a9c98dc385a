using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    public class StyleCommandTests
    {
        private static (MainForm, ApplicationCommandProcessor, ConcreteUmlClass[]) NewDiagramWithClasses(params string[] names)
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            var package = new UmlPackage(project, "Sales");
            var classes = names.Select(name => new ConcreteUmlClass(new UmlClass(project, name) { Owner = package }) { Bounds = new RectangleF(10, 10, 120, 80) }).ToArray();
            foreach (var item in classes)
                project.Execute(new CreateCommand(item, processor.ContextDiagram, ElementProjectVisibility.Project));
            processor.ContextDiagramEditor.Selection.SelectElements(classes.Cast<IConcreteDiagramElement>().Take(1).ToList());
            return (mainForm, processor, classes);
        }

        private static Diagram SavedAndOpened(Project project)
        {
            string path = Path.Combine(Path.GetTempPath(), "styles-" + System.Guid.NewGuid() + ".simp");
            new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(path);
            Project read = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load();
            File.Delete(path);
            return Assert.Single(read.GetAllDiagrams());
        }

        [Fact]
        public void TheDiagramsNameStyleHoldsForElementsWithNoneOfTheirOwnAndTheElementsOwnIsSaved()
        {
            var (mainForm, processor, classes) = NewDiagramWithClasses("Order", "Line");
            using var _ = mainForm;

            processor.Execute(UIActionCatalog.SetDiagramNameStyleToFullyQualifiedName.Command);
            Assert.Equal(new[] { "Sales.Order", "Sales.Line" }, classes.Select(x => x.GetDisplayedName()));

            // the selected class writes its local name, the other one still the diagram's way
            processor.Execute(UIActionCatalog.SetNameStyleToLocalName.Command);
            Assert.Equal(new[] { "Order", "Sales.Line" }, classes.Select(x => x.GetDisplayedName()));
            var read = SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>().ToDictionary(x => x.ModelElement.Name);
            Assert.Equal(NameStyle.LocalName, read["Order"].NameStyle);
            Assert.Equal(NameStyle.Default, read["Line"].NameStyle);

            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal("Sales.Order", classes[0].GetDisplayedName());
        }

        [Fact]
        public void ASeparateStyleColoursTheDiagramElementAloneIsSavedAndDeletedUndoably()
        {
            var (mainForm, processor, classes) = NewDiagramWithClasses("Order");
            using var _ = mainForm;
            var order = classes[0];

            processor.Execute(UIActionCatalog.CreateSeparateDiagramElementStyle.Command);
            Assert.False(order.HasDefaultStyle);
            processor.Execute(UIActionCatalog.SetElementBackgroundColor.Command, new CommandArgument(Color.Red));
            Assert.Equal(Color.Red.ToArgb(), order.Style.BackgroundColor.ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), order.ModelElement.Style.BackgroundColor.ToArgb());
            var read = Assert.Single(SavedAndOpened(mainForm.Project).AllElements.OfType<ConcreteUmlClass>());
            Assert.Equal(Color.Red.ToArgb(), read.Style.BackgroundColor.ToArgb());

            processor.Execute(UIActionCatalog.DeleteSeparateDiagramElementStyle.Command);
            Assert.True(order.HasDefaultStyle);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(Color.Red.ToArgb(), order.Style.BackgroundColor.ToArgb());
        }

        [Fact]
        public void TheSelectedElementsStyleBecomesTheDefaultAndTheGalleryAppliesAndTakesAwayAStyleClass()
        {
            var (mainForm, processor, classes) = NewDiagramWithClasses("Order");
            using var _ = mainForm;
            var project = mainForm.Project;
            processor.Execute(UIActionCatalog.SetElementBackgroundColor.Command, new CommandArgument(Color.Blue));

            processor.Execute(UIActionCatalog.SetDefaultStyleBySelectedElement.Command);
            Assert.Equal(Color.Blue.ToArgb(), project.StyleSet.DefaultStyle.BackgroundColor.ToArgb());
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(project.StyleSet == null || project.StyleSet.DefaultStyle.BackgroundColor.ToArgb() != Color.Blue.ToArgb());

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
            var (mainForm, processor, _) = NewDiagramWithClasses("Order");
            using var _ = mainForm;
            processor.Execute(UIActionCatalog.ToggleStereotypesInDiagram.Command);
            processor.Execute(UIActionCatalog.SetDiagramNameStyleToFullyQualifiedName.Command);

            var read = SavedAndOpened(mainForm.Project).PartSettings;
            Assert.False(read.ShowStereotypes);
            Assert.Equal(NameStyle.FullyQualifiedName, read.NameStyle);
            Assert.True(read.ShowFields);
        }
    }
}

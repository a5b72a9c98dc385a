using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Dialogs.Generating.InteractiveDocumentation;
using ElleRen.Forms.Templates.SourceCode;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.BetterToolbars.Model;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The template editors and the generation that runs their templates, from the main window.
    /// </summary>
    public class TemplateEditorTests
    {
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        static System.Collections.Generic.IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// A language added in the template management is the selected one afterwards, so a
        /// template can be added to it at once.
        /// </summary>
        [Fact]
        public void ANewLanguageIsSelectedInTheTemplateManagement()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            using var form = new TemplateManagementForm(mainForm);
            form.Show();
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var languageForm = Application.OpenForms.OfType<ElleRen.Forms.Templates.SourceCode.LanguageForm>().FirstOrDefault();
                if (languageForm == null) return;
                timer.Stop();
                Field<Control>(languageForm, "nameTextBox").Text = "Tide Script";
                Field<Button>(languageForm, "okButton").PerformClick();
            };
            timer.Start();
            typeof(TemplateManagementForm).GetMethod("AddButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });

            var selected = Assert.IsType<CodeLanguage>(Field<ComboBoxItem>(form, "languageComboBox").SelectedItem);
            Assert.Equal("Tide Script", selected.Name);
        }

        /// <summary>
        /// A field that the ribbon inserts into a documentation template goes in where the caret
        /// stands, after the text typed before it.
        /// </summary>
        [Fact]
        public void DynamicTextGoesInAtTheCaretOfTheDocumentationTemplate()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Show();
            using var form = new ElleRen.Forms.ProjectDocumenting.DocumentationTemplatesForm(mainForm, mainForm.Project) { MdiParent = mainForm };
            form.Show();
            Application.DoEvents();
            var box = All(form).OfType<ElleRen.ProjectDocumenting.DocumentEditorControl>().Single().TextBox;
            box.Focus();
            Application.DoEvents();
            foreach (char c in "Classes: ")
                box.InsertText(c.ToString());

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.InsertProjectElements.Command);

            Assert.Equal("Classes: Project.Elements", box.Content.Text);
            Assert.Equal(box.Content.Length, box.SelectionStart);
        }

        /// <summary>
        /// The template editor's preview shows the template evaluated on its example class.
        /// </summary>
        [Fact]
        public void TheTemplateEditorsPreviewEvaluatesTheTemplateOnTheExampleClass()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(folder, "class.tpl");
            File.WriteAllText(file, "class <%==SIM:Name==%> {}");
            var template = new Template("csharp");
            var item = new TemplateFileItem(template, "class.tpl", "{Element.Name}.cs", TemplateFileType.Element);

            using var editor = new TemplateEditorForm(mainForm, new GarreTixPath(PathKind.LocalComputer, Path.Combine(folder, "Main.simt")),
                new GarreTixPath(PathKind.LocalComputer, file), item);

            Assert.Equal("class ExampleClass {}", Field<Control>(editor, "previewTextBox").Text.Trim());
        }

        /// <summary>
        /// The interactive documentation writes its start page, the template's entry point, at the
        /// output's root and a page for each element under pages, and ends without an error (the Save that the dialog runs).
        /// </summary>
        [Fact]
        public void TheInteractiveDocumentationWritesItsStartPageAtTheRootAndAPagePerElement()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, "Lighthouse", new RectangleF(20, 20, 120, 80));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "index.tpl"), "<h1><%==SIM:Name==%></h1>");
            File.WriteAllText(Path.Combine(folder, "element.tpl"), "<h2><%==SIM:Name==%></h2>");
            var template = new Template("html");
            template.Files.Add(new TemplateFileItem(template, "index.tpl", "index.html", TemplateFileType.EntryPoint));
            template.Files.Add(new TemplateFileItem(template, "element.tpl", "{Element.Name}.html", TemplateFileType.Element));
            string main = Path.Combine(folder, "Main.simt");
            template.Save(new GarreTixPath(PathKind.LocalComputer, main));
            Directory.CreateDirectory(Path.Combine(folder, "resources"));
            Directory.CreateDirectory(Path.Combine(folder, "pages"));
            string output = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

            // what the dialog's OK runs, on the project tree that it shows, all of it ticked
            using var form = new DocumentationForm(mainForm.Project);
            var tree = Field<ElleRen.Controls.ProjectTreePicker.ProjectTreePicker>(form, "projectTreePicker").GetAdjustedProjectTree();
            tree.AddParentFolders();
            new InteractiveDocumentationWriter(mainForm.Project, tree)
            {
                TemplateMainFile = new GarreTixPath(PathKind.LocalComputer, main),
                OutputPath = new GarreTixPath(PathKind.LocalComputer, output),
            }.Save(output);

            Assert.Equal("<h1>" + mainForm.Project.Name + "</h1>", File.ReadAllText(Path.Combine(output, "index.html")).Trim());
            Assert.Equal("<h2>Lighthouse</h2>", File.ReadAllText(Path.Combine(output, "pages", "Lighthouse.html")).Trim());
            Assert.False(File.Exists(Path.Combine(output, "pages", "index.html")));
        }
    }
}

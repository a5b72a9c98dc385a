/*
 * Writes small code templates to disk and runs them through the generation pipeline. Each template
 * is a Main.simt descriptor with an id, a name, a language and one file of type Element, plus that
 * file's text with a name placeholder. The first test processes such a template against model
 * classes. The second exports one to a package file and imports it again with the templates folder
 * redirected to a temp location.
 */
using System.Collections.Generic;
using System.IO;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using Xunit;

namespace Tests.CoreServices
{
    public class SourceCodeGenerationTests
    {
        /// <summary>
        /// A source code template whose element file writes a class for each element gives one
        /// class per chosen class of the model, in the order they were chosen.
        /// </summary>
        [Fact]
        public void ElementFileOfATemplateWritesAClassForEachElement()
        {
            // Each test gets a GUID-named temp folder, so runs cannot see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), "template-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Main.simt"),
                "<sim-template><meta><id>classes</id><name>Classes</name><language>CSharp</language></meta>" +
                "<files><file name=\"Class.txt\" outputName=\"Class.cs\" type=\"Element\" /></files></sim-template>");
            // The SIM:Name placeholder is replaced by each element's name, so "Order" gives
            // "public class Order { }\n".
            File.WriteAllText(Path.Combine(folder, "Class.txt"), "public class <%==SIM:Name==%> { }\n");
            var project = new Project("Shop");
            var elements = new List<IModelElement> { new UmlClass(project, "Order"), new UmlClass(project, "OrderLine") };

            // The processor takes the loaded template, the owning project and the elements to
            // generate for. OutputString and EvaluationExceptions are read only after Process has
            // run.
            var processor = new TemplateProcessor(Template.Load(Path.Combine(folder, "Main.simt")), project, elements);
            processor.Process();
            // The folder is removed before the assertions run, so the output checked below comes
            // entirely from what Process has already produced.
            Directory.Delete(folder, true);

            // Checking for evaluation errors first reports a broken template apart from a merely
            // wrong output string.
            Assert.Empty(processor.EvaluationExceptions);
            // Both classes end up in one output string, in list order, each ending with the
            // newline from the element file.
            Assert.Equal("public class Order { }\npublic class OrderLine { }\n", processor.OutputString);
        }

        /// <summary>
        /// A template exported to one file and imported again lands in the templates folder of its
        /// language under its id, with its files.
        /// </summary>
        [Fact]
        public void ExportedTemplateIsImportedIntoItsLanguageFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "template-" + System.Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "source"));
            File.WriteAllText(Path.Combine(folder, "source", "Main.simt"),
                "<sim-template><meta><id>classes</id><name>Classes</name><language>CSharp</language></meta>" +
                "<files><file name=\"Class.txt\" outputName=\"Class.cs\" type=\"Element\" /></files></sim-template>");
            File.WriteAllText(Path.Combine(folder, "source", "Class.txt"), "public class <%==SIM:Name==%> { }\n");
            string package = Path.Combine(folder, "classes.simtx");
            // CodeTemplatesPath is shared application state. It is saved here and restored in
            // finally, so the import writes only into the temp folder and later tests see the
            // original path.
            string templatesPath = ElleRen.ApplicationPaths.Instance.CodeTemplatesPath;
            ElleRen.ApplicationPaths.Instance.CodeTemplatesPath = Path.Combine(folder, "templates");
            try
            {
                new ElleRen.Core.Generation.Exporting.TemplateExporter(Template.Load(Path.Combine(folder, "source", "Main.simt"))).Export(package);
                Template imported = new ElleRen.Core.Generation.Importing.TemplateImporter().Import(package);

                Assert.Equal("classes", imported.Id);
                Assert.Equal("Class.txt", Assert.Single(imported.Files).Name);
                // The imported file lands under templates/<language>/<id>, here CSharp/classes,
                // with its text unchanged.
                Assert.Equal("public class <%==SIM:Name==%> { }\n", File.ReadAllText(Path.Combine(folder, "templates", "CSharp", "classes", "Class.txt")));
            }
            finally
            {
                ElleRen.ApplicationPaths.Instance.CodeTemplatesPath = templatesPath;
                Directory.Delete(folder, true);
            }
        }
    }
}

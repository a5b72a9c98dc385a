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
            string folder = Path.Combine(Path.GetTempPath(), "template-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Main.simt"),
                "<sim-template><meta><id>classes</id><name>Classes</name><language>CSharp</language></meta>" +
                "<files><file name=\"Class.txt\" outputName=\"Class.cs\" type=\"Element\" /></files></sim-template>");
            File.WriteAllText(Path.Combine(folder, "Class.txt"), "public class <%==SIM:Name==%> { }\n");
            var project = new Project("Shop");
            var elements = new List<IModelElement> { new UmlClass(project, "Order"), new UmlClass(project, "OrderLine") };

            var processor = new TemplateProcessor(Template.Load(Path.Combine(folder, "Main.simt")), project, elements);
            processor.Process();
            Directory.Delete(folder, true);

            Assert.Empty(processor.EvaluationExceptions);
            Assert.Equal("public class Order { }\npublic class OrderLine { }\n", processor.OutputString);
        }
    }
}

using System.IO;
using System.Linq;
using ElleRen.Core.Importing.JsonSchemas;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using Newtonsoft.Json.Linq;

namespace ElleRen.Core.Importing.OpenApi
{
    /// <summary>
    /// Reads the data types of OpenAPI descriptions (JSON): the schemas of "components" (version 3)
    /// or the "definitions" (version 2) become UML classes as JSON Schema import makes them, in a
    /// folder named after the API's title (else the file).
    /// </summary>
    public class OpenApiImporter : JsonSchemaImporter
    {
        public OpenApiImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "OpenApiImport";

        protected override Diagram NewDiagram(Folder folder)
        {
            return new UmlOpenApiDiagram(folder);
        }

        protected override void ImportFile(string file)
        {
            JObject description = JObject.Parse(File.ReadAllText(file));
            string title = (string)description["info"]?["title"];
            Folder folder = new Folder(Project) { Name = string.IsNullOrWhiteSpace(title) ? Path.GetFileNameWithoutExtension(file) : title };
            JObject schemas = description["components"]?["schemas"] as JObject ?? description["definitions"] as JObject;
            ImportSchemas(folder, schemas?.Properties() ?? Enumerable.Empty<JProperty>());
        }
    }
}

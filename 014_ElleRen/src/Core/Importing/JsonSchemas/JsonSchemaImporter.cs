using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using Newtonsoft.Json.Linq;

namespace ElleRen.Core.Importing.JsonSchemas
{
    /// <summary>
    /// Reads JSON Schema files into UML classes: the schema itself (named by its title, else by the
    /// file), each of its definitions ("definitions", "$defs") and each object declared inline in a
    /// property become a class; the properties become attributes typed by the schema's type, by the
    /// referenced definition or by the inline class, an array property with the multiplicity "*".
    /// The classes of a file go to a folder of the file's name.
    /// </summary>
    public class JsonSchemaImporter : ClassModelImporter
    {
        public JsonSchemaImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "JsonSchemaImport";

        protected override Diagram NewDiagram(Folder folder)
        {
            return new UmlJsonSchemaDiagram(folder);
        }

        protected override void ImportFile(string file)
        {
            JObject schema = JObject.Parse(File.ReadAllText(file));
            Folder folder = new Folder(Project) { Name = Path.GetFileNameWithoutExtension(file) };
            var definitions = new List<JProperty>();
            definitions.AddRange((schema["definitions"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>());
            definitions.AddRange((schema["$defs"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>());
            ImportSchemas(folder, definitions);
            if (IsObject(schema))
                AddClass(folder, ToClassName((string)schema["title"] ?? folder.Name), schema);
        }

        /// <summary>
        /// A class in the folder for each named schema that describes an object.
        /// </summary>
        protected void ImportSchemas(Folder folder, IEnumerable<JProperty> schemas)
        {
            foreach (JProperty definition in schemas)
            {
                if (definition.Value is JObject definitionSchema && IsObject(definitionSchema))
                    AddClass(folder, ToClassName(definition.Name), definitionSchema);
            }
        }

        private static bool IsObject(JObject schema)
        {
            return GetTypeName(schema) == "object" || schema["properties"] is JObject;
        }

        private void AddClass(Folder folder, string name, JObject schema)
        {
            var umlClass = new UmlClass(Project, name);
            AddCreatedElement(folder, umlClass);
            foreach (JProperty property in (schema["properties"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                JObject propertySchema = property.Value as JObject ?? new JObject();
                bool isArray = GetTypeName(propertySchema) == "array";
                JObject valueSchema = isArray ? propertySchema["items"] as JObject ?? new JObject() : propertySchema;
                string typeName = GetValueTypeName(folder, property.Name, valueSchema);
                AddAttribute(umlClass, property.Name, typeName, isArray, null);
            }
        }

        private string GetValueTypeName(Folder folder, string propertyName, JObject schema)
        {
            string reference = (string)schema["$ref"];
            if (reference != null)
                return ToClassName(reference.Substring(reference.LastIndexOf('/') + 1));
            if (schema["properties"] is JObject)
            {
                string className = ToClassName(propertyName);
                AddClass(folder, className, schema);
                return className;
            }
            return GetTypeName(schema);
        }

        /// <summary>
        /// The schema's type; of a list of types, the first that is not "null".
        /// </summary>
        private static string GetTypeName(JObject schema)
        {
            JToken type = schema["type"];
            if (type is JArray types)
                return types.Select(x => (string)x).FirstOrDefault(x => x != "null") ?? "null";
            return (string)type;
        }

    }
}

using System.IO;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using Newtonsoft.Json.Linq;

namespace ElleRen.Core.Importing.Json
{
    /// <summary>
    /// Derives UML classes from JSON data: the top object (or the objects of a top array) becomes a
    /// class named after the file, each object held in a property a class named after the property
    /// (one class for all the objects of an array), each property an attribute typed by its value
    /// (string, integer, number, boolean; an array's by its first item, with the multiplicity "*").
    /// With IncludeValuesAsDefaultValues, a simple value becomes the attribute's default value.
    /// </summary>
    public class JsonImporter : ClassModelImporter
    {
        public JsonImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "JsonImport";

        public bool IncludeValuesAsDefaultValues { get; set; }

        protected override void ImportFile(string file)
        {
            JToken data = JToken.Parse(File.ReadAllText(file));
            Folder folder = new Folder(Project) { Name = Path.GetFileNameWithoutExtension(file) };
            JObject sample = data as JObject ?? (data as JArray)?.OfType<JObject>().FirstOrDefault();
            if (sample != null)
                AddClass(folder, ToClassName(folder.Name), sample);
        }

        private void AddClass(Folder folder, string name, JObject sample)
        {
            // Objects of one name met again (in another item of an array) make no second class.
            if (CreatedElements.OfType<UmlClass>().Any(x => x.Name == name))
                return;
            var umlClass = new UmlClass(Project, name);
            AddCreatedElement(folder, umlClass);
            foreach (JProperty property in sample.Properties())
            {
                bool isArray = property.Value is JArray;
                JToken value = isArray ? ((JArray)property.Value).FirstOrDefault() : property.Value;
                string typeName = GetTypeName(value);
                if (value is JObject nested)
                {
                    typeName = ToClassName(property.Name);
                    AddClass(folder, typeName, nested);
                }
                string defaultValue = IncludeValuesAsDefaultValues && !isArray && value is JValue simple && simple.Type != JTokenType.Null
                    ? simple.ToString(Newtonsoft.Json.Formatting.None) : null;
                AddAttribute(umlClass, property.Name, typeName, isArray, defaultValue);
            }
        }

        private static string GetTypeName(JToken value)
        {
            switch (value?.Type)
            {
                case JTokenType.String:
                case JTokenType.Date:
                case JTokenType.Guid:
                case JTokenType.Uri:
                    return "string";
                case JTokenType.Integer:
                    return "integer";
                case JTokenType.Float:
                    return "number";
                case JTokenType.Boolean:
                    return "boolean";
                default:
                    return null;
            }
        }
    }
}

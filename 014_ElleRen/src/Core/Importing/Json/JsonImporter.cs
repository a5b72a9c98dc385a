using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using Newtonsoft.Json.Linq;

namespace ElleRen.Core.Importing.Json
{
    /// <summary>
    /// Derives UML classes from JSON data: the top object (or the objects of a top array) becomes a
    /// class named after the file, each object held in a property a class named after the property
    /// (one class for all the objects of an array), each property an attribute typed by its value
    /// (string, integer, number, boolean; an array's by its first item, with the multiplicity "*").
    /// With IncludeValuesAsDefaultValues, a simple value becomes the attribute's default value; with
    /// ImportObjects, the data's objects become objects of those classes holding the values, with an
    /// object diagram, in a folder of their own.
    /// </summary>
    public class JsonImporter : ClassModelImporter
    {
        public JsonImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "JsonImport";

        public bool IncludeValuesAsDefaultValues { get; set; }

        public bool ImportObjects { get; set; }

        private readonly HashSet<Folder> objectFolders = new HashSet<Folder>();

        protected override void ImportFile(string file)
        {
            JToken data = JToken.Parse(File.ReadAllText(file));
            Folder folder = new Folder(Project) { Name = Path.GetFileNameWithoutExtension(file) };
            JObject sample = data as JObject ?? (data as JArray)?.OfType<JObject>().FirstOrDefault();
            if (sample == null)
                return;
            AddClass(folder, ToClassName(folder.Name), sample);
            if (ImportObjects)
            {
                Folder objectFolder = new Folder(Project) { Name = folder.Name + " Objects" };
                objectFolders.Add(objectFolder);
                foreach (JObject item in data is JArray array ? array.OfType<JObject>() : new[] { (JObject)data })
                    AddObject(objectFolder, ToClassName(folder.Name), item);
            }
        }

        protected override Diagram CreateDiagram(Folder parentFolder, string nmspace, List<IModelElement> elements)
        {
            if (!objectFolders.Contains(parentFolder))
                return base.CreateDiagram(parentFolder, nmspace, elements);
            return AddNewElementsToDiagram ? AddToDiagram(new UmlObjectDiagram(parentFolder) { Name = nmspace }, elements) : null;
        }

        /// <summary>
        /// An object of the class with the data's simple values; the objects the data holds become
        /// objects too, named in the value.
        /// </summary>
        private UmlObject AddObject(Folder folder, string className, JObject data)
        {
            var umlObject = new UmlObject(Project, className.Substring(0, 1).ToLowerInvariant() + className.Substring(1)
                + (CreatedElements.OfType<UmlObject>().Count() + 1).ToString(CultureInfo.InvariantCulture))
            {
                ClassifierName = className,
                ClassifierReference = CreatedElements.OfType<UmlClass>().FirstOrDefault(x => x.Name == className)
            };
            AddCreatedElement(folder, umlObject);
            foreach (JProperty property in data.Properties())
            {
                IEnumerable<JToken> values = property.Value is JArray items ? items : new[] { property.Value };
                var texts = values.Select(value => value is JObject nested
                    ? AddObject(folder, ToClassName(property.Name), nested).Name
                    : value.ToString(Newtonsoft.Json.Formatting.None)).ToList();
                umlObject.AddAttribute(new UmlObjectAttribute(property.Name, property.Value is JArray ? "[" + string.Join(", ", texts) + "]" : texts.Single()));
            }
            return umlObject;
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

using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing.Xsd
{
    /// <summary>
    /// Reads XML schemas into UML: each named complex type, and each element or attribute
    /// declared with a complex type of its own, becomes a class whose child elements and
    /// attributes are its attributes (typed by the schema type's local name, "*" for an element
    /// that may repeat); a simple type that lists enumeration values becomes an enumeration.
    /// The elements of a file go to a folder named after it.
    /// </summary>
    public class XsdImporter : ClassModelImporter
    {
        protected static readonly XNamespace XmlSchema = "http://www.w3.org/2001/XMLSchema";

        public XsdImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "XsdImport";

        protected override void ImportFile(string file)
        {
            Folder folder = new Folder(Project) { Name = Path.GetFileNameWithoutExtension(file) };
            ImportSchema(folder, XDocument.Load(file).Root);
        }

        /// <summary>
        /// The types of one xs:schema element into the folder.
        /// </summary>
        protected void ImportSchema(Folder folder, XElement schema)
        {
            foreach (XElement simpleType in schema.Elements(XmlSchema + "simpleType"))
            {
                var values = simpleType.Descendants(XmlSchema + "enumeration").Select(x => (string)x.Attribute("value")).ToList();
                if (values.Count == 0)
                    continue;
                var enumeration = new UmlEnumeration(Project, (string)simpleType.Attribute("name"));
                values.ForEach(x => enumeration.AddEnumerationItem(new EnumerationItemField(x)));
                AddCreatedElement(folder, enumeration);
            }
            foreach (XElement complexType in schema.Elements(XmlSchema + "complexType"))
                AddClass(folder, (string)complexType.Attribute("name"), complexType);
            foreach (XElement element in schema.Elements(XmlSchema + "element"))
            {
                XElement complexType = element.Element(XmlSchema + "complexType");
                if (complexType != null)
                    AddClass(folder, ToClassName((string)element.Attribute("name")), complexType);
            }
        }

        private void AddClass(Folder folder, string name, XElement complexType)
        {
            var umlClass = new UmlClass(Project, name);
            AddCreatedElement(folder, umlClass);
            // Members nested in a further complex type belong to that type's class.
            foreach (XElement member in complexType.Descendants()
                .Where(x => (x.Name == XmlSchema + "element" || x.Name == XmlSchema + "attribute")
                    && x.Ancestors(XmlSchema + "complexType").First() == complexType))
            {
                string memberName = (string)member.Attribute("name") ?? LocalName((string)member.Attribute("ref"));
                if (memberName == null)
                    continue;
                string typeName = LocalName((string)member.Attribute("type"));
                XElement inlineType = member.Element(XmlSchema + "complexType");
                if (inlineType != null)
                {
                    typeName = ToClassName(memberName);
                    AddClass(folder, typeName, inlineType);
                }
                string maxOccurs = (string)member.Attribute("maxOccurs");
                bool isArray = maxOccurs == "unbounded" || (int.TryParse(maxOccurs, out int max) && max > 1);
                AddAttribute(umlClass, memberName, typeName, isArray, (string)member.Attribute("default"));
            }
        }

        /// <summary>
        /// The name without its namespace prefix; null for null.
        /// </summary>
        protected static string LocalName(string qualifiedName)
        {
            return qualifiedName?.Substring(qualifiedName.IndexOf(':') + 1);
        }
    }
}

using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Importing.Xsd;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Importing.Wsdl
{
    /// <summary>
    /// Reads web service descriptions (WSDL 1.1 and 2.0): the schemas of its types as XML schema
    /// import reads them, and each port type (interface) as a class with the stereotype
    /// "interface" whose operations are the service's operations. The elements of a file go to a
    /// folder named after the service (else the file).
    /// </summary>
    public class WsdlImporter : XsdImporter
    {
        public WsdlImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "WsdlImport";

        protected override Diagram NewDiagram(Folder folder)
        {
            return new UmlWsdlDiagram(folder);
        }

        protected override void ImportFile(string file)
        {
            XElement definitions = XDocument.Load(file).Root;
            XNamespace wsdl = definitions.Name.Namespace;
            string name = (string)definitions.Attribute("name") ?? (string)definitions.Element(wsdl + "service")?.Attribute("name");
            Folder folder = new Folder(Project) { Name = name ?? Path.GetFileNameWithoutExtension(file) };

            foreach (XElement schema in definitions.Elements(wsdl + "types").Elements(XmlSchema + "schema"))
                ImportSchema(folder, schema);

            foreach (XElement portType in definitions.Elements(wsdl + "portType").Concat(definitions.Elements(wsdl + "interface")))
            {
                var service = new UmlClass(Project, (string)portType.Attribute("name"));
                service.AddStereotype(new Stereotype("interface"));
                foreach (XElement operation in portType.Elements(wsdl + "operation"))
                    service.AddOperation(new OperationField((string)operation.Attribute("name")));
                AddCreatedElement(folder, service);
            }
        }
    }
}

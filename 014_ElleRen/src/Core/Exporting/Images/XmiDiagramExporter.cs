/*
 * Writes the diagram's UML classes as an XMI 1.2 document using the UML 1.4 metamodel.
 * ExportToFile writes the root, header and content wrappers. SaveDiagramElements then walks the
 * diagram's elements and passes each class to WriteUmlClass, which writes its attributes,
 * operations and parameters. Everything goes through one XmlTextWriter, so every WriteStartElement
 * must be closed by a WriteEndElement in nesting order.
 */
using System.Reflection;
using System.Xml;
using GarreTix.Common.Text;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.IO;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Images;

public class XmiDiagramExporter : DiagramExporter
{
	public XmiDiagramExporter(Diagram diagram)
		: base(diagram, 96)
	{
	}


	public override void ExportToFile(GarreTixPath fileName)
	{
		using XmlTextWriter xw = new UniversalXmlTextWriter(ApplicationProfile.Default, fileName, System.Text.Encoding.UTF8);
		xw.Formatting = Formatting.Indented;
		xw.WriteStartDocument();
		xw.WriteStartElement("XMI");
		xw.WriteAttributeString("xmi.version", "1.2");
		// Declares the UML prefix on the root. Later WriteStartElement calls that pass the UML
		// prefix with a null namespace resolve it from this declaration.
		xw.WriteAttributeString("xmlns", "UML", null, "org.omg.xmi.namespace.UML");
		// The local export time is formatted with the invariant culture, so the text does not
		// depend on the user's locale.
		xw.WriteAttributeString("timestamp", DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo));

		// create header
		xw.WriteStartElement("XMI.header");
		xw.WriteStartElement("XMI.documentation");
		xw.WriteElementString("XMI.exporter", "ElleRen (by Jan Novak)");
		xw.WriteElementString("XMI.exporterVersion", Assembly.GetExecutingAssembly().GetName().Version?.ToString());
		xw.WriteEndElement();
		xw.WriteStartElement("XMI.metamodel");
		xw.WriteAttributeString("xmi.name", "UML");
		xw.WriteAttributeString("xmi.version", "1.4");
		xw.WriteEndElement();
		xw.WriteEndElement();


		// create content
		xw.WriteStartElement("XMI.content");
		xw.WriteStartElement("UML", "Model", null);
		xw.WriteAttributeString("xmi.id", "main-model");
		xw.WriteStartElement("UML", "Namespace.ownedElement", null);
		SaveDiagramElements(xw, Diagram);
		// These ends close, in order, Namespace.ownedElement, Model and XMI.content. The last one
		// closes the XMI root.
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteEndElement();

		xw.WriteEndElement();
	}


	private void SaveDiagramElements(XmlTextWriter xw, Diagram diagram)
	{
		// Only elements whose model element is a UmlClass are written, each giving one Class
		// entry; other kinds are skipped.
		foreach (IConcreteDiagramElement concreteElement in diagram.AllElements)
		{
			if (concreteElement.ModelElement is UmlClass umlClass)
				WriteUmlClass(xw, umlClass);
		}
	}

	private void WriteUmlClass(XmlTextWriter xw, UmlClass umlClass)
	{
		xw.WriteStartElement("UML", "Class", null);
		xw.WriteAttributeString("xmi.id", umlClass.Uid);
		xw.WriteAttributeString("name", umlClass.Name);
		// A null visibility name becomes an empty string here, while attributes and operations
		// below pass theirs unchanged.
		xw.WriteAttributeString("visibility", umlClass.Visibility.Name ?? "");

		xw.WriteStartElement("UML", "Classifier.feature", null);
		foreach (AttributeField attribute in umlClass.Attributes)
		{
			xw.WriteStartElement("UML", "Attribute", null);
			// Ids join the class Uid, member Uid and name with underscores. For example, class c1
			// with attribute a2 named size gives c1_a2_size.
			xw.WriteAttributeString("xmi.id", umlClass.Uid + "_" + attribute.Uid + "_" + attribute.Name);
			xw.WriteAttributeString("name", attribute.Name);
			xw.WriteAttributeString("visibility", attribute.Visibility.Name);
			xw.WriteAttributeString("ownerScope", "instance");
			xw.WriteAttributeString("changeability", "changeable");
			xw.WriteAttributeString("targetScope", "instance");
			xw.WriteAttributeString("type", attribute.Type.Id);
			xw.WriteAttributeString("owner", umlClass.Uid);

			xw.WriteEndElement();
		}

		foreach (OperationField operationOperation in umlClass.Operations)
		{
			xw.WriteStartElement("UML", "Operation", null);
			xw.WriteAttributeString("xmi.id", umlClass.Uid + "_" + operationOperation.Uid + "_" + operationOperation.Name);
			xw.WriteAttributeString("name", operationOperation.Name);
			xw.WriteAttributeString("visibility", operationOperation.Visibility.Name);
			xw.WriteAttributeString("ownerScope", "instance");
			xw.WriteAttributeString("concurrency", "sequential");
			xw.WriteAttributeString("isQuery", "false");
			xw.WriteAttributeString("targetScope", "instance");
			xw.WriteAttributeString("type", operationOperation.Type.Id);
			xw.WriteAttributeString("owner", umlClass.Uid);

			// This container is written even when an operation has no parameters, and is then
			// empty.
			xw.WriteStartElement("UML", "BehavioralFeature.parameter", null);
			foreach (OperationParameter operationParameter in operationOperation.Parameters)
			{
				xw.WriteStartElement("UML", "Parameter", null);
				// Parameter ids use the operation's Uid plus the parameter name, with no parameter
				// Uid.
				xw.WriteAttributeString("xmi.id", umlClass.Uid + "_" + operationOperation.Uid + "_" + operationParameter.Name);
				xw.WriteAttributeString("name", operationParameter.Name);
				xw.WriteStartElement("UML", "Parameter.type", null);
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			xw.WriteEndElement();

			xw.WriteEndElement();
		}
		xw.WriteEndElement();

		xw.WriteEndElement();
	}
}

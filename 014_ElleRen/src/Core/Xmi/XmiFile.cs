using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi;

/// <summary>
/// An XMI document: its models, packages, profiles and other top-level elements (stereotype
/// applications), with an index of every loaded element by xmi:id.
/// </summary>
public class XmiFile
{
	public const string XmiNamespaceUri = "http://schema.omg.org/spec/XMI/2.1";
	public const string UmlNamespaceUri = "http://schema.omg.org/spec/UML/2.1";
	public const string SysmlNamespaceUri = "http://www.omg.org/spec/SysML/20181001/SysML";

	private readonly Dictionary<string, XmiElement> elementsById = new Dictionary<string, XmiElement>();

	public XNamespace XmiNamespace { get; private set; } = XmiNamespaceUri;

	public XNamespace UmlNamespace { get; private set; } = UmlNamespaceUri;

	public string FileName { get; private set; }

	/// <summary>The program that wrote the file (its xmi:Documentation's exporter); null where the file names none.</summary>
	public string Exporter { get; set; }

	public List<XmiElement> Models { get; } = new List<XmiElement>();

	public List<XmiElement> Packages { get; } = new List<XmiElement>();

	public List<XmiElement> Profiles { get; } = new List<XmiElement>();

	/// <summary>
	/// Top-level elements that are no model, package or profile.
	/// </summary>
	public List<XmiElement> Elements { get; } = new List<XmiElement>();

	public List<XmiFile> IncludedFiles { get; } = new List<XmiFile>();

	internal void Register(XmiElement element)
	{
		if (element.Id != null)
			elementsById[element.Id] = element;
	}

	public XmiElement GetElement(string id)
	{
		if (id == null)
			return null;
		elementsById.TryGetValue(id, out XmiElement element);
		return element;
	}

	/// <summary>
	/// The id that the reference named name on xelem holds: the attribute's value, else a child
	/// element's xmi:idref or href; null when there is neither.
	/// </summary>
	public string GetReference(XElement xelem, string name)
	{
		XElement child = xelem?.Element(name);
		if (child != null)
			return XmlUtils.GetValue(child.Attribute(XmiNamespace + "idref")) ?? XmlUtils.GetValue(child.Attribute("href"));
		return XmlUtils.GetValue(xelem?.Attribute(name));
	}

	/// <summary>
	/// Writes the reference as an attribute holding the id; nothing when there is none.
	/// </summary>
	public static void SaveReference(XmlTextWriter xw, string name, string id)
	{
		if (id != null)
			xw.WriteAttributeString(name, id);
	}

	/// <summary>
	/// Reads an XMI file. The root is xmi:XMI holding the top-level elements, or a single uml
	/// element. Files that an href of the main file names are loaded from includeFolder (the main
	/// file's folder when empty) into IncludedFiles.
	/// </summary>
	public static XmiFile Load(string fileName, string includeFolder)
	{
		return Load(fileName, includeFolder, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
	}

	/// <summary>
	/// loading holds the files already read, so that files naming each other are read once.
	/// </summary>
	private static XmiFile Load(string fileName, string includeFolder, HashSet<string> loading)
	{
		if (!System.IO.File.Exists(fileName) || !loading.Add(System.IO.Path.GetFullPath(fileName)))
			return null;
		XDocument doc = XDocument.Load(fileName);
		XmiFile file = new XmiFile { FileName = fileName };
		XElement root = doc.Root;
		file.XmiNamespace = root.GetNamespaceOfPrefix("xmi") ?? file.XmiNamespace;
		file.UmlNamespace = root.GetNamespaceOfPrefix("uml") ?? file.UmlNamespace;
		file.Exporter = XmlUtils.GetValue(root.Element(file.XmiNamespace + "Documentation")?.Attribute("exporter"));
		IEnumerable<XElement> tops = root.Name.LocalName == "XMI" ? root.Elements() : new[] { root };
		foreach (XElement xelem in tops)
		{
			if (xelem.Name.Namespace == file.XmiNamespace)
				continue;
			string prefix = root.GetPrefixOfNamespace(xelem.Name.Namespace);
			XmiElement element = XmiElement.Create(file, null, (prefix ?? "uml") + ":" + xelem.Name.LocalName);
			if (element == null)
			{
				element = new XmiUnknownElement(file, xelem);
				file.Elements.Add(element);
				continue;
			}
			element.LoadFrom(xelem);
			if (xelem.Name.Namespace == file.UmlNamespace && xelem.Name.LocalName == "Model")
				file.Models.Add(element);
			else if (xelem.Name.Namespace == file.UmlNamespace && xelem.Name.LocalName == "Package")
				file.Packages.Add(element);
			else if (xelem.Name.Namespace == file.UmlNamespace && xelem.Name.LocalName == "Profile")
				file.Profiles.Add(element);
			else
				file.Elements.Add(element);
		}
		string folder = string.IsNullOrEmpty(includeFolder) ? System.IO.Path.GetDirectoryName(fileName) : includeFolder;
		foreach (string included in root.Descendants().Select(x => XmlUtils.GetValue(x.Attribute("href"))).Where(x => x != null && x.Contains("#"))
			.Select(x => x.Substring(0, x.IndexOf('#'))).Where(x => x.Length > 0).Distinct())
		{
			XmiFile includedFile = Load(System.IO.Path.Combine(folder, included), folder, loading);
			if (includedFile != null)
				file.IncludedFiles.Add(includedFile);
		}
		return file;
	}

	/// <summary>
	/// Writes xmi:XMI with the xmi, uml and sysml prefixes, then the models, packages, profiles and the
	/// other elements.
	/// </summary>
	public void Save(string fileName)
	{
		using (XmlTextWriter xw = new XmlTextWriter(fileName, Encoding.UTF8))
		{
			xw.Formatting = Formatting.Indented;
			xw.WriteStartDocument();
			xw.WriteStartElement("xmi", "XMI", XmiNamespace.NamespaceName);
			xw.WriteAttributeString("xmi", "version", XmiNamespace.NamespaceName, "2.1");
			xw.WriteAttributeString("xmlns", "uml", null, UmlNamespace.NamespaceName);
			// The SysML stereotype applications are written under the sysml prefix.
			xw.WriteAttributeString("xmlns", "sysml", null, SysmlNamespaceUri);
			if (Exporter != null)
			{
				xw.WriteStartElement("xmi", "Documentation", XmiNamespace.NamespaceName);
				xw.WriteAttributeString("exporter", Exporter);
				xw.WriteEndElement();
			}
			foreach (XmiElement element in Models.Concat(Packages).Concat(Profiles).Concat(Elements))
				element.SaveTopLevel(xw);
			xw.WriteEndElement();
			xw.WriteEndDocument();
		}
		FileName = fileName;
	}
}

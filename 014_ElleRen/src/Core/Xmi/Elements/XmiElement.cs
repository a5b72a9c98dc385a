using System.Collections;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements;

/// <summary>
/// Base of every element of an XMI file: its xmi:id, xmi:type and name, the reference form
/// (xmi:idref or href) and the shared loading and saving helpers.
/// </summary>
public class XmiElement : IXmiElement
{
	private readonly XmiFile file;

	public XmiElement(XmiFile file)
	{
		this.file = file;
	}

	public XmiElement(XmiFile file, XmiElement parent)
		: this(file)
	{
		ParentElement = parent;
	}

	public XmiFile File
	{
		get { return file; }
	}

	public string Id { get; set; }

	public string Name { get; set; }

	public bool IsReference { get; set; }

	public bool IsLocalReference { get; set; }

	public XmiType XmiType { get; set; }

	public XmiElement ParentElement { get; set; }

	/// <summary>
	/// Writes the common attributes (xmi:type, xmi:id, name) into the element the caller opened.
	/// </summary>
	public virtual void Save(XmlTextWriter xw)
	{
		SaveCommon(xw);
	}

	protected void SaveCommon(XmlTextWriter xw)
	{
		if (XmiType != null)
			xw.WriteAttributeString("xmi", "type", XmiFile.XmiNamespaceUri, XmiType.Name);
		if (Id != null)
			xw.WriteAttributeString("xmi", "id", XmiFile.XmiNamespaceUri, Id);
		if (Name != null)
			xw.WriteAttributeString("name", Name);
	}

	/// <summary>
	/// Writes the element under tagName: a reference as xmi:idref (or href), else xmi:type, xmi:id
	/// and the content.
	/// </summary>
	public void Save(XmlTextWriter xw, string tagName)
	{
		int colon = tagName.IndexOf(':');
		if (colon < 0)
			xw.WriteStartElement(tagName);
		else
			xw.WriteStartElement(tagName.Substring(0, colon), tagName.Substring(colon + 1), null);
		if (IsReference)
		{
			if (IsLocalReference)
				xw.WriteAttributeString("xmi", "idref", XmiFile.XmiNamespaceUri, Id);
			else
				xw.WriteAttributeString("href", Id);
		}
		else
		{
			if (XmiType != null)
				xw.WriteAttributeString("xmi", "type", XmiFile.XmiNamespaceUri, XmiType.Name);
			if (Id != null)
				xw.WriteAttributeString("xmi", "id", XmiFile.XmiNamespaceUri, Id);
			SaveContent(xw);
		}
		xw.WriteEndElement();
	}

	/// <summary>
	/// Writes the name attribute; the element classes add their attributes before and their child
	/// elements after this call.
	/// </summary>
	/// <summary>
	/// A top-level element of the file: the classes that write their own tag in Save do so, the
	/// others are written under their xmi:type, or the uml or sysml prefix and their class name.
	/// </summary>
	internal void SaveTopLevel(XmlTextWriter xw)
	{
		if (GetType().GetMethod("Save", new[] { typeof(XmlTextWriter) }).DeclaringType != typeof(XmiElement))
			Save(xw);
		else
			Save(xw, XmiType?.Name ?? (GetType().Namespace.EndsWith(".Sysml") ? "sysml:" : "uml:") + GetType().Name);
	}

	internal void LoadFrom(XElement xelem)
	{
		LoadContent(xelem);
	}

	public virtual void SaveContent(XmlTextWriter xw)
	{
		if (Name != null)
			xw.WriteAttributeString("name", Name);
	}

	public void SaveArray<T>(XmlTextWriter xw, string name, IEnumerable<T> elements)
		where T : IXmiElement
	{
		if (elements == null)
			return;
		foreach (T element in elements)
			element?.Save(xw, name);
	}

	void IXmiElement.SaveArray(XmlTextWriter xw, string name, IList elements)
	{
		if (elements == null)
			return;
		foreach (IXmiElement element in elements)
			element?.Save(xw, name);
	}

	protected void SaveReferenceElement(XmlTextWriter xw, string name, Reference reference)
	{
		if (reference == null || (reference.ID == null && reference.Href == null))
			return;
		xw.WriteStartElement(name);
		if (reference.ID != null)
			xw.WriteAttributeString("xmi", "idref", XmiFile.XmiNamespaceUri, reference.ID);
		else
			xw.WriteAttributeString("href", reference.Href);
		xw.WriteEndElement();
	}

	protected void SaveReferenceElements(XmlTextWriter xw, string name, IEnumerable<Reference> references)
	{
		if (references == null)
			return;
		foreach (Reference reference in references)
			SaveReferenceElement(xw, name, reference);
	}

	protected void SaveReferenceAttribute(XmlTextWriter xw, string name, Reference reference)
	{
		if (reference?.ID != null)
			xw.WriteAttributeString(name, reference.ID);
	}

	public virtual string GetBaseId()
	{
		return Id;
	}

	public IXmiElement GetResolvedElement()
	{
		if (!IsReference)
			return this;
		return (IsLocalReference ? File?.GetElement(Id) : null) ?? this;
	}

	/// <summary>A reference to this element by its xmi:id in its file.</summary>
	public Reference GetReference()
	{
		return new Reference(File, Id);
	}

	/// <summary>
	/// An attribute value with '#' is an href into another file; any other value is an xmi:id in
	/// this file.
	/// </summary>
	public void SetReferenceFromAttribute(string reference)
	{
		IsReference = true;
		IsLocalReference = reference == null || !reference.Contains("#");
		Id = reference;
	}

	/// <summary>
	/// Reads xmi:id, xmi:type and name, or the reference when the element is only an xmi:idref or
	/// href, and registers the element with its file.
	/// </summary>
	protected virtual void LoadContent(XElement xelem)
	{
		if (xelem == null)
			return;
		string idref = GetValue(xelem.Attribute(File.XmiNamespace + "idref"));
		string href = GetValue(xelem.Attribute("href"));
		if (idref != null || href != null)
		{
			IsReference = true;
			IsLocalReference = idref != null;
			Id = idref ?? href;
			return;
		}
		LoadCommon(this, xelem);
	}

	public static void LoadCommon(XmiElement element, XElement xelem)
	{
		if (xelem == null)
			return;
		XmiFile file = element.File;
		element.Id = GetValue(xelem.Attribute(file.XmiNamespace + "id"));
		element.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name") ?? element.Name;
		element.XmiType = LoadType(file, xelem) ?? element.XmiType;
		file.Register(element);
	}

	/// <summary>
	/// The type that xelem's xmi:type attribute names; null when absent or unknown.
	/// </summary>
	public static XmiType LoadType(XmiFile file, XElement xelem)
	{
		return XmiType.FromName(GetValue(xelem?.Attribute(file.XmiNamespace + "type")));
	}

	protected static string GetValue(XAttribute attribute)
	{
		return XmlUtils.GetValue(attribute);
	}

	/// <summary>
	/// The value of the attribute or child element name of xelem, looked up without and then with
	/// the XMI namespace.
	/// </summary>
	public static object GetValue(XmiFile file, XElement xelem, string name)
	{
		if (xelem == null || name == null)
			return null;
		return XmlUtils.GetAttributeOrElementValue(xelem, name)
			?? XmlUtils.GetAttributeOrElementValue(xelem, file.XmiNamespace + name);
	}

	/// <summary>
	/// Loads the child element name of parentXElem by its xmi:type; null when there is no such
	/// child (an attribute of that name is left to the caller as a reference).
	/// </summary>
	public static XmiElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		return Load(file, owner, parentXElem?.Element(name));
	}

	/// <summary>
	/// Creates the element class that xelem's xmi:type names (uml:Class gives Uml.Class) and loads
	/// it; null when the type is absent or has no class here, so that the caller builds its own.
	/// </summary>
	public static XmiElement Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		string type = GetValue(xelem?.Attribute(file.XmiNamespace + "type"));
		XmiElement element = Create(file, owner, type);
		element?.LoadContent(xelem);
		return element;
	}

	/// <summary>
	/// A new, empty element for a "prefix:Name" type: uml gives the Uml classes, any other prefix
	/// the Sysml ones.
	/// </summary>
	internal static XmiElement Create(XmiFile file, XmiElement owner, string type)
	{
		if (type == null)
			return null;
		int colon = type.IndexOf(':');
		string prefix = colon < 0 ? "uml" : type.Substring(0, colon);
		string space = prefix == "uml" ? "Uml" : "Sysml";
		System.Type t = typeof(XmiElement).Assembly.GetType(typeof(XmiElement).Namespace + "." + space + "." + type.Substring(colon + 1));
		if (t == null || t.IsAbstract || !typeof(XmiElement).IsAssignableFrom(t))
			return null;
		ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
			new[] { typeof(XmiFile), typeof(XmiElement) }, null);
		return ctor?.Invoke(new object[] { file, owner }) as XmiElement;
	}

	/// <summary>
	/// The elements named name under xelem: each child element, then each id of a space-separated
	/// attribute of that name, loaded as a reference.
	/// </summary>
	public static List<T> LoadList<T>(XmiFile file, XmiElement parent, XElement xelem, string name, Func<XmiFile, XmiElement, XElement, T> load)
	{
		List<T> list = new List<T>();
		if (xelem == null)
			return list;
		foreach (XElement child in xelem.Elements(name))
		{
			T item = load(file, parent, child);
			if (item != null)
				list.Add(item);
		}
		string ids = GetValue(xelem.Attribute(name));
		if (ids != null)
		{
			foreach (string id in ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				T item = load(file, parent, new XElement(name, new XAttribute(file.XmiNamespace + "idref", id)));
				if (item != null)
					list.Add(item);
			}
		}
		return list;
	}
}

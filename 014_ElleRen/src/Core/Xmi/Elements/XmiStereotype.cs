using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements;

/// <summary>
/// The application of a stereotype (a SysML Block, Requirement ...) to model elements: a
/// top-level element of the file whose base_ attributes name the extended elements.
/// </summary>
public abstract class XmiStereotype : XmiElement
{
	protected XmiStereotype(XmiFile file, XmiElement parent)
		: base(file, parent)
	{
	}

	/// <summary>
	/// The element name of the application, which is the stereotype's name.
	/// </summary>
	public string StereotypeName { get; set; }

	/// <summary>
	/// The base_ values, one for each extended element.
	/// </summary>
	public List<XmiElementValue> Extensions { get; } = new List<XmiElementValue>();

	/// <summary>
	/// The stereotype instance that the importer attaches to the extended elements; null when
	/// the stereotype has none.
	/// </summary>
	public virtual DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return null;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);
		if (xelem == null)
			return;
		StereotypeName = xelem.Name.LocalName;
		foreach (XAttribute attribute in xelem.Attributes().Where(x => x.Name.LocalName.StartsWith("base_")))
			Extensions.Add(new XmiElementValue(attribute.Name.LocalName, attribute.Value));
	}

	public override string GetBaseId()
	{
		return Extensions.FirstOrDefault()?.Value?.ToString() ?? Id;
	}
}

using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements;

/// <summary>
/// A top-level element of an XMI file that has no class here, such as the application of a
/// stereotype from a user profile. It keeps its XML and writes it back unchanged.
/// </summary>
public class XmiUnknownElement : XmiElement
{
	public XmiUnknownElement(XmiFile file, XElement element)
		: base(file)
	{
		Element = element;
		LoadCommon(this, element);
	}

	public XElement Element { get; }

	public override void Save(XmlTextWriter xw)
	{
		Element.WriteTo(xw);
	}
}

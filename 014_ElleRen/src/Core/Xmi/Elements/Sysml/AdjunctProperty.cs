/*
 * Maps an adjunct-property element between XMI and memory: a base property plus a principal
 * element. Loading goes through one of two static Load overloads into LoadContent, which reads the
 * base class part first and then the two references. SaveContent writes them back in the same
 * order under the same names.
 */
using System.Xml.Linq;

using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class AdjunctProperty : XmiElement, IAdjunctProperty
{
	private IProperty     _base_Property;
	private IElement        _principal;

	public IProperty Base_Property
	{
		get { return _base_Property; }
		set { _base_Property = value; }
	}

	public IElement Principal
	{
		get { return _principal; }
		set { _principal = value; }
	}

	internal AdjunctProperty(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Builds a fresh instance from the child called name without asking XmiElement.Load; null only
	/// for a null parentElem.
	/// </summary>
	public static IAdjunctProperty Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		AdjunctProperty elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	public static IAdjunctProperty Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		AdjunctProperty newElem=XmiElement.Load(file, owner, xelem) as AdjunctProperty;

		if (newElem == null)
		{
			newElem=new AdjunctProperty(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_Property=Property.Load(File, this, xelem, "base_Property");
		// Principal is read with the general Element loader, so any element kind found under
		// "principal" is kept as IElement.
		Principal=Element.Load(File, this, xelem, "principal");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		// The element names match those read in LoadContent, so a saved element loads back into
		// the same properties.
		Base_Property.Save(xw, "base_Property");
		Principal.Save(xw, "principal");
	}
}

/*
 * Maps the classifier-behavior-property stereotype between XMI and memory, holding one reference
 * to its base property that LoadContent reads after the base part and SaveContent writes back
 * under the same name.
 */
using System.Xml.Linq;

using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class ClassifierBehaviorProperty : XmiElement, IClassifierBehaviorProperty
{
	private IProperty	_base_Property;

	public IProperty Base_Property
	{
		get { return _base_Property; }
		set { _base_Property = value; }
	}

	internal ClassifierBehaviorProperty(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Builds a new instance from the child called name without consulting XmiElement.Load; gives
	/// null only when parentElem is null.
	/// </summary>
	public static IClassifierBehaviorProperty Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		ClassifierBehaviorProperty elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// Returns the XmiElement.Load result when it is this type, otherwise a new instance filled
	/// from xelem.
	/// </summary>
	public static IClassifierBehaviorProperty Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		ClassifierBehaviorProperty newElem=XmiElement.Load(file, owner, xelem) as ClassifierBehaviorProperty;

		if (newElem == null)
		{
			newElem=new ClassifierBehaviorProperty(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	/// <summary>
	/// The base part is loaded first, in the same order SaveContent writes.
	/// </summary>
	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_Property=Property.Load(File, this, xelem, "base_Property");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		Base_Property.Save(xw, "base_Property");
	}
}

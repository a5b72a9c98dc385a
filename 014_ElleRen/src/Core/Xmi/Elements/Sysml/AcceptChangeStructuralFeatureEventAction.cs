/*
 * Maps a SysML stereotype application on an accept-event action between XMI and memory, holding a
 * single reference to the tagged action. Both static Load overloads end in LoadContent, which lets
 * the XmiStereotype base read its own part before resolving the base_AcceptEventAction child.
 * SaveContent writes in the same order, and CreateStereotypeInstance hands the importer a matching
 * diagram stereotype.
 */
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class AcceptChangeStructuralFeatureEventAction : XmiStereotype, IAcceptChangeStructuralFeatureEventAction
{
	private IAcceptEventAction	_base_AcceptEventAction;

	public IAcceptEventAction Base_AcceptEventAction
	{
		get { return _base_AcceptEventAction; }
		set { _base_AcceptEventAction = value; }
	}

	internal AcceptChangeStructuralFeatureEventAction(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Ignores any element registry and always builds a new instance from the child called name;
	/// only a null parentElem gives null.
	/// </summary>
	public static IAcceptChangeStructuralFeatureEventAction Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		AcceptChangeStructuralFeatureEventAction elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// Tries XmiElement.Load first; if it returns null or an object of another type, the as cast
	/// gives null and a new instance is filled straight from xelem.
	/// </summary>
	public static IAcceptChangeStructuralFeatureEventAction Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		AcceptChangeStructuralFeatureEventAction newElem=XmiElement.Load(file, owner, xelem) as AcceptChangeStructuralFeatureEventAction;

		if (newElem == null)
		{
			newElem=new AcceptChangeStructuralFeatureEventAction(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_AcceptEventAction=AcceptEventAction.Load(File, this, xelem, "base_AcceptEventAction");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		Base_AcceptEventAction.Save(xw, "base_AcceptEventAction");
	}

	/// <summary>
	/// The importer argument is not used; the result carries no data from this element.
	/// </summary>
	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new AcceptChangeStructuralFeatureEventActionStereotype();
	}
}

/*
 * Maps the allocated stereotype on a named element between XMI and memory, holding one reference
 * to that element. LoadContent reads the base stereotype part first and then base_NamedElement;
 * SaveContent writes the same order. CreateStereotypeInstance returns a fresh AllocatedStereotype
 * for the importer.
 */
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class Allocated : XmiStereotype, IAllocated
{
	private INamedElement	_base_NamedElement;

	public INamedElement Base_NamedElement
	{
		get { return _base_NamedElement; }
		set { _base_NamedElement = value; }
	}

	internal Allocated(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Builds a new instance from the child called name without consulting XmiElement.Load; null
	/// only when parentElem is null.
	/// </summary>
	public static IAllocated Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		Allocated elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// Uses the result of XmiElement.Load when it is an Allocated, otherwise creates one and fills
	/// it from xelem.
	/// </summary>
	public static IAllocated Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		Allocated newElem=XmiElement.Load(file, owner, xelem) as Allocated;

		if (newElem == null)
		{
			newElem=new Allocated(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_NamedElement=Abstraction.Load(File, this, xelem, "base_NamedElement");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		// Written under the same name LoadContent reads, so the reference round-trips.
		Base_NamedElement.Save(xw, "base_NamedElement");
	}

	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new AllocatedStereotype();
	}
}

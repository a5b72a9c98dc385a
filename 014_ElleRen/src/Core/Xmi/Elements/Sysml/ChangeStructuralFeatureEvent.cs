/*
 * Maps the SysML change-structural-feature event between XMI and memory: a reference to the base
 * change event and to the structural feature being watched. LoadContent reads the XmiStereotype
 * part first, then base_ChangeEvent and structuralFeature; SaveContent writes the same order under
 * the same names. CreateStereotypeInstance gives the importer the matching diagram stereotype.
 */
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class ChangeStructuralFeatureEvent : XmiStereotype, IChangeStructuralFeatureEvent
{
	private IChangeEvent	_base_ChangeEvent;
	private IStructuralFeature	_structuralFeature;

	public IChangeEvent Base_ChangeEvent
	{
		get { return _base_ChangeEvent; }
		set { _base_ChangeEvent = value; }
	}

	public IStructuralFeature StructuralFeature
	{
		get { return _structuralFeature; }
		set { _structuralFeature = value; }
	}

	internal ChangeStructuralFeatureEvent(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Always creates a new instance from the child called name; null only for a null parentElem.
	/// </summary>
	public static IChangeStructuralFeatureEvent Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		ChangeStructuralFeatureEvent elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// Keeps the XmiElement.Load result only when it is a ChangeStructuralFeatureEvent; otherwise
	/// builds and loads a new one from xelem.
	/// </summary>
	public static IChangeStructuralFeatureEvent Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		ChangeStructuralFeatureEvent newElem=XmiElement.Load(file, owner, xelem) as ChangeStructuralFeatureEvent;

		if (newElem == null)
		{
			newElem=new ChangeStructuralFeatureEvent(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_ChangeEvent=ChangeEvent.Load(File, this, xelem, "base_ChangeEvent");
		// The type is qualified with Uml because inside this class the bare name StructuralFeature
		// refers to the property.
		StructuralFeature=Uml.StructuralFeature.Load(File, this, xelem, "structuralFeature");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		Base_ChangeEvent.Save(xw, "base_ChangeEvent");
		StructuralFeature.Save(xw, "structuralFeature");
	}

	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new ChangeStructuralFeatureEventStereotype();
	}
}

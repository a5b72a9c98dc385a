/*
 * Maps the allocate stereotype applied to an activity partition between XMI and memory, with one
 * reference to the partition it tags. Both static Load overloads end in LoadContent, which reads
 * the XmiStereotype part before the base_ActivityPartition child, and SaveContent writes in that
 * same order. CreateStereotypeInstance gives the importer the matching diagram stereotype.
 */
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class AllocateActivityPartition : XmiStereotype, IAllocateActivityPartition
{
	private IActivityPartition	_base_ActivityPartition;

	public IActivityPartition Base_ActivityPartition
	{
		get { return _base_ActivityPartition; }
		set { _base_ActivityPartition = value; }
	}

	internal AllocateActivityPartition(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Always makes a new instance from the child called name; only a null parentElem gives null.
	/// </summary>
	public static IAllocateActivityPartition Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		AllocateActivityPartition elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// Falls back to a new instance loaded from xelem when XmiElement.Load returns null or a
	/// different type.
	/// </summary>
	public static IAllocateActivityPartition Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		AllocateActivityPartition newElem=XmiElement.Load(file, owner, xelem) as AllocateActivityPartition;

		if (newElem == null)
		{
			newElem=new AllocateActivityPartition(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_ActivityPartition=ActivityPartition.Load(File, this, xelem, "base_ActivityPartition");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		Base_ActivityPartition.Save(xw, "base_ActivityPartition");
	}

	/// <summary>
	/// No data from this element is copied into the returned stereotype.
	/// </summary>
	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new AllocateActivityPartitionStereotype();
	}
}

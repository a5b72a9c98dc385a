/*
 * Maps the block stereotype on a class between XMI and memory: a reference to the base class and
 * the isEncapsulated flag. LoadContent reads the base part, the class reference and the flag,
 * which may come from an attribute or a child element; SaveContent writes the flag as an attribute
 * first. CreateStereotypeInstance carries the flag over into the diagram BlockStereotype.
 */
using System.Xml.Linq;

using GarreTix.Common.Utils;

using SysML=ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class Block : XmiStereotype, IBlock
{
	private IClass  _base_Class;
	private bool    _isEncapsulated;

	public IClass Base_Class
	{
		get { return _base_Class; }
		set { _base_Class = value; }
	}

	public bool IsEncapsulated
	{
		get { return _isEncapsulated; }
		set { _isEncapsulated = value; }
	}

	/// <summary>
	/// Unlike the other loaders' constructors here this one is public, so code outside the assembly
	/// can create a Block.
	/// </summary>
	public Block(XmiFile file, XmiElement parent) : base(file, parent) { }

	public static IBlock Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		Block elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	public static IBlock Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		Block newElem=XmiElement.Load(file, owner, xelem) as Block;

		if (newElem == null)
		{
			newElem=new Block(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_Class=Class.Load(File, this, xelem, "base_Class");
		// The flag is looked up as either an attribute or a child element, so both XMI spellings
		// load.
		IsEncapsulated=XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isEncapsulated"));
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		// Written before base.SaveContent because XmlTextWriter accepts attributes only while the
		// start tag is open, before any child element is written.
		xw.WriteAttributeString("isEncapsulated", XmlUtils.BooleanToString(_isEncapsulated));

		base.SaveContent(xw);

		Base_Class.Save(xw, "base_Class");
	}

	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		// IsEncapsulated is the only value copied into the diagram stereotype.
		return new SysML::BlockStereotype { IsEncapsulated=IsEncapsulated };
	}
}

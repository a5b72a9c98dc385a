/*
 * Maps a bound reference between XMI and memory: a binding path of properties, the bound connector
 * end, a base property, and a lower and optional upper multiplicity. The multiplicity members are
 * also exposed as IEndPathMultiplicity through explicit members that forward to the same fields.
 * LoadContent reads the base part, the references, then the two bounds as invariant-culture
 * integers; SaveContent writes them back, leaving out upper when it has no value.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using GarreTix.Common.Utils;

using Uml=ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class BoundReference : XmiElement, IBoundReference, IEndPathMultiplicity
{
	private Uml.IConnectorEnd    _boundEnd;
	private Uml.IProperty        _base_Property;
	/// <summary>
	/// Starts as an empty list, not null, so the path can be read before LoadContent runs.
	/// </summary>
	private List<Uml.IProperty>	_bindingPath=[];
	private int                 _lower;
	/// <summary>
	/// Nullable so that a missing upper bound stays distinct from any number and is not written
	/// back on save.
	/// </summary>
	private int?                _upper;

	public List<Uml.IProperty> BindingPath
	{
		get { return _bindingPath; }
		set { _bindingPath = value; }
	}

	public Uml.IConnectorEnd BoundEnd
	{
		get { return _boundEnd; }
		set { _boundEnd = value; }
	}

	public Uml.IProperty Base_Property
	{
		get { return _base_Property; }
		set { _base_Property = value; }
	}

	public int Lower
	{
		get { return _lower; }
		set { _lower = value; }
	}

	public int? Upper
	{
		get { return _upper; }
		set { _upper = value; }
	}
	/// <summary>
	/// These forward to the public properties, so both interfaces share one set of fields.
	/// </summary>
	Uml.IProperty IEndPathMultiplicity.Base_Property { get { return Base_Property; } set { Base_Property=value; } }
	int IEndPathMultiplicity.Lower { get { return Lower; } set { Lower=value; } }
	int? IEndPathMultiplicity.Upper { get { return Upper; } set { Upper=value; } }

	internal BoundReference(XmiFile file, XmiElement parent) : base(file, parent) { }

	public static IBoundReference Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		BoundReference elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	public static IBoundReference Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		BoundReference newElem=XmiElement.Load(file, owner, xelem) as BoundReference;

		if (newElem == null)
		{
			newElem=new BoundReference(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		// Each item under bindingPath becomes an IProperty through Uml.Property.Load, with this
		// element as parent.
		BindingPath=LoadList<Uml.IProperty>(File, this, xelem, "bindingPath", (file, parent, elem) => Uml.Property.Load(file, parent, elem));
		BoundEnd=Uml.ConnectorEnd.Load(File, this, xelem, "boundEnd");
		Base_Property=Uml.Property.Load(File, this, xelem, "base_Property");
		// Parsed with the invariant culture, with 0 given as the default argument.
		Lower=XmlUtils.GetAttributeOrElementValue(xelem, "lower").ParseIntInvariant(0);
		// Gives null when no number is found, which later stops upper from being saved.
		Upper=XmlUtils.GetAttributeOrElementValue(xelem, "upper").ParseNullableIntInvariant();
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		SaveArray(xw, "bindingPath", BindingPath);
		BoundEnd.Save(xw, "boundEnd");
		Base_Property.Save(xw, "base_Property");
		// Lower is always written, even when it is 0; the invariant culture keeps the text
		// independent of the user's locale.
		xw.WriteElementString("lower", Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));

		if (Upper.HasValue)
			xw.WriteElementString("upper", Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
}

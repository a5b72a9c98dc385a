/*
 * Maps the binding-connector stereotype between XMI and memory, holding one reference to the
 * tagged connector. Both static Load overloads end in LoadContent, which reads the XmiStereotype
 * part before base_Connector; SaveContent writes in that order, and CreateStereotypeInstance gives
 * the importer a BindingConnectorStereotype.
 */
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public class BindingConnector : XmiStereotype, IBindingConnector
{
	private IConnector	_base_Connector;

	public IConnector Base_Connector
	{
		get { return _base_Connector; }
		set { _base_Connector = value; }
	}

	internal BindingConnector(XmiFile file, XmiElement parent) : base(file, parent) { }

	/// <summary>
	/// Always returns a new instance read from the child called name; a null parentElem gives null.
	/// </summary>
	public static IBindingConnector Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
	{
		if (parentElem == null)
			return null;

		BindingConnector elem=new(file, owner);

		elem.LoadContent(parentElem.Element(name));

		return elem;
	}

	/// <summary>
	/// When XmiElement.Load gives null or another type, a new BindingConnector is created and
	/// loaded from xelem instead.
	/// </summary>
	public static IBindingConnector Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		BindingConnector newElem=XmiElement.Load(file, owner, xelem) as BindingConnector;

		if (newElem == null)
		{
			newElem=new BindingConnector(file, owner);
			newElem.LoadContent(xelem);
		}

		return newElem;
	}

	protected override void LoadContent(XElement xelem)
	{
		base.LoadContent(xelem);

		Base_Connector=Connector.Load(File, this, xelem, "base_Connector");
	}

	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		base.SaveContent(xw);

		Base_Connector.Save(xw, "base_Connector");
	}

	/// <summary>
	/// The returned stereotype is created empty; nothing from this element is passed on.
	/// </summary>
	public override DiagramItems.Common.StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
	{
		return new BindingConnectorStereotype();
	}
}

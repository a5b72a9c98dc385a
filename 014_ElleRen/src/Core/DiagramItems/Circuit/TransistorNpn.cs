/*
 * Models an NPN bipolar transistor as a circuit element. It has a public constant type key, a
 * factory for ConcreteTransistorNpn, and empty XML detail hooks.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TransistorNpn : ModelElement<ConcreteTransistorNpn>, ICircuitDiagramItem
{
	/// <summary>
	/// Exposed as a const so that key lookups elsewhere can refer to it; TypeName returns this
	/// value.
	/// </summary>
	public const string ElementTypeName = "circuit-transistor-npn";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorNpn() { }
	public TransistorNpn( Project project, string name )
		: base( project, name ) { }
	public TransistorNpn( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTransistorNpn CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorNpn( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

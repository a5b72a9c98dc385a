/*
 * Models a tunnel diode as a circuit element. A fixed type key identifies it, it produces a
 * ConcreteTunnelDiode, and its XML hooks are empty.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TunnelDiode : ModelElement<ConcreteTunnelDiode>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-tunnel-diode"; }
	}

	protected TunnelDiode() { }
	public TunnelDiode( Project project, string name )
		: base( project, name ) { }
	public TunnelDiode( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTunnelDiode CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTunnelDiode( this, bounds );
	}

	/// <summary>
	/// No detail is written, so saving and then loading round-trips only what the shared element
	/// code handles.
	/// </summary>
	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

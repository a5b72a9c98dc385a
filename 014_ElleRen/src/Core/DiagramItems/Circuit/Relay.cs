/*
 * Represents a relay in a circuit project. Its type key is fixed, and CreateTypedDiagramElement
 * yields the ConcreteRelay that draws it.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Relay : ModelElement<ConcreteRelay>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-relay"; }
	}

	protected Relay() { }
	public Relay( Project project, string name )
		: base( project, name ) { }
	/// <summary>
	/// Passes an explicit id to the base, while the two-argument form leaves the id to the base
	/// constructor.
	/// </summary>
	public Relay( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteRelay CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteRelay( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

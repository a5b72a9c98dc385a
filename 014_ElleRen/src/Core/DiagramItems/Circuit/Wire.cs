/*
 * Models a wire as a relation between circuit elements, built on AbstractRelation rather than
 * ModelElement. Its concrete form is created without bounds, and it stores no XML detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Wire : AbstractRelation<ConcreteWire>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-wire";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected Wire() { }
	public Wire( Project project, string name )
		: base( project, name ) { }
	public Wire( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteWire CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		// The bounds argument is ignored; the ConcreteWire is built from the wire alone, so any
		// rectangle passed in has no effect.
		return new ConcreteWire( this );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/*
 * Represents a Zener diode as a circuit model element. It has a literal type key, creates a
 * ConcreteZenerDiode when placed, and uses empty XML detail hooks.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ZenerDiode : ModelElement<ConcreteZenerDiode>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-zener-diode"; }
	}

	protected ZenerDiode() { }
	public ZenerDiode( Project project, string name )
		: base( project, name ) { }
	public ZenerDiode( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Returns a new drawable on each call, tied back to this element and sized by the bounds the
	/// caller gives.
	/// </summary>
	public override ConcreteZenerDiode CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteZenerDiode( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/*
 * Represents a Schottky diode as a circuit model element. It has a fixed type key, produces a
 * ConcreteSchottkyDiode on request, and stores no per-element XML detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class SchottkyDiode : ModelElement<ConcreteSchottkyDiode>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-schottky-diode"; }
	}

	protected SchottkyDiode() { }
	public SchottkyDiode( Project project, string name )
		: base( project, name ) { }
	public SchottkyDiode( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteSchottkyDiode CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteSchottkyDiode( this, bounds );
	}

	/// <summary>
	/// Writes nothing, so the element's XML output holds only what other code writes around this
	/// call.
	/// </summary>
	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/*
 * Models a P-channel JFET for circuit diagrams. It exposes its type key as a public constant,
 * builds a ConcreteTransistorJfetPChannel drawable, and leaves its XML detail hooks empty.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TransistorJfetPChannel : ModelElement<ConcreteTransistorJfetPChannel>, ICircuitDiagramItem
{
	/// <summary>
	/// Differs from the N-channel key only in its final letter, so code that matches on keys must
	/// compare the whole string.
	/// </summary>
	public const string ElementTypeName = "circuit-transistor-jfet-p";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorJfetPChannel() { }
	public TransistorJfetPChannel( Project project, string name )
		: base( project, name ) { }
	public TransistorJfetPChannel( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTransistorJfetPChannel CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorJfetPChannel( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

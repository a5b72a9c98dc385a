/*
 * Models an N-channel JFET for circuit diagrams. It exposes its type key as a public constant,
 * creates a ConcreteTransistorJfetNChannel drawable when placed, and writes and reads no XML
 * detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TransistorJfetNChannel : ModelElement<ConcreteTransistorJfetNChannel>, ICircuitDiagramItem
{
	/// <summary>
	/// Shared key: TypeName returns this constant, so code that compares against ElementTypeName
	/// always matches instances of this class.
	/// </summary>
	public const string ElementTypeName = "circuit-transistor-jfet-n";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorJfetNChannel() { }
	public TransistorJfetNChannel( Project project, string name )
		: base( project, name ) { }
	public TransistorJfetNChannel( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTransistorJfetNChannel CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorJfetNChannel( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

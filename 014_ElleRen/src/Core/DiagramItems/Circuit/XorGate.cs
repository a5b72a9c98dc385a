/*
 * Models an XOR logic gate for circuit diagrams. It exposes its key as a constant, builds a
 * ConcreteXorGate drawable, and saves no extra detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class XorGate : ModelElement<ConcreteXorGate>, ICircuitDiagramItem
{
	/// <summary>
	/// Kept separate from "circuit-xnor-gate"; each gate type is told apart only by its full key.
	/// </summary>
	public const string ElementTypeName = "circuit-xor-gate";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected XorGate() { }
	public XorGate( Project project, string name )
		: base( project, name ) { }
	public XorGate( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteXorGate CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteXorGate( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

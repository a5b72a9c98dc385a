/*
 * Models an XNOR logic gate as a circuit element. It has a constant type key, a ConcreteXnorGate
 * factory, and XML hooks that read and write nothing.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class XnorGate : ModelElement<ConcreteXnorGate>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-xnor-gate";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected XnorGate() { }
	public XnorGate( Project project, string name )
		: base( project, name ) { }
	public XnorGate( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteXnorGate CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteXnorGate( this, bounds );
	}

	/// <summary>
	/// The load hook comes before the save hook here; the order of these overrides does not matter
	/// to how they are called.
	/// </summary>
	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }

	public override void SaveDetail( XmlTextWriter xw ) { }
}

/*
 * Models a resistor as a circuit element. It supplies its type key, creates a ConcreteResistor
 * when one is placed, and writes no detail of its own to XML.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Resistor : ModelElement<ConcreteResistor>, ICircuitDiagramItem
{
	/// <summary>
	/// Public const, so other code can match this type key without an instance. TypeName returns
	/// the same constant, so the two cannot differ. Other assemblies copy a const value in when
	/// they compile.
	/// </summary>
	public const string ElementTypeName = "circuit-resistor";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected Resistor() { }
	public Resistor( Project project, string name )
		: base( project, name ) { }
	public Resistor( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteResistor CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteResistor( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/*
 * Represents a thermistor as a circuit element. It pairs a literal type key with a
 * ConcreteThermistor factory and saves no extra detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Thermistor : ModelElement<ConcreteThermistor>, ICircuitDiagramItem
{
	public override string TypeName
	{
		// The key is a literal, not a shared constant, so any code that matches on it must spell
		// it exactly the same way.
		get { return "circuit-thermistor"; }
	}

	protected Thermistor() { }
	public Thermistor( Project project, string name )
		: base( project, name ) { }
	public Thermistor( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteThermistor CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteThermistor( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

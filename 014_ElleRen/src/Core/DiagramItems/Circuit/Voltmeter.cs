/*
 * Models a voltmeter as a circuit element. Its type key is a public constant, it creates a
 * ConcreteVoltmeter at given bounds, and it keeps no XML detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Voltmeter : ModelElement<ConcreteVoltmeter>, ICircuitDiagramItem
{
	/// <summary>
	/// TypeName returns this constant, so code matching on Voltmeter.ElementTypeName and the
	/// instance property see the same string.
	/// </summary>
	public const string ElementTypeName = "circuit-voltmeter";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected Voltmeter() { }
	public Voltmeter( Project project, string name )
		: base( project, name ) { }
	public Voltmeter( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteVoltmeter CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteVoltmeter( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

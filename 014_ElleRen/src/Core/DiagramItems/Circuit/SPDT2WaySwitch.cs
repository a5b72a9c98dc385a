/*
 * Models a single-pole double-throw switch as a circuit element. It supplies a literal type key
 * and a factory for ConcreteSPDT2WaySwitch, and keeps no detail in XML.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class SPDT2WaySwitch : ModelElement<ConcreteSPDT2WaySwitch>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-spdt-2way-switch"; }
	}

	protected SPDT2WaySwitch() { }
	public SPDT2WaySwitch( Project project, string name )
		: base( project, name ) { }
	public SPDT2WaySwitch( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// The bounds go straight to the concrete element without any check here, so an empty or
	/// negative rectangle is passed on unchanged.
	/// </summary>
	public override ConcreteSPDT2WaySwitch CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteSPDT2WaySwitch( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

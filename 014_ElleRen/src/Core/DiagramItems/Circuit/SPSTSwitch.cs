/*
 * Models a single-pole single-throw switch in a circuit project. It has a literal type key,
 * creates a ConcreteSPSTSwitch drawable, and uses empty XML detail hooks.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class SPSTSwitch : ModelElement<ConcreteSPSTSwitch>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-spst-switch"; }
	}

	protected SPSTSwitch() { }
	public SPSTSwitch( Project project, string name )
		: base( project, name ) { }
	/// <summary>
	/// Use this overload when the id is already known, for example when an element is rebuilt with
	/// its existing id.
	/// </summary>
	public SPSTSwitch( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteSPSTSwitch CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteSPSTSwitch( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

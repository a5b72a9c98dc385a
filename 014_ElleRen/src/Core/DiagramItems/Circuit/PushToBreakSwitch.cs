/*
 * Models a push-to-break switch as an element of a circuit project. It reports a fixed type key,
 * builds its drawable ConcretePushToBreakSwitch on request, and adds nothing of its own to the
 * saved XML.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class PushToBreakSwitch : ModelElement<ConcretePushToBreakSwitch>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-push-to-break-switch"; }
	}

	protected PushToBreakSwitch() { }
	public PushToBreakSwitch( Project project, string name )
		: base( project, name ) { }
	public PushToBreakSwitch( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Each call makes a new drawable that refers back to this model element and is placed at the
	/// given bounds.
	/// </summary>
	public override ConcretePushToBreakSwitch CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcretePushToBreakSwitch( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

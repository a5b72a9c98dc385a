/*
 * Defines the push-to-make switch for circuit diagrams. It pairs a constant type key with a
 * factory for its ConcretePushToMakeSwitch drawable and with empty XML save and load hooks.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class PushToMakeSwitch : ModelElement<ConcretePushToMakeSwitch>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-push-to-make-switch"; }
	}

	/// <summary>
	/// The parameterless constructor is protected, so only derived classes can call it; outside
	/// callers must supply at least a project and a name.
	/// </summary>
	protected PushToMakeSwitch() { }
	public PushToMakeSwitch( Project project, string name )
		: base( project, name ) { }
	public PushToMakeSwitch( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcretePushToMakeSwitch CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcretePushToMakeSwitch( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

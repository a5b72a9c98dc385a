/*
 * Represents a trimmer capacitor in a circuit project. It has a literal type key, creates a
 * ConcreteTrimmerCapacitor when placed, and stores no extra XML detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TrimmerCapacitor : ModelElement<ConcreteTrimmerCapacitor>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-trimmer-capacitor"; }
	}

	protected TrimmerCapacitor() { }
	public TrimmerCapacitor( Project project, string name )
		: base( project, name ) { }
	/// <summary>
	/// Takes a supplied id instead of leaving the id to the base constructor, as the two-argument
	/// overload does.
	/// </summary>
	public TrimmerCapacitor( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTrimmerCapacitor CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTrimmerCapacitor( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

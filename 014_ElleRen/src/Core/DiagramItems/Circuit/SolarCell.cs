/*
 * Models a solar cell in a circuit project. A literal type key identifies it,
 * CreateTypedDiagramElement returns a ConcreteSolarCell, and the XML detail hooks do nothing.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class SolarCell : ModelElement<ConcreteSolarCell>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-solar-cell"; }
	}

	protected SolarCell() { }
	public SolarCell( Project project, string name )
		: base( project, name ) { }
	public SolarCell( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Returns a new object on every call; the model element keeps no reference to it here.
	/// </summary>
	public override ConcreteSolarCell CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteSolarCell( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

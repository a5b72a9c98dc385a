/*
 * Describes a rheostat as a circuit model element whose drawn form is a ConcreteRheostat. It has a
 * fixed type key and saves no extra detail.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class Rheostat : ModelElement<ConcreteRheostat>, ICircuitDiagramItem
{
	public override string TypeName
	{
		get { return "circuit-rheostat"; }
	}

	protected Rheostat() { }
	public Rheostat( Project project, string name )
		: base( project, name ) { }
	public Rheostat( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteRheostat CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteRheostat( this, bounds );
	}

	/// <summary>
	/// Both XML hooks are empty, so saving writes no detail content for this element and loading
	/// reads nothing from elem.
	/// </summary>
	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

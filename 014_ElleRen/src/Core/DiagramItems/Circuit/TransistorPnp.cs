/*
 * Models a PNP bipolar transistor as a circuit element. It mirrors the NPN class, with its own
 * constant key and ConcreteTransistorPnp drawable.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class TransistorPnp : ModelElement<ConcreteTransistorPnp>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-transistor-pnp";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorPnp() { }
	public TransistorPnp( Project project, string name )
		: base( project, name ) { }
	public TransistorPnp( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Creates the drawable at the requested bounds and links it back to this model element through
	/// the constructor argument.
	/// </summary>
	public override ConcreteTransistorPnp CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorPnp( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

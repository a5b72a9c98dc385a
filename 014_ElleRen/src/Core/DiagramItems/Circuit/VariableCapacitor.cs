/*
 * Represents a variable capacitor for circuit diagrams. It pairs a literal type key with a
 * ConcreteVariableCapacitor factory and adds nothing to the saved XML.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class VariableCapacitor : ModelElement<ConcreteVariableCapacitor>, ICircuitDiagramItem
{
	public override string TypeName
	{
		// The key is distinct from "circuit-trimmer-capacitor", so the two capacitor kinds stay
		// separate types even though their code is the same.
		get { return "circuit-variable-capacitor"; }
	}

	protected VariableCapacitor() { }
	public VariableCapacitor( Project project, string name )
		: base( project, name ) { }
	public VariableCapacitor( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteVariableCapacitor CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteVariableCapacitor( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

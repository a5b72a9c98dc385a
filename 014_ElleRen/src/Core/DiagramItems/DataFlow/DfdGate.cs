/*
 * Defines the data-flow gate model element, identified by the type name "dfd-gate". It creates a
 * ConcreteDfdGate with the given bounds as its diagram element, and its detail saving and XML
 * reading add no data of their own.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DataFlow;

[Serializable]
public class DfdGate : ModelElement<ConcreteDfdGate>, IDfdEntity
{
	public override string TypeName => "dfd-gate";

	protected DfdGate() {}

	public DfdGate(Project project, string name) : base(project, name) { }

	public DfdGate(Project project, string name, string id) : base(project, name, id) { }

	public override ConcreteDfdGate CreateTypedDiagramElement(RectangleF bounds) => new ConcreteDfdGate(this, bounds);

	public override void SaveDetail(XmlTextWriter xw) {}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {}
}

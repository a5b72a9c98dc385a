using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DataFlow;

/// <summary>
/// A data flow between the entities of a data-flow diagram; its name is the data that flows. It
/// keeps nothing beyond the base relation.
/// </summary>
[Serializable]
public class DfdDataFlow : AbstractRelation<ConcreteDfdDataFlow>
{
	public override string TypeName => "dfd-data-flow";

	protected DfdDataFlow() {}

	public DfdDataFlow(Project project, string name) : base(project, name) { }

	public DfdDataFlow(Project project, string name, string id) : base(project, name, id) { }

	public override ConcreteDfdDataFlow CreateTypedDiagramElement(RectangleF bounds) => new ConcreteDfdDataFlow(this);

	public override void SaveDetail(XmlTextWriter xw) {}
}

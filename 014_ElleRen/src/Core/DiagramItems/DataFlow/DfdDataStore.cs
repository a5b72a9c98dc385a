using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DataFlow;

/// <summary>
/// A data store in a data-flow diagram; it stores no details beyond the base model element.
/// </summary>
[Serializable]
public class DfdDataStore : ModelElement<ConcreteDfdDataStore>, IDfdEntity
{
	/// <summary>
	/// The type name identifies this element kind and must stay distinct from the other dfd kinds.
	/// </summary>
	public override string TypeName => "dfd-data-store";

	protected DfdDataStore() {}

	public DfdDataStore(Project project, string name) : base(project, name) { }

	public DfdDataStore(Project project, string name, string id) : base(project, name, id) { }

	public override ConcreteDfdDataStore CreateTypedDiagramElement(RectangleF bounds) => new ConcreteDfdDataStore(this, bounds);

	public override void SaveDetail(XmlTextWriter xw) {}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {}
}

using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DataFlow;

/// <summary>
/// An external entity that acts as a boundary between the systems and other actors in a data-flow diagram.
/// </summary>
[Serializable]
public class DfdExternal : ModelElement<ConcreteDfdExternal>, IDfdEntity
{
	/// <summary>
	/// The type name identifies this element kind and must stay distinct from other elements' type
	/// names.
	/// </summary>
	public override string TypeName => "dfd-external";

	protected DfdExternal() {}

	public DfdExternal(Project project, string name) : base(project, name) { }

	public DfdExternal(Project project, string name, string id) : base(project, name, id) { }

	public override ConcreteDfdExternal CreateTypedDiagramElement(RectangleF bounds) => new ConcreteDfdExternal(this, bounds);

	/// <summary>
	/// This element has no details beyond the base element, so nothing extra is written or read.
	/// </summary>
	public override void SaveDetail(XmlTextWriter xw) {}

	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {}
}

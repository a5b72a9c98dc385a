/*
 * Model relation of type "bt-connector" that creates ConcreteConnector elements and reads and
 * writes no detail of its own in project XML.
 */
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class Connector : AbstractRelation<ConcreteConnector>
{
	protected Connector()
	{}

	public Connector(Project project, string name) : base(project, name)
	{ }

	public Connector(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-connector";

	/// <summary>
	/// The bounds argument is ignored, so the connector element is built from this relation alone.
	/// </summary>
	public override ConcreteConnector CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteConnector(this);
	}

	/// <summary>
	/// Writes nothing, and SetDetailsFromXElement below reads nothing, so the two stay in step.
	/// </summary>
	public override void SaveDetail(XmlTextWriter xw)
	{
	}

	public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
	{
	}
}

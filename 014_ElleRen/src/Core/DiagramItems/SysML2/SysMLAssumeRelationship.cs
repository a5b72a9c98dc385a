/*
 * Models the assume relationship, a general SysML relationship whose diagram element is a
 * ConcreteSysMLAssumeRelationship; it writes no details of its own to XML.
 */
using System.Drawing;
using System.Xml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLAssumeRelationship : SysMLGeneralRelationship<ConcreteSysMLAssumeRelationship>
{
	public override string TypeName => "sysml2-assume-relationship";

	public SysMLAssumeRelationship() { }

	public SysMLAssumeRelationship(Projecting.Project project, string name)
		: base(project, name)
	{
	}

	public SysMLAssumeRelationship(Projecting.Project project, string name, string id)
		: base(project, name, id)
	{
	}

	/// <summary>
	/// The bounds are not passed on; the element is built from this relationship alone.
	/// </summary>
	public override ConcreteSysMLAssumeRelationship CreateTypedDiagramElement(RectangleF bounds) => new(this);

	public override void SaveDetail(XmlTextWriter xw) { }

	/// <summary>
	/// Reads nothing, as SaveDetail writes nothing.
	/// </summary>
	public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem) { }
}

/*
 * Models the assignment kind of SysML action usage: it adds an "assign" stereotype field to its
 * base's fields, uses "assign" as its text definition name, and builds a
 * ConcreteSysMLAssignmentAction within given bounds as its diagram element.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLAssignmentActionUsage : SysMLActionUsage<ConcreteSysMLAssignmentAction>
{
	public override string TypeName => "sysml2-assign-action";
	/// <summary>
	/// Builds a new read-only list on each access, with the base fields first and the assign field
	/// last.
	/// </summary>
	public override IReadOnlyList<StereotypeField> AdditionalStereotypeFields =>
		new List<StereotypeField>(base.AdditionalStereotypeFields)
		{
			new(this, "assign", null),
		}.AsReadOnly();

	public SysMLAssignmentActionUsage() { }

	public SysMLAssignmentActionUsage(Projecting.Project project, string name)
		: base(project, name)
	{
	}

	public SysMLAssignmentActionUsage(Projecting.Project project, string name, string id)
		: base(project, name, id)
	{
	}

	public override ConcreteSysMLAssignmentAction CreateTypedDiagramElement(RectangleF bounds) => new(this, bounds);

	public override string GetSysMLElementTextDefinitionName() => "assign";
}

/*
 * Abstract generic base for perform action usages; it adds nothing and passes the project, name
 * and optional id straight to SysMLActionUsage.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

public abstract class SysMLPerformActionUsage<T> : SysMLActionUsage<T> where T : IConcreteDiagramElement
{
	protected SysMLPerformActionUsage()
	{
	}

	protected SysMLPerformActionUsage(Project project, string name) : base(project, name)
	{
	}

	protected SysMLPerformActionUsage(Project project, string name, string id) : base(project, name, id)
	{
	}
}

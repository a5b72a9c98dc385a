/*
 * Kinds of project item: project, model, diagram or element.
 */
namespace ElleRen.Projecting
{
	public enum ProjectItemType
	{
		Project,
		Model,
		Diagram,
		Element
	}
}

/*
 * Adds a settable project-tree expansion flag to an identifiable project item.
 */
namespace ElleRen.Core.Projecting
{
	public interface IExpandable: IIdentifiableProjectItem
	{
		bool ProjectTreeExpanded {get; set;}
	}
}

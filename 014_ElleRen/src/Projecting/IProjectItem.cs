/*
 * Contract for project items: a read-only unique id and an editable name.
 */
using ElleRen.ProjectXml;

namespace ElleRen.Projecting
{
	public interface IProjectItem
	{
		string Uid { get; }
		string Name { get; set; }
	}
}

/*
 * Base for tools that create a new documentation item on each call to CreateItem.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
	public abstract class DocumentationTool
	{
		public abstract DocumentationItem CreateItem();
	}
}

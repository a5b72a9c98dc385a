/*
 * Creates a new documentation item for a diagram, passing null as its constructor argument.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
	public class DiagramTool : DocumentationTool
	{
		public DiagramTool()
		{
		}


		public override DocumentationItem CreateItem()
		{
			return new DiagramItem(null);
		}
	}
}

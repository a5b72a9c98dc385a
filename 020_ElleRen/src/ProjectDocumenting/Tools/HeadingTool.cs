/*
 * Creates a new heading item whose initial text is an empty string.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
	public class HeadingTool : DocumentationTool
	{
		public HeadingTool()
		{
		}

		public override DocumentationItem CreateItem()
		{
			return new HeadingItem("");
		}
	}
}

/*
 * Creates a new text item whose initial text is an empty string.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
	public class TextTool : DocumentationTool
	{
		public TextTool()
		{
		}

		public override DocumentationItem CreateItem()
		{
			return new TextItem("");
		}
	}
}

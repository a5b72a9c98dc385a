/*
 * Tool that yields a fresh text item with an empty string on every CreateItem call.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
    public class TextTool : DocumentationTool
    {
        public override DocumentationItem CreateItem()
        {
            return new TextItem("");
        }
    }
}

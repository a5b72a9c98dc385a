/*
 * Tool that yields a fresh heading item with an empty string on every CreateItem call.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
    public class HeadingTool : DocumentationTool
    {
        public override DocumentationItem CreateItem()
        {
            return new HeadingItem("");
        }
    }
}

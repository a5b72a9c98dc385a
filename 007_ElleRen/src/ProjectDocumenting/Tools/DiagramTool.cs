/*
 * Tool that yields a fresh diagram item, constructed with null, on every CreateItem call.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
    public class DiagramTool : DocumentationTool
    {
        public override DocumentationItem CreateItem()
        {
            return new DiagramItem(null);
        }
    }
}

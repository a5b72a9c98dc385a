/*
 * Base for tools that each produce a new documentation item on request.
 */
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Tools
{
    public abstract class DocumentationTool
    {
        public abstract DocumentationItem CreateItem();
    }
}

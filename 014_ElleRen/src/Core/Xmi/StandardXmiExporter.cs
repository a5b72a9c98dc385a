using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi
{
    /// <summary>
    /// The program's XMI export: the whole project, or the diagrams that show the chosen
    /// elements.
    /// </summary>
    public class StandardXmiExporter : NewXmiExporter
    {
        public StandardXmiExporter(Project project)
            : base(project)
        {
        }

        public StandardXmiExporter(Project project, IEnumerable<ModelElement> elements)
            : base(project, elements.SelectMany(x => x.ConcreteElements).Select(x => x.ParentDiagram).Where(x => x != null).Distinct().ToList())
        {
        }
    }
}

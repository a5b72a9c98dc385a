/*
 * Base of the XMI exporters: each subclass writes the project to a named file, and the path
 * overload passes its full name to that method.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi
{
    /// <summary>Writes a project's model to an XMI file.</summary>
    public abstract class XmiExporter
    {
        protected XmiExporter(Project project)
        {
            Project = project;
        }

        public Project Project { get; }

        public abstract void ExportToFile(string filename);

        public void ExportToFile(GarreTixPath path)
        {
            ExportToFile(path.FullName);
        }
    }
}

using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi
{
    /// <summary>
    /// The program's XMI import: reads the file's XMI version and hands the file to the importer
    /// of that version (XMI 1.x or 2.x).
    /// </summary>
    public class XmiImporter : IXmiImporter
    {
        public XmiImporter(Project project)
        {
            Project = project;
        }

        public Project Project { get; set; }

        public Project StereotypeProject { get; set; }

        /// <exception cref="NotSupportedException">The file is no XMI of a version that can be read.</exception>
        public List<Folder> ImportFile(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            string version = (string)root.Attribute("xmi.version");
            IXmiImporter importer;
            if (version != null)
            {
                if (!version.StartsWith("1", StringComparison.Ordinal))
                    throw new NotSupportedException("XMI version " + version + " is not supported.");
                importer = new XmiImporter12(Project);
            }
            else if (root.GetNamespaceOfPrefix("xmi") != null || root.GetNamespaceOfPrefix("uml") != null)
                importer = new NewXmiImporter(Project);
            else
                throw new NotSupportedException("The file is not an XMI file.");
            importer.StereotypeProject = StereotypeProject;
            return importer.ImportFile(fileName);
        }
    }
}

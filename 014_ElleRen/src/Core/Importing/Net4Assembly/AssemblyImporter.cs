using System.IO;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing.Net4Assembly
{
    /// <summary>
    /// Reverse engineering of .NET assemblies: each assembly is analyzed by Net4ReverseEngineering
    /// and its classes, interfaces and enumerations become UML elements, in a folder for each
    /// namespace when CreateHierarchyByNamespaces is set, else in one folder named after the file.
    /// </summary>
    public class AssemblyImporter : ClassModelImporter
    {
        public AssemblyImporter(Project project) : base(project)
        {
        }

        protected override string ImportCommandName => "AssemblyImport";

        protected override void ImportFile(string file)
        {
            var classes = new Net4AssemblyReader().Read(file);
            var elements = new AssemblyModelGenerator(Project).Generate(classes);
            Folder fileFolder = new Folder(Project) { Name = Path.GetFileNameWithoutExtension(file) };
            foreach (var group in classes.Zip(elements, (analyzed, element) => new { analyzed.ClassNamespace, element }).GroupBy(x => x.ClassNamespace ?? ""))
            {
                Folder folder = fileFolder;
                if (CreateHierarchyByNamespaces && group.Key.Length > 0)
                    folder = new Folder(Project) { Name = group.Key, Namespace = group.Key };
                foreach (var item in group)
                    AddCreatedElement(folder, item.element);
            }
        }
    }
}

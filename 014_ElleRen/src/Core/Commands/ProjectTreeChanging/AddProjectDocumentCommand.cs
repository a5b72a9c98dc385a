using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ProjectTreeChanging
{
    /// <summary>
    /// Adds a document to the project's documents, in the given folder (none for a document of the
    /// project itself); undo takes it out again.
    /// </summary>
    public class AddProjectDocumentCommand : Command, IProjectTreeChangeCommand
    {
        private readonly Project project;
        private readonly Folder folder;

        public SimDocument Document
        {
            get { return (SimDocument)Parameter; }
        }

        public AddProjectDocumentCommand(SimDocument document, Project project)
            : this(document, project, null)
        {
        }

        protected AddProjectDocumentCommand(SimDocument document, Project project, Folder folder)
            : base(document)
        {
            this.project = project;
            this.folder = folder;
        }

        public override Command Execute()
        {
            Redo();
            ProcessCallback(Document);
            return this;
        }

        public override void Undo()
        {
            project.Documents.Remove(Document);
        }

        public override void Redo()
        {
            Document.Project = project;
            Document.ParentFolder = folder;
            if (!project.Documents.Contains(Document))
                project.Documents.Add(Document);
        }
    }

    /// <summary>
    /// Adds a document to a folder of the project; undo takes it out again.
    /// </summary>
    public class AddDocumentCommand : AddProjectDocumentCommand
    {
        public AddDocumentCommand(SimDocument document, Folder folder)
            : base(document, folder.Project, folder)
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing
{
    /// <summary>
    /// Base of the importers that read model files into folders of a project: each file is read
    /// by <see cref="ImportFile"/>, the elements built go to the folders they are added to, and
    /// each such folder gets a diagram from <see cref="CreateDiagram"/>.
    /// </summary>
    public abstract class ModelImporter
    {
        private readonly Dictionary<Folder, List<IModelElement>> elementsByFolder = new Dictionary<Folder, List<IModelElement>>();

        public Project Project { get; }

        /// <summary>
        /// The elements created so far, in the order they were added.
        /// </summary>
        public List<IModelElement> CreatedElements { get; } = new List<IModelElement>();

        public List<Diagram> CreatedDiagrams { get; } = new List<Diagram>();

        /// <summary>
        /// The name of the import as the project's change history shows it.
        /// </summary>
        protected abstract string ImportCommandName { get; }

        protected ModelImporter(Project project)
        {
            Project = project;
        }

        protected abstract void ImportFile(string file);

        /// <summary>
        /// Runs once every file is read.
        /// </summary>
        protected virtual void ProcessAfterImportingAllFiles()
        {
        }

        protected abstract Diagram CreateDiagram(Folder parentFolder, string nmspace, List<IModelElement> elements);

        protected void AddCreatedElement(Folder folder, IModelElement element)
        {
            if (!elementsByFolder.TryGetValue(folder, out List<IModelElement> elements))
            {
                elements = new List<IModelElement>();
                elementsByFolder.Add(folder, elements);
            }
            elements.Add(element);
            CreatedElements.Add(element);
        }

        /// <summary>
        /// The first created element of that name, or null.
        /// </summary>
        protected IModelElement GetItemByName(string name)
        {
            return CreatedElements.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// Reads the files and puts what they hold into <paramref name="targetFolder"/> (the project's
        /// top when null): a folder for each group of created elements, with its diagram.
        /// </summary>
        public List<Diagram> Import(Folder targetFolder, IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                ImportFile(file);
            }
            ProcessAfterImportingAllFiles();

            // one command named by the import, so one undo takes the folders, elements and diagrams away
            List<Commands.Command> commands = new List<Commands.Command>();
            foreach (KeyValuePair<Folder, List<IModelElement>> pair in elementsByFolder)
            {
                Folder folder = pair.Key;
                commands.Add(targetFolder == null ? new Commands.AddFolderCommand(Project, folder) : (Commands.Command)new Commands.AddNestedFolderCommand(targetFolder, folder));
                commands.Add(new Commands.AddModelElementsCommand(Project, pair.Value));
                commands.Add(new Commands.ProjectTreeChanging.MoveElementsToRepositoryCommand(folder, pair.Value));
                Diagram diagram = CreateDiagram(folder, folder.Namespace ?? folder.Name, pair.Value);
                // the importer may return a bare diagram: the folder's elements go on it; one that shows nothing is left out
                if (diagram != null && diagram.ElementCount == 0)
                    AddToDiagram(diagram, pair.Value);
                if (diagram != null && diagram.ElementCount > 0)
                {
                    commands.Add(new Commands.AddNewDiagramCommand(folder, diagram, false));
                    CreatedDiagrams.Add(diagram);
                }
            }
            // a relationship kept in another folder than its ends is drawn where both its ends are
            foreach (Diagram diagram in CreatedDiagrams)
                AddRelations(diagram, CreatedElements);
            Commands.CombinedCommand command = new Commands.CombinedCommand(ImportCommandName, commands);
            if (Project.ApplicationProcessor != null) Project.ApplicationProcessor.Execute(command); else Project.Execute(command);
            return CreatedDiagrams;
        }

        /// <summary>
        /// Places the elements on the diagram in rows, left to right, at the sizes that show them; a
        /// relationship joins its ends where the diagram shows both.
        /// </summary>
        protected static Diagram AddToDiagram(Diagram diagram, List<IModelElement> elements)
        {
            float x = 40, y = 40, rowHeight = 0;
            foreach (IModelElement element in elements.Where(e => !(e is IAbstractRelation)))
            {
                IConcreteDiagramElement item = diagram.CreateLinkedElement(element);
                RectangleF bounds = item.Bounds;
                if (x > 40 && x + bounds.Width > 1000)
                {
                    x = 40;
                    y += rowHeight + 40;
                    rowHeight = 0;
                }
                item.Bounds = new RectangleF(x, y, bounds.Width, bounds.Height);
                diagram.AddElement(item);
                x += bounds.Width + 40;
                rowHeight = Math.Max(rowHeight, bounds.Height);
            }
            AddRelations(diagram, elements);
            return diagram;
        }

        private static void AddRelations(Diagram diagram, List<IModelElement> elements)
        {
            foreach (IAbstractRelation relation in elements.OfType<IAbstractRelation>())
            {
                if (relation.FromItem != null && relation.ToItem != null && diagram.Contains(relation.FromItem) && diagram.Contains(relation.ToItem) && !diagram.Contains(relation))
                    diagram.AddElement(diagram.CreateLinkedElement(relation));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Utils;

namespace ElleRen.Core.Duplication
{
    /// <summary>
    /// Copies of diagrams: each copy has copies of the elements and, unless the copy shares the
    /// original's model, of their model elements, with new ids; it stands in the folder of the
    /// diagram it copies unless another is given.
    /// </summary>
    public class Duplicator
    {
        /// <summary>The copy's elements show the original's model elements instead of copies of them.</summary>
        public bool SharedModelWithOriginal { get; set; }

        /// <summary>The copied model elements are marked with Version and name their originals.</summary>
        public bool CreateNewVersion { get; set; }

        public ModelVersion Version { get; set; }

        /// <summary>A mapping definition from the original's model elements to their copies is added beside the copy.</summary>
        public bool CreateMappingDefinition { get; set; }

        /// <summary>
        /// A second diagram is made that shows the original's model elements beside their copies
        /// (it is made only when the model is copied).
        /// </summary>
        public bool CreateRelationshipDiagram { get; set; }

        /// <summary>The copy is made at once, outside the project's undo history, instead of as one undoable command.</summary>
        public bool ExecuteImmediately { get; set; }

        /// <summary>
        /// Copies the diagram into the folder (null: the original's folder) under the name (null:
        /// the original's name).
        /// </summary>
        public DuplicationResult DuplicateDiagram(Diagram diagram, string name, Folder folder)
        {
            folder = folder ?? diagram.Folder ?? diagram.Project?.Folders.FirstOrDefault();
            Project project = folder.Project;
            var result = new DuplicationResult();
            var commands = new List<Command>();
            Diagram copy = CopyDiagram(DiagramClipboardUtils.CreateCloner(diagram), diagram, project, SharedModelWithOriginal, result.OriginalIids, result.CopiedModelElements);
            if (name != null)
                copy.Name = name;
            result.DuplicatedDiagram = copy;
            List<IModelElement> copies = TakeCopies(result.CopiedModelElements);
            if (CreateNewVersion)
                foreach (KeyValuePair<IModelElement, IModelElement> pair in result.CopiedModelElements)
                {
                    pair.Value.Version = Version;
                    pair.Value.OriginalUid = pair.Key.Uid;
                }
            if (copies.Count > 0)
                commands.Add(new AddModelElementsCommand(project, copies));
            commands.Add(new AddNewDiagramCommand(folder, copy, true));
            if (CreateMappingDefinition && copies.Count > 0)
            {
                var mapping = new MappingDefinition(project, copy.Name) { FromDiagram = diagram, ToDiagram = copy };
                mapping.Rules.AddRange(result.CopiedModelElements.Select(x => new MappingRule { Name = x.Key.Name, FromElement = x.Key, ToElement = x.Value }));
                commands.Add(new AddMappingDefinitionCommand(folder, mapping));
                result.MappingDefinition = mapping;
            }
            if (CreateRelationshipDiagram && copies.Count > 0)
            {
                result.RelationshipDiagram = CreateRelationshipDiagramFor(diagram, copy);
                if (result.RelationshipDiagram != null)
                    commands.Add(new AddNewDiagramCommand(folder, result.RelationshipDiagram, false));
            }
            var command = new CombinedCommand("DuplicateDiagram", commands);
            if (ExecuteImmediately)
                command.Execute();
            else
                project.Execute(command);
            return result;
        }

        /// <summary>
        /// A diagram of the original's kind that shows the original's diagram elements and their
        /// copies side by side: the copies' shapes stand right of the originals'.
        /// </summary>
        private static Diagram CreateRelationshipDiagramFor(Diagram original, Diagram copy)
        {
            var iids = new Dictionary<string, IConcreteDiagramElement>();
            Diagram relationships = CopyDiagram(DiagramClipboardUtils.CreateCloner(original), original, original.Project, true, iids, new Dictionary<IModelElement, IModelElement>());
            relationships.Name = original.Name + " - " + copy.Name;
            float offset = original.AllElements.Select(x => x.Bounds.Right).DefaultIfEmpty(0).Max() + 50;
            Diagram copiedPart = CopyDiagram(DiagramClipboardUtils.CreateCloner(copy), copy, original.Project, true, iids, new Dictionary<IModelElement, IModelElement>());
            foreach (IConcreteDiagramElement element in copiedPart.AllElements.ToList())
            {
                copiedPart.RemoveElement(element);
                element.Bounds = new System.Drawing.RectangleF(element.Bounds.X + offset, element.Bounds.Y, element.Bounds.Width, element.Bounds.Height);
                relationships.AddElement(element);
            }
            return relationships;
        }

        /// <summary>
        /// A copy of the diagram with new ids; with sharedModel its elements show the original's
        /// model elements. Fills iids (each original element's Iid with its copy) and copiedModel
        /// (each original model element with its copy).
        /// </summary>
        private static Diagram CopyDiagram(GarreTix.Common.Cloning.Cloner cloner, Diagram diagram, Project project, bool sharedModel, Dictionary<string, IConcreteDiagramElement> iids, Dictionary<IModelElement, IModelElement> copiedModel)
        {
            List<IModelElement> models = diagram.AllElements.Select(x => x.ModelElement).Where(x => x != null).Distinct().ToList();
            if (sharedModel)
                models.ForEach(x => cloner.NeverClonedElements.Add(x));
            // only this diagram's layers and elements are copied: other diagrams that the model
            // elements stand on are referred to
            cloner.DoNotCloneTypes.UnionWith(new[] { typeof(Diagram), typeof(DiagramLayer), typeof(IConcreteDiagramElement) });
            cloner.AlwaysClonedElements.UnionWith(diagram.Layers.Cast<object>()
                .Concat(diagram.AllElements.SelectMany(x => x.GetAllNestedItemsRecursive(false).Prepend(x))));
            Diagram copy = cloner.Clone(diagram);
            copy.Uid = Guid.NewGuid().ToString();
            foreach (IConcreteDiagramElement original in diagram.AllElements)
                if (cloner.GetMappedCloneFor(original) is IConcreteDiagramElement clone && original.Iid != null)
                    iids[original.Iid] = clone;
            if (!sharedModel)
                foreach (IModelElement model in models)
                    if (cloner.GetMappedCloneFor(model) is IModelElement clone)
                    {
                        copiedModel[model] = clone;
                        // a copy stands on the copied diagrams alone, not where its original stands
                        foreach (IConcreteDiagramElement element in clone.ConcreteElements.Where(model.ConcreteElements.Contains).ToList())
                            clone.UnregisterConcreteItem(element);
                    }
            foreach (IConcreteDiagramElement element in copy.AllElements)
            {
                element.UpdateItemId(project, true);
                if (!sharedModel)
                    element.ModelElement?.UpdateItemId(project, true);
                element.ModelElement?.RegisterConcreteItem(element);
            }
            return copy;
        }

        /// <summary>
        /// One undoable command that adds a copy of each diagram. Model elements that several of
        /// the diagrams share are copied once, so the copies share them in the same way.
        /// </summary>
        public static Command GenerateCommandFor(Project project, List<Diagram> diagrams)
        {
            var commands = new List<Command>();
            if (diagrams == null || diagrams.Count == 0)
                return new CombinedCommand("DuplicateDiagrams", commands);
            var cloner = DiagramClipboardUtils.CreateCloner(diagrams[0]);
            var copiedModel = new Dictionary<IModelElement, IModelElement>();
            foreach (Diagram diagram in diagrams)
            {
                Folder folder = diagram.Folder ?? project.Folders.FirstOrDefault();
                if (folder == null)
                    continue;
                Diagram copy = CopyDiagram(cloner, diagram, project, false, new Dictionary<string, IConcreteDiagramElement>(), copiedModel);
                commands.Add(new AddNewDiagramCommand(folder, copy, true));
            }
            // the copied model elements stand at the project's top, where they are saved
            if (copiedModel.Count > 0)
                commands.Insert(0, new AddModelElementsCommand(project, TakeCopies(copiedModel)));
            return new CombinedCommand("DuplicateDiagrams", commands);
        }

        /// <summary>The copies, out of the repository of their originals (which holds them not).</summary>
        private static List<IModelElement> TakeCopies(Dictionary<IModelElement, IModelElement> copiedModel)
        {
            List<IModelElement> copies = copiedModel.Values.Distinct().ToList();
            copies.ForEach(x => x.Repository = null);
            return copies;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

namespace ElleRen.Core.Duplication
{
    /// <summary>
    /// Independent copies of diagrams: each copy has copies of the elements and of their model
    /// elements, with new ids, and stands in the folder of the diagram it copies.
    /// </summary>
    public static class Duplicator
    {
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
            cloner.DoNotCloneTypes.Add(typeof(Folder));
            foreach (Diagram diagram in diagrams)
            {
                Folder folder = diagram.Folder ?? project.Folders.FirstOrDefault();
                if (folder == null)
                    continue;
                Diagram copy = cloner.Clone(diagram);
                copy.Uid = Guid.NewGuid().ToString();
                foreach (IConcreteDiagramElement element in copy.AllElements)
                {
                    element.UpdateItemId(project, true);
                    element.ModelElement?.UpdateItemId(project, true);
                }
                commands.Add(new AddNewDiagramCommand(folder, copy, true));
            }
            return new CombinedCommand("DuplicateDiagrams", commands);
        }
    }
}

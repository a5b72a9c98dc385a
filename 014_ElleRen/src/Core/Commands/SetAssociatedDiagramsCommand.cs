using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the diagrams associated with a model element or field (the diagrams that open from it);
    /// undo gives back the ones it had when the command ran.
    /// </summary>
    public class SetAssociatedDiagramsCommand : ChangeTrackedCommand
    {
        private readonly IProjectItemWithLinks item;
        private readonly List<Diagram> newDiagrams;
        private List<Diagram> oldDiagrams;

        public Project Project { get; }

        /// <summary>The diagram the edit was made from; it may be null.</summary>
        public Diagram Diagram { get; }

        public IProjectItemWithLinks Item
        {
            get { return item; }
        }

        public SetAssociatedDiagramsCommand(Project project, Diagram diagram, IEnumerable<Diagram> diagrams, IProjectItemWithLinks item)
            : base(item as IChangeTrackable)
        {
            Project = project;
            Diagram = diagram;
            this.item = item;
            newDiagrams = new List<Diagram>(diagrams);
        }

        protected override void SpecificExecute()
        {
            oldDiagrams = new List<Diagram>(item.AssociatedDiagrams);
            item.SetAssociatedDiagrams(newDiagrams);
        }

        protected override void SpecificUndo()
        {
            item.SetAssociatedDiagrams(oldDiagrams);
        }

        protected override void SpecificRedo()
        {
            item.SetAssociatedDiagrams(newDiagrams);
        }
    }
}

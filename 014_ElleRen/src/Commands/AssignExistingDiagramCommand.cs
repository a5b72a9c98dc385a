/*
 * Undoable command that links existing diagrams to a model element without creating them. The
 * one-diagram form only adds a diagram, and Undo removes it again. On each Execute, the list form
 * takes a snapshot of the element's associated diagrams. It then either replaces them with the
 * list or adds the ones not yet present, and Undo restores the snapshot. Whether assigningDiagrams
 * is null decides which form runs.
 */
using System.Collections.Generic;
using System.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class AssignExistingDiagramCommand : Command, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand
    {

        #region Members
        private Project project;
        private Diagram diagram;
        private Diagram assigningDiagram;

        /// <summary>The diagrams assigned by the list form; null for the one-diagram form.</summary>
        private List<Diagram> assigningDiagrams;

        /// <summary>Whether the list replaces the item's associated diagrams instead of joining them.</summary>
        private bool setSingleDiagram;

        /// <summary>
        /// The list form of Execute takes this snapshot. It stays null until Execute has run, so
        /// Undo for that form relies on Execute coming first.
        /// </summary>
        private List<Diagram> oldDiagrams;
        #endregion

        #region Properties
        public Project Project
        {
            get { return this.project; }
            set { this.project = value; }
        }

        public Diagram Diagram
        {
            get { return this.diagram; }
            set { this.diagram = value; }
        }

        public Diagram AssigningDiagram
        {
            get { return assigningDiagram; }
            set { assigningDiagram = value; }
        }
        
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// The one-diagram form leaves assigningDiagrams null, which sends Execute and Undo down
        /// the single-diagram path.
        /// </summary>
        public AssignExistingDiagramCommand(Project project, Diagram parentDiagram, Diagram assigningDiagram,
            IModelElement item)
            : base(item)
        {
            this.project = project;
            this.diagram = parentDiagram;
            this.assigningDiagram = assigningDiagram;
        }

        /// <summary>
        /// Links the diagrams to the item: they join its associated diagrams, or replace them
        /// when setSingleDiagram is set; undo gives back the diagrams it had.
        /// </summary>
        public AssignExistingDiagramCommand(Project project, Diagram parentDiagram, IEnumerable<Diagram> assigningDiagrams,
            IModelElement item, bool setSingleDiagram)
            : base(item)
        {
            this.project = project;
            this.diagram = parentDiagram;
            // The list is copied, so later changes to the caller's sequence do not change what
            // Redo assigns.
            this.assigningDiagrams = new List<Diagram>(assigningDiagrams);
            this.setSingleDiagram = setSingleDiagram;
        }
        #endregion

        #region Methods

        public override Command Execute()
        {
            IModelElement item = (IModelElement)Parameter;
            // The one-diagram form needs no snapshot because Undo just removes the same diagram.
            if (assigningDiagrams == null)
            {
                item.AddAssociatedDiagram(this.assigningDiagram);
                return this;
            }
            oldDiagrams = new List<Diagram>(item.AssociatedDiagrams);
            if (setSingleDiagram)
                item.SetAssociatedDiagrams(assigningDiagrams);
            else
                item.AddAssociatedDiagrams(assigningDiagrams.Where(x => !oldDiagrams.Contains(x)));
            return this;
        }

        public override void Undo()
        {
            if (assigningDiagrams == null)
                ((IModelElement)Parameter).RemoveAssociatedDiagram(this.assigningDiagram);
            else
                ((IModelElement)Parameter).SetAssociatedDiagrams(oldDiagrams);
        }

        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}

/*
 * Deletion walks each model element in the group. For each one it asks the project for every
 * diagram element that shows it, together with that element's diagram, and strips each diagram
 * element out before removing the model element itself. The resulting map from diagram element to
 * diagram is what Undo replays. Redo reruns Execute, which starts a new map, so the map always
 * describes the latest deletion.
 */
using System;
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;

namespace ElleRen.Core.Commands {
    /// <summary>
    /// Deletes model elements from the project, with every diagram element that shows them; Undo
    /// puts both back. With dispose, a removed diagram element that is IDisposable is disposed;
    /// the program's callers pass false, so that Undo puts back live items.
    /// </summary>
    public class DeleteFromProjectCommand : GroupCommand<IModelElement>, IProjectItemLifeCycleCommand {
        private Project project;
        private readonly bool dispose;
        public Project Project {
            get { return project; }
            set { project = value; }
        }

        private Dictionary<IConcreteDiagramElement, Diagram> deletedConcreteItems = new Dictionary<IConcreteDiagramElement, Diagram>();
        public Dictionary<IConcreteDiagramElement, Diagram> DeletedConcreteItems {
            get { return deletedConcreteItems; }
            set { deletedConcreteItems = value; }
        }

        public DeleteFromProjectCommand(IEnumerable<IModelElement> items, Project project, bool dispose = false)
            : base(items) {
            this.project = project;
            this.dispose = dispose;
        }



        // Commands.
        public override Command Execute() {
            // Starting a new map on each run keeps entries from an earlier Execute from being
            // restored twice.
            deletedConcreteItems = new Dictionary<IConcreteDiagramElement, Diagram>();

            foreach (IModelElement itm in Items.Items) {
                Dictionary<IConcreteDiagramElement, Diagram> dictionary = project.GetAllReferencesOf(itm);
                foreach (KeyValuePair<IConcreteDiagramElement, Diagram> pair in dictionary) {
                    // Dictionary.Add throws if the same diagram element turns up again for another
                    // model element of the group.
                    deletedConcreteItems.Add(pair.Key, pair.Value);
                    // Children leave the diagram first, then the element itself, then its link to
                    // its parent container.
                    pair.Key.RemoveChildrenFromDiagram(pair.Value);
                    pair.Value.RemoveItem(pair.Key);
                    pair.Key.RemoveFromParent();
                    if (dispose && pair.Key is IDisposable) {
                        ((IDisposable)pair.Key).Dispose();
                    }
                }
                project.RemoveElement(itm);
                // Marks the model element's relation ends as not joined; Undo sets them back to
                // joined.
                DiagramItems.RelationEnds.SetJoined(itm, false);
            }

            return this;
        }

        public override void Undo() {
            // Model elements are restored before any diagram element that shows them.
            foreach (IModelElement itm in Items.Items) {
                project.AddElement(itm);
                DiagramItems.RelationEnds.SetJoined(itm, true);
            }
            foreach (KeyValuePair<IConcreteDiagramElement, Diagram> pair in deletedConcreteItems) {
                // For each pair recorded by the last Execute, restores the children, then the
                // parent link, then the element in its diagram.
                pair.Key.AddChildrenToDiagram(pair.Value);
                pair.Key.AddToParent();
                pair.Value.AddItem(pair.Key);
            }
        }

        public override void Redo() {
            this.Execute();
        }
    }
}

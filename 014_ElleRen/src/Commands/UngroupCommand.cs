using System.Collections.Generic;

#pragma warning disable 1591
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Represents ungroup objects command.
    /// </summary>
    /// <example>
    /// The following example shows how you can include <see cref="UngroupCommand"/> in the your command manager.
    ///<code lang="cs" title="Add UngroupCommand to command manager">
    ///List&lt;IDiagramItem> items = DiagramInformation.SelectedDiagramItems.Items; //get selected items
    ///Diagram diagram = DiagramInformation.GetActiveDiagramObject();             //get active diagram
    ///UngroupCommand command = new UngroupCommand(items, diagram);                   //create command
    ///CommandManager.AddCommand(command);                               //execute and add to buffer
    ///</code>
    ///</example>
///<criterionref id="CRL-UUC-UM"/>
    public class UngroupCommand : GroupCommand<ConcreteDiagramItem>, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }
        public UngroupCommand(List<ConcreteDiagramItem> items, Diagram diagram) : base(items) {
            this.diagram = diagram;
        }
        /// <summary>
        /// Moves each group's members onto the diagram, then removes the group itself. Items that
        /// are not groups are skipped.
        /// </summary>
        public override Command Execute()
        {
            foreach (var cd in Items.Items)
            {
                if (cd is ElementGroup)
                {
                    var group = (ElementGroup)cd;
                    var items = group.GroupedElements;
                    foreach (var it in items)
                    {
                        diagram.AddItem(it);
                    }
                    diagram.RemoveItem(cd);
                    cd.RemoveFromParent();
                    // the group's model element leaves the project, as undoing its creation takes it away
                    diagram.Project.RemoveItem(cd.ModelElement);
                }
            }
            return this;
        }

        /// <summary>
        /// Reverses the execute step: the members come off the diagram, and the group is put back
        /// under its parent and onto the diagram.
        /// </summary>
        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                if (item is ElementGroup)
                {
                    var group = (ElementGroup)item;
                    var items = group.GroupedElements;
                    foreach (var entity in items)
                    {
                        diagram.RemoveItem(entity);
                    }
                    diagram.Project.AddElement(item.ModelElement);
                    item.AddToParent();
                    diagram.AddItem(item);
                }
            }
        }

        /// <summary>
        /// Running execute again works because the group still holds its member list after undo.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
    }
}
#pragma warning restore 1591

/*
 * Assigns one ItemStyle to every item of a group as a single command built on MementoGroupCommand,
 * which supplies the undo behaviour.
 */
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class ApplyStyleCommand : MementoGroupCommand<ConcreteDiagramItem>
    {
        private ItemStyle newStyle;

        public ItemStyle NewStyle
        {
            get { return newStyle; }
            set { newStyle = value; }
        }

        public ApplyStyleCommand( List<ConcreteDiagramItem> items, ItemStyle newStyle )
            : base( new DiagramItemGroup<ConcreteDiagramItem>(items) )
        {
            this.newStyle = newStyle;
        }

        public override Command Execute()
        {
            // Runs before any style is assigned, so the base class sees each item's style as it
            // was.
            base.Execute();

            foreach( ConcreteDiagramItem item in this.Items.Items )
                item.Style = this.newStyle;

            return this;
        }

        public override string ToString()
        {
            // A fixed label for the command, whatever style it applies.
            return "Apply Style";
        }
    }
}

/*
 * Holds a list of diagram items until a line width is chosen: GetNewInstance(int) builds a
 * ChangeLineWidthCommand for that list and the given width. Execute throws NotSupportedException,
 * as the prototype has no width of its own, so it is run as GetNewInstance(width).Execute().
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    public class ChangeLineWidthCommandPrototype : Command, ILineWidthCommandPrototype
    {
        public ChangeLineWidthCommandPrototype(List<ConcreteDiagramItem> items) 
            : base(items) 
        {
        }
 
        #region ILineWidthCommandPrototype Members

        public Command GetNewInstance(int lineWidth)
        {
            // Each call may pass a different width for the same item list.
            return new ChangeLineWidthCommand((List<ConcreteDiagramItem>)Parameter, lineWidth);
        }

        #endregion

        public override Command Execute()
        {
            throw new System.NotSupportedException();
        }

        public override void Undo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }
    }
}

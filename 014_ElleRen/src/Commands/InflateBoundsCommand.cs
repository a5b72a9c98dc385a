/*
 * Grows or shrinks the bounds of a group of diagram elements by a fixed width and height as an
 * undoable command. Execute records each element's bounds before changing them, Undo puts the
 * recorded bounds back, and Redo runs Execute again, which records afresh.
 */
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class InflateBoundsCommand : GroupCommand<IConcreteDiagramElement>, IBoundsCommand
    {
        private SizeF inflationSize;
        protected Dictionary<IConcreteDiagramElement, RectangleF> savedValues = new Dictionary<IConcreteDiagramElement, RectangleF>();

        public SizeF InflationSize
        {
            get { return inflationSize; }
            private set { inflationSize = value; }
        }

        public InflateBoundsCommand(IEnumerable<IConcreteDiagramElement> items, float inflationSize) : base(items)
        {
            // A single float inflates width and height equally; 5 becomes a SizeF of 5 by 5.
            this.inflationSize = new SizeF(inflationSize, inflationSize);
        }

        public InflateBoundsCommand(IEnumerable<IConcreteDiagramElement> items, SizeF inflationSize) : base(items)
        {
            this.inflationSize = inflationSize;
        }

        public override Command Execute()
        {
            // Clearing first lets Redo call Execute again without Add throwing on keys left from
            // the previous run.
            savedValues.Clear();
            foreach (var item in Items.Items)
            {
                savedValues.Add(item, item.Bounds);
                item.Bounds = DrawingUtils.InflateRectangle(item.Bounds, inflationSize, 20);
            }
            return this;
        }

        public override string ToString()
        {
            return "Inflate Bounds (" + inflationSize.Width + "," + inflationSize.Height + ")";
        }

        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                // Indexing throws KeyNotFoundException if Undo runs before Execute or for an
                // element added to the group after the last Execute.
                item.Bounds = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}

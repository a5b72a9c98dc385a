using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command for removing a point from the line point list.
    /// </summary>
    public class RemoveLinePointCommand : Command
    {
        private int removedPointIndex;
        /// <summary>
        /// Gets or sets the index of removed point.
        /// </summary>
        /// <value>The index of removed point.</value>
        public int RemovedPointIndex
        {
            get { return removedPointIndex; }
            set { removedPointIndex = value; }
        }

        /// <summary>
        /// Value saved by the last execution of this command.
        /// </summary>
        protected List<PointF> savedValue = new List<PointF>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveLinePointCommand"/> class with specified parameters.
        /// </summary>
        /// <param name="item">The concrete relation being edited.</param>
        /// <param name="removedPointIndex">Index of the removed point.</param>
        public RemoveLinePointCommand(ConcreteRelation item, int removedPointIndex) : base(item)
        {
            this.removedPointIndex = removedPointIndex;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            ConcreteRelation lItem = (ConcreteRelation)Parameter;

            // The list is copied before removal so Undo restores every point, the removed one
            // included. An index outside 0..Count-1 makes RemoveAt throw after this copy is taken.
            savedValue = new List<PointF>(lItem.LinePoints);

            lItem.LinePoints.RemoveAt(removedPointIndex);

            return this;
        }

        /// <summary>
        /// Converts this instance to a string representation.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return "Remove Line Point (" + removedPointIndex + ")";
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
            ConcreteRelation lItem = (ConcreteRelation)Parameter;

            // Hands the snapshot itself to the item. The next Execute copies the list again before
            // removing, so that removal leaves the snapshot alone.
            lItem.LinePoints = savedValue;
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        public override void Redo()
        {
            // Reruns Execute, which takes a new snapshot from the list Undo restored.
            Execute();
        }
    }
}

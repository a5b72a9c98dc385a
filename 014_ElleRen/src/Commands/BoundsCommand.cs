/*
 * Undoable move or resize of one item, made by dragging a grip from a start point to an end point
 * with the given grid settings. Execute passes the grip, both points, the memento and the grid
 * settings to the item's ChangeBounds. Undo and redo come from MementoCommand, which swaps the
 * item's state with the stored memento.
 */
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.DiagramTools;
using ElleRen.Commands.Mementos;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting.Settings;

namespace ElleRen.Commands
{
    public class BoundsCommand : MementoCommand, IBoundsCommand
    {

        #region Members
        private ItemGrip grip;
        private Point startLocation;
        private Point endLocation;
        private GridSettings gridSettings;
        #endregion

        #region Properties

        public ItemGrip Grip
        {
            get { return grip; }
            private set { grip = value; }
        }

        public Point StartLocation
        {
            get { return startLocation; }
            private set { startLocation = value; }
        }

        public Point EndLocation
        {
            get { return endLocation; }
            set { endLocation = value; }
        }

        public GridSettings GridSettings
        {
            get { return gridSettings; }
            set { gridSettings = value; }
        }
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// The caller may supply the memento. EndLocation and GridSettings stay settable after
        /// construction.
        /// </summary>
        public BoundsCommand(ConcreteDiagramItem item, ItemGrip grip, Point startLocation,
            Point endLocation, LocationSizeMemento memento, GridSettings gridSettings)
            : base(item)
        {
            Grip = grip;
            StartLocation = startLocation;
            EndLocation = endLocation;

            this.memento = memento;

            this.gridSettings = gridSettings;
        }


        #endregion

        #region Methods

        public override Command Execute()
        {
           

            // Only when no memento was supplied does the base Execute capture the item's current
            // state, so a supplied memento is kept as the undo point.
            if (this.memento == null)
            {
                base.Execute();
            }

            ((ConcreteDiagramItem)this.MementoOriginator).ChangeBounds(grip,
                startLocation, endLocation, (LocationSizeMemento)memento, gridSettings);

            

            return this;
        }

        public override string ToString()
        {
            // Describes the command by its grip and its start and end points.
            return "Change Bounds (" + grip.ToString() + ") - [" + startLocation.ToString() + " -> " + endLocation.ToString() + "]";
        }
        #endregion
    }
}

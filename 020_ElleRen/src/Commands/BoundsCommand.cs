/*
 * Moves or resizes a diagram item by a grip drag from StartLocation to EndLocation, applying the
 * change through the item's ChangeBounds together with a location and size memento and the grid
 * settings.
 */
using System.Drawing;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramTools;
using ElleRen.Projecting;
using ElleRen.Projecting.Settings;

namespace ElleRen.Commands
{
    public class BoundsCommand : MementoCommand, CommandCategories.IBoundsCommand
    {
        private GridSettings gridSettings;

        public ItemGrip Grip { get; private set; }

        public Point StartLocation { get; private set; }

        public Point EndLocation { get; set; }

        public GridSettings GridSettings
        {
            get { return gridSettings; }
            set { gridSettings = value; }
        }


        /// <summary>
        /// Creates the command.
        /// </summary>
        public BoundsCommand(ConcreteDiagramItem item, ItemGrip grip, Point startLocation, Point endLocation,
                             LocationSizeMemento memento, GridSettings gridSettings)
            : base(item)
        {
            Grip = grip;
            StartLocation = startLocation;
            EndLocation = endLocation;
            this.memento = memento;
            this.gridSettings = gridSettings;
        }

        public override Command Execute()
        {
            // The base Execute runs only when no memento was supplied to the constructor; either
            // way the memento field is then passed to ChangeBounds, cast to LocationSizeMemento.
            if (memento == null)
                base.Execute();

            ((ConcreteDiagramItem) MementoOriginator).ChangeBounds(Grip, StartLocation, EndLocation,
                                                                   (LocationSizeMemento) memento, GridSettings);
            return this;
        }

        public override string ToString()
        {
            // For example, a drag from (10,20) to (30,40) reads "Change Bounds (grip) -
            // [{X=10,Y=20} -> {X=30,Y=40}]", with the grip's own ToString in place of grip.
            return
                "Change Bounds (" + Grip.ToString() + ") - [" + StartLocation.ToString() + " -> " +
                EndLocation.ToString() + "]";
        }
    }
}

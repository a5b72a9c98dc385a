/*
 * Lets the user draw a new element by dragging on the canvas. PenDown clears the created flag. The
 * first primary move that passes the size threshold creates the element through CreateNewItem,
 * runs a CreateCommand on the project, selects the element and puts it into a container it was
 * dropped over. Later moves and PenUp resize the selection to the grid-snapped drag rectangle.
 * PenUp then tells the canvas that a new item exists. GetDefaultCommand builds a creation command
 * for a single-click insert at a point.
 */
using System.Drawing;

using ElleRen.Core.Commands;
using ElleRen.Core.Inheritance;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Canvas.Actions;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools
{
	public abstract class DiagramItemTool : Tool
	{
		public override bool AllowMultipleElementInsert
		{
			get
			{
				return true;
			}
		}

		public abstract IConcreteDiagramElement CreateNewItem();

		public virtual bool StartDefaultFieldEditing
		{
			get { return true; }
		}

		public DiagramItemTool(CanvasProcessor canvas) : base(canvas) { }

		/// <summary>
		/// Set only in PenMove and reset on each PenDown, so that at most one element is created
		/// per press.
		/// </summary>
		private bool createdNewItem;

		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);
			createdNewItem = false;
		}

		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);

			if (e.Mode == PenMode.Primary)
			{
				this.ApplyConstraints(e);

				// Both differences must exceed 10 in the positive direction. A drag from (100,100)
				// to (130,125) gives 30 and 25 and creates the element, while a drag up or to the
				// left never does.
				if ((this.endPosition.X - this.startPosition.X > 10) && (this.endPosition.Y - this.startPosition.Y > 10))
				{
					if (!this.createdNewItem)
					{
                        IConcreteDiagramElement newElement = CreateNewItem();
                        Canvas.Diagram.Folder.Project.Execute(new CreateCommand(newElement, Canvas.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility));
						Canvas.Selection.Element = newElement;
						this.createdNewItem = true;

                        // The container is assigned after the create command has run, so that
                        // assignment is not part of that command.
                        if (e.OverElement != null && e.OverElement.IsContainer)
						{
                            newElement.Container = e.OverElement;
						}
					}

					if (Canvas.Selection.Element != null)
					{
						// GetNormalizedRectangle gets width and height from end minus start; for
						// the drag above that is (100,100,30,25) before the grid snaps it.
						Canvas.Selection.Element.Bounds = Canvas.GridSettings.Apply(DrawingUtils.GetNormalizedRectangle(startPosition.X, startPosition.Y, endPosition.X - startPosition.X, endPosition.Y - startPosition.Y));
						Canvas.Invalidate();
					}
				}
			}
		}

		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);

            // Without createdNewItem, a click or a short drag would resize and announce an element
            // this press never made.
            if (e.Mode == PenMode.Primary && Canvas.Selection.Element != null && this.createdNewItem)
            {
                this.ApplyConstraints(e);
                Canvas.Selection.Element.Bounds = Canvas.GridSettings.Apply(DrawingUtils.GetNormalizedRectangle(startPosition.X, startPosition.Y, endPosition.X - startPosition.X, endPosition.Y - startPosition.Y));
                Canvas.NotifyNewItemCreated(Canvas.Selection.Element, this.StartDefaultFieldEditing);
                Canvas.Invalidate();
            }
		}

		/// <summary>
		/// Each call makes a new item, which has not been added to any diagram.
		/// </summary>
		public override IConcreteDiagramElement GetElement()
		{
			return CreateNewItem();
		}

		public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
		{
            IConcreteDiagramElement newElement = CreateNewItem();
            // Only the location is set. The element is added to the diagram when the returned
            // command executes.
            newElement.Location = location;
            return new CreateCommand(newElement, Canvas.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility);
        }
	}
}

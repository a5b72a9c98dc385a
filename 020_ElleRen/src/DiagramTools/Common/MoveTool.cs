using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Geometry;
using ElleRen.Core.Utils;
using ElleRen.Core.Infrastructure;
using ElleRen.Core.Projecting;
using Line = GarreTix.Common.Geometry.Line;

namespace ElleRen.Core.Diagramming.Tools.Common
{
	using CombinedCommand = ElleRen.Core.Commands.CombinedCommand;
	using Command = ElleRen.Core.Commands.Command;

	/// <summary>
	/// Tool for pointing, multiple selecting and dragging (moving) concrete diagram elements.
	/// </summary>
	public class MoveTool : Tool
	{
		private enum MoveOrientation
		{
			Undefined,
			VerticalMove,
			HorizontalMove
		}

		/// <summary>
		/// Used for showing horizontal and vertical line
		/// </summary>
		private MoveOrientation orientation = MoveOrientation.Undefined;

		/// <summary>
		/// Command for undoing after each move of mouse
		/// </summary>
		private CombinedCommand moveToolCommand = null;

		/// <summary>
		/// Returns if right button panning is allowed in this tool
		/// </summary>
		public override bool AllowRightButtonPanning
		{
			get { return false; }
		}

		/// <summary>
		/// Initializes the <see cref="MoveTool"/> class.
		/// </summary>
		/// <param name="canvas">Canvas which is the tool processing element</param>
		public MoveTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
			AllowTemporaryTools = false;
		}

		/// <summary>
		/// Sent when the digitizer state changes to Tip and the digitizer state's DigitizerTipSwitchEngaged button is down.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);
			orientation = MoveOrientation.Undefined;
			moveToolCommand = null;
			Canvas.Selection.Element = null;
		}

		/// <summary>
		/// Sent when the digitizer has captured the pen and is moving it within detection range.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);

			Canvas.MoveToolAddSpace = IsAddSpaceTool(e);

			if ((e.Mode == PenMode.Primary || e.Mode == PenMode.Secondary))
			{
				if (orientation == MoveOrientation.Undefined)
				{
					// Until the pen has travelled more than 15 units the move line is a single
					// point at the start, so a small jitter neither fixes an axis nor moves
					// anything.
					Canvas.MoveLine = new Line(startPosition, startPosition);
					if (MathUtils.GetPointDistance(this.startPosition, e.Location) > 15)
					{
						// The axis with the larger travel wins; a perfect diagonal counts as
						// vertical. Once set, the orientation stays fixed until the next PenDown.
						if (Math.Abs(e.Location.X - startPosition.X) > Math.Abs(e.Location.Y - startPosition.Y))
						{
							orientation = MoveOrientation.HorizontalMove;
						}
						else
						{
							orientation = MoveOrientation.VerticalMove;
						}
					}
				}
				else if (orientation == MoveOrientation.VerticalMove)
				{
					ProcessVerticalMove(e);
				}
				else if (orientation == MoveOrientation.HorizontalMove)
				{
					ProcessHorizontalMove(e);
				}
			}

			Canvas.Invalidate();
		}

		/// <summary>
		/// Processes the horizontal move.
		/// </summary>
		/// <param name="e">The <see cref="ElleRen.Canvas.PenEventArgs"/> instance containing the event data.</param>
		private void ProcessHorizontalMove(PenEventArgs e)
		{
			// Each mouse move first reverts the previous preview, so the new command is always
			// built from the original layout and offsets never pile up.
			if (moveToolCommand != null)
			{
				moveToolCommand.Undo();
			}

			Canvas.MoveLine = new Line(startPosition, new PointF(e.Location.X, startPosition.Y));
			moveToolCommand = GetHorizontalMoveCommand(Canvas.Diagram, startPosition, e.Location, IsAddSpaceTool(e), !e.Modifiers.Control, null);
			moveToolCommand.Execute();
		}

		/// <summary>
		/// Processes the vertical move.
		/// </summary>
		/// <param name="e">The <see cref="ElleRen.Canvas.PenEventArgs"/> instance containing the event data.</param>
		private void ProcessVerticalMove(PenEventArgs e)
		{
			// This mirrors the horizontal path: the last preview is undone so every step applies
			// the full offset from the start point.
			if (moveToolCommand != null)
			{
				moveToolCommand.Undo();
			}

			Canvas.MoveLine = new Line(startPosition, new PointF(startPosition.X, e.Location.Y));
			moveToolCommand = GetVerticalMoveCommand(Canvas.Diagram, startPosition, e.Location, IsAddSpaceTool(e), !e.Modifiers.Control);
			moveToolCommand.Execute();
		}

		/// <summary>
		/// The command that the tool runs for a horizontal drag from startPosition to endPosition:
		/// the elements on one side of the start line move by the drag's length, and the containers
		/// that the line crosses are resized when resizeContainers is set. Elements in
		/// excludedElements stay; with SkipOverlappingElements the crossed containers are left as
		/// they are.
		/// </summary>
		public static CombinedCommand GetHorizontalMoveCommand(Diagram diagram, PointF startPosition, PointF endPosition, bool addSpace = true, bool resizeContainers = true, IEnumerable<IConcreteDiagramElement> excludedElements = null, bool SkipOverlappingElements = false)
		{
			List<IConcreteDiagramElement> itemsOnLine = new List<IConcreteDiagramElement>();
			// Which side moves depends on both drag direction and mode. Adding space (primary, no
			// Control) moves what lies in the drag direction; otherwise the opposite side moves.
			if ((endPosition.X > startPosition.X && addSpace) ||
				(endPosition.X < startPosition.X && !addSpace))
			{
				itemsOnLine = GetItemsOnRight(diagram, startPosition.X);
			}
			else
			{
				itemsOnLine = GetItemsOnLeft(diagram, startPosition.X);
			}
			if (excludedElements != null) itemsOnLine = itemsOnLine.Except(excludedElements).ToList();

			// The offset is measured from the pen-down point, not from the last event. For
			// example, start X 100 and current X 140 give a move of 40.
			float moveX = endPosition.X - startPosition.X;
			List<Command> moveCommands = new List<Command>();
			// The items are wrapped in one unnamed group so a single MoveCommand shifts them all
			// by the same offset.
			moveCommands.Add(new MoveCommand(new List<IConcreteDiagramElement>()
				{
					new ElementGroup(diagram.Project, "", true, itemsOnLine)
				}, moveX, 0));

			// Holding Control moves the elements without resizing the containers the line crosses.
			if (resizeContainers && !SkipOverlappingElements)
			{
				ProcessHorizontalContainers(diagram, startPosition, moveCommands, itemsOnLine, moveX, addSpace);
			}

			// The preview runs as one combined command so that the next move or PenUp can undo all
			// of its parts together.
			return new CombinedCommand("MoveTool", moveCommands);
		}

		/// <summary>
		/// The vertical counterpart of GetHorizontalMoveCommand.
		/// </summary>
		public static CombinedCommand GetVerticalMoveCommand(Diagram diagram, PointF startPosition, PointF endPosition, bool addSpace = true, bool resizeContainers = true, IEnumerable<IConcreteDiagramElement> excludedElements = null, bool SkipOverlappingElements = false)
		{
			List<IConcreteDiagramElement> itemsOnLine = new List<IConcreteDiagramElement>();
			// Y grows downward here, so "below" means the side with larger Y.
			if ((endPosition.Y > startPosition.Y && addSpace) ||
				(endPosition.Y < startPosition.Y && !addSpace))
			{
				itemsOnLine = GetItemsBelow(diagram, startPosition.Y);
			}
			else
			{
				itemsOnLine = GetItemsAbove(diagram, startPosition.Y);
			}
			if (excludedElements != null) itemsOnLine = itemsOnLine.Except(excludedElements).ToList();

			float moveY = endPosition.Y - startPosition.Y;
			List<Command> moveCommands = new List<Command>();
			moveCommands.Add(new MoveCommand(new List<IConcreteDiagramElement>()
				{
					new ElementGroup(diagram.Project, "", true, itemsOnLine)
				}, 0, moveY));


			if (resizeContainers && !SkipOverlappingElements)
			{
				ProcessVerticalContainers(diagram, startPosition, moveCommands, itemsOnLine, moveY, addSpace);
			}

			return new CombinedCommand("MoveTool", moveCommands);
		}

		/// <summary>
		/// Called by ProcessHorizontalMove tool instead horizontal begin so the items are selected.
		/// Creates commands for resizing containers.
		/// </summary>
		/// <param name="commands">Command collection</param>
		/// <param name="items">Items to be moved</param>
		/// <param name="moveX">Movement in horizontal direction</param>
		/// <param name="addSpace">True if adding or removing space</param>
		private static void ProcessHorizontalContainers(Diagram diagram, PointF startPosition, List<Command> commands, List<IConcreteDiagramElement> items, float moveX, bool addSpace)
		{
			// Each branch resizes the crossing containers by the size of the move. When a
			// container needs its nested elements shifted back to stay in place, those elements
			// move by the opposite offset.
			List<IConcreteDiagramElement> containersOnVerticalLine = GetContainersOnVerticalLine(diagram, startPosition.X);

			if (addSpace)
			{
				if (moveX > 0)
				{
					commands.Add(new ResizeCommand(containersOnVerticalLine, 0, moveX, 0, 0));
				}
				else
				{
					commands.Add(new ResizeCommand(containersOnVerticalLine, 0, -moveX, 0, 0));
					// The elements already in the moved set are excluded, because moving them
					// again would double their offset.
					List<IConcreteDiagramElement> containersNestedElements = GetContainersNestedElements(containersOnVerticalLine, items);
					commands.Add(new MoveCommand(containersNestedElements, -moveX, 0));
				}
			}
			else
			{
				if (moveX > 0)
				{
					commands.Add(new ResizeCommand(containersOnVerticalLine, 0, -moveX, 0, 0));
					List<IConcreteDiagramElement> containersNestedElements = GetContainersNestedElements(containersOnVerticalLine, items);
					commands.Add(new MoveCommand(containersNestedElements, -moveX, 0));
				}
				else
				{
					commands.Add(new ResizeCommand(containersOnVerticalLine, 0, moveX, 0, 0));
				}
			}
		}

		/// <summary>
		/// Called by ProcessVerticalMove tool instead vertical begin so the items are selected
		/// </summary>
		/// <param name="commands">Command collection</param>
		/// <param name="items">list of items to be moved</param>
		/// <param name="moveY">distance of vertical translate</param>
		/// <param name="addSpace">True if adding or removing space</param>
		private static void ProcessVerticalContainers(Diagram diagram, PointF startPosition, List<Command> commands, List<IConcreteDiagramElement> items, float moveY, bool addSpace)
		{
			// The rules match ProcessHorizontalContainers, but apply to height and to Y offsets.
			List<IConcreteDiagramElement> containersOnHorizontalLine = GetContainersOnHorizontalLine(diagram, startPosition.Y);

			if (addSpace)
			{
				if (moveY > 0)
				{
					commands.Add(new ResizeCommand(containersOnHorizontalLine, 0, 0, 0, moveY));
				}
				else
				{
					commands.Add(new ResizeCommand(containersOnHorizontalLine, 0, 0, 0, -moveY));
					List<IConcreteDiagramElement> containersNestedElements = GetContainersNestedElements(containersOnHorizontalLine, items);
					commands.Add(new MoveCommand(containersNestedElements, 0, -moveY));
				}
			}
			else
			{
				if (moveY > 0)
				{
					commands.Add(new ResizeCommand(containersOnHorizontalLine, 0, 0, 0, -moveY));
					List<IConcreteDiagramElement> containersNestedElements = GetContainersNestedElements(containersOnHorizontalLine, items);
					commands.Add(new MoveCommand(containersNestedElements, 0, -moveY));
				}
				else
				{
					commands.Add(new ResizeCommand(containersOnHorizontalLine, 0, 0, 0, moveY));
				}
			}
		}

		private static List<IConcreteDiagramElement> GetContainersNestedElements(List<IConcreteDiagramElement> containers, List<IConcreteDiagramElement> items)
		{
			// A nested element shared by several containers appears once per container, and Remove
			// takes out only its first copy.
			List<IConcreteDiagramElement> allNested = new List<IConcreteDiagramElement>();
			foreach (IConcreteDiagramElement container in containers)
			{
				allNested.AddRange(container.NestedElements);
			}
			foreach (IConcreteDiagramElement item in items)
			{
				allNested.Remove(item);
			}
			return allNested;
		}

		/// <summary>
		/// Gets the containers on horizontal line.
		/// </summary>
		/// <param name="y">The Y coordinate of the line.</param>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetContainersOnHorizontalLine(Diagram diagram, float y)
		{
			// The band is 2 units tall at the given Y and spans
			// the whole diagram outline width.
			List<IConcreteDiagramElement> items = diagram.GetAllIntersectingSelectableElements(new RectangleF(diagram.OutlineBounds.X, y, diagram.OutlineBounds.Width, 2)).Where(item => item.IsContainer).ToList();
			return items;
		}

		/// <summary>
		/// Gets the containers on vertical line.
		/// </summary>
		/// <param name="x">The X coordinate of the line.</param>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetContainersOnVerticalLine(Diagram diagram, float x)
		{
			// The band is 2 units wide at the given X and spans
			// the whole diagram outline height.
			List<IConcreteDiagramElement> items = diagram.GetAllIntersectingSelectableElements(new RectangleF(x, diagram.OutlineBounds.Y, 2, diagram.OutlineBounds.Height)).Where(item => item.IsContainer).ToList();
			return items;
		}
		/// <summary>
		/// Determines whether the tool is equal to AddSpace tool.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if is add size tool; otherwise, <c>false</c>.
		/// </returns>
		private bool IsAddSpaceTool(PenEventArgs e)
		{
			// Add-space mode needs the primary button without Control. Secondary or Control-drag
			// removes space instead.
			return !e.Modifiers.Control && e.Mode == PenMode.Primary;
		}

		/// <summary>
		/// Gets the items that are on the left side of the X coordinate
		/// </summary>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetItemsOnLeft(Diagram diagram, float x)
		{
			// Only the left edge of Bounds is tested, so an element straddling the line counts as
			// right of it.
			return diagram.AllElements.Where<IConcreteDiagramElement>(i => i.Bounds.X < x).ToList<IConcreteDiagramElement>();
		}

		/// <summary>
		/// Gets the items that are on the right side of the X coordinate
		/// </summary>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetItemsOnRight(Diagram diagram, float x)
		{
			return diagram.AllElements.Where<IConcreteDiagramElement>(i => i.Bounds.X >= x).ToList<IConcreteDiagramElement>();
		}

		/// <summary>
		/// Gets the items that are above the Y coordinate
		/// </summary>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetItemsAbove(Diagram diagram, float y)
		{
			return diagram.AllElements.Where<IConcreteDiagramElement>(i => i.Bounds.Y < y).ToList<IConcreteDiagramElement>();
		}

		/// <summary>
		/// Gets the items that are beyond the Y coordinate
		/// </summary>
		/// <returns>List of concrete diagram elements</returns>
		private static List<IConcreteDiagramElement> GetItemsBelow(Diagram diagram, float y)
		{
			// Only the top edge is tested, so an element exactly on the line counts as below.
			return diagram.AllElements.Where<IConcreteDiagramElement>(i => i.Bounds.Y >= y).ToList<IConcreteDiagramElement>();
		}

		/// <summary>
		/// Sent when the digitizer state changes to OutOfRange or the digitizer state's DigitizerTipSwitchEngaged button is up.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);
			// The preview is undone and then run again through the project, so the whole drag
			// becomes one undo step in project history.
			if (moveToolCommand != null)
			{
				moveToolCommand.Undo();
				Canvas.Project.Execute(moveToolCommand);
			}
			Canvas.MoveLine = null;

			Canvas.Invalidate();

			return;
		}

		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetConcreteElementType()
		{
			return null;
		}
		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetElementType()
		{
			return null;
		}
	}
}

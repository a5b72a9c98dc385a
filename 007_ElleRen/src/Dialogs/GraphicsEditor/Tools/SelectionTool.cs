/*
 * Selects, moves and box-selects graphic elements, and with Control held box-selects grips of the
 * active element. The press decides the mode: hitting an element selects it, empty space starts an
 * area selection, and Control with an active element and at most one selection starts a grip
 * selection. Dragging moves the selection through a single temporary move command that is rebuilt
 * from the press point on each move and recorded for undo on release.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Commands;
using MoveCommand = ElleRen.Core.CustomGraphics.Commands.MoveCommand;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class SelectionTool : GraphicTool
	{
		private bool selectingArea = false;
        private bool gripSelectingArea = false;
        private Command temporaryCommand;

		public override GraphicElement ActiveElement
		{
			get { return null; }
		}

		public SelectionTool(GraphicsEditor editor) : base(editor)
		{
		}

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);
            // With Control held, no hit test happens; if a grip selection cannot start, the
            // current active element is kept and handled below.
            if (e.ControlPressed)
            {
                if (Editor.ActiveElement != null && Editor.SelectedElements.Count <= 1)
                {
                    gripSelectingArea = true;
                    Editor.Invalidate();
                    return;
                }
            }
            else
            {
                Editor.ActiveElement = Editor.Graphic.GetElementAt(e.Location);
            }
			if (Editor.ActiveElement == null)
			{
				Editor.SelectedElements = new List<GraphicElement>();
				selectingArea = true;
			}
			else
			{
				if (e.ShiftPressed)
				{
					Editor.Select(Editor.ActiveElement, false);
				}
				else
				{
					// Pressing an already selected element keeps the whole selection so it can be
					// dragged together.
					if (!Editor.SelectedElements.Contains(Editor.ActiveElement))
					{ Editor.SelectedElements = new List<GraphicElement>() { Editor.ActiveElement }; }
				}
			}
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				if (selectingArea || gripSelectingArea)
				{
					Editor.SelectionBounds = DrawingUtils.GetRectangleFromTwoPoints(startPosition, e.Location);
				}
				else
				{
					// The offset is measured from the press point: pressing at (10,10) and moving
					// to (15,12) then (20,14) undoes the (5,2) move and applies (10,4).
					int dx = e.Location.X - startPosition.X;
					int dy = e.Location.Y - startPosition.Y;

					if (temporaryCommand != null)
                        temporaryCommand.Undo();
					MoveCommand command = new MoveCommand(Editor.SelectedItemsGroup, new PointF(dx, dy));
					command.Execute();
                    temporaryCommand = command;
				}
				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);
			if (selectingArea)
			{
				if (e.AltPressed)
					Editor.SelectedElements = Editor.Graphic.GetElements(Editor.SelectionBounds, true);
				else
					Editor.SelectedElements = Editor.Graphic.GetElements(Editor.SelectionBounds);
				// The active element becomes the first element found, or null when the box caught
				// nothing.
				Editor.ActiveElement = Editor.SelectedElements.FirstOrDefault();
				Editor.SelectionBounds = Rectangle.Empty;
				selectingArea = false;
			}
            else if (gripSelectingArea)
            {
                // The box is passed through DrawSettings.Apply and rounded to integers before the
                // grip lookup.
                List<ItemGrip> grips = Editor.GetGripsAt(Rectangle.Round(Editor.DrawSettings.Apply(Editor.SelectionBounds)));
                Editor.SelectedGrips = grips;
                Editor.SelectionBounds = Rectangle.Empty;
                gripSelectingArea = false;
            }
			if (temporaryCommand != null)
			{
				// The command has already been executed, so it is only recorded, holding the total
				// offset of the drag.
				Editor.AddExecutedCommand(temporaryCommand);
				temporaryCommand = null;
			}
			Editor.Invalidate();
		}

		public override List<GripDefinition> GetGrips()
		{
			if (Editor.ActiveElement != null)
			{
				return Editor.ActiveElement.GetGrips(Editor.DrawSettings);
			}
			else
			{
				return new List<GripDefinition>();
			}
		}
	}
}

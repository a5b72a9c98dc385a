/*
 * Handles picking, area selection, grip selection and dragging of elements in the editor. A press
 * chooses the mode: with Control held, an active element and at most one selection, it starts a
 * grip rectangle; otherwise it picks the element under the pointer, and a miss clears the
 * selection and starts an area rectangle. Moves either stretch the selection rectangle or move the
 * selected group. The release turns the rectangle into selected elements or grips and passes the
 * finished move command to the editor.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class SelectionTool : GraphicTool
	{
		#region Variables

		/// <summary>
		/// True from a press on empty space until the release; moves then stretch the selection
		/// rectangle instead of moving elements.
		/// </summary>
		private bool selectingArea;
		/// <summary>
		/// Set by a Control-press; the release collects the grips inside the rectangle.
		/// </summary>
		private bool gripSelectingArea;
		/// <summary>
		/// The move applied so far in the current drag, undone and replaced on each move so the
		/// group stays offset once from where the drag began.
		/// </summary>
		private Command temporaryCommand;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			// Never reports an element, so the base MouseUp selects nothing and the selection set
			// by this tool stands.
			get { return null; }
		}

		#endregion

		#region Constructors

		public SelectionTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			// With Control held but no active element, or several selected, ActiveElement is left
			// unchanged and the steps below run as for a normal press.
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
				Editor.ActiveElement = Editor.Graphic.GetElementAt(e.Location);

			// Shift adds the hit element with Select(..., false); a plain click on an element
			// already selected keeps the whole selection so it can be dragged together.
			if (Editor.ActiveElement == null)
			{
				Editor.SelectedElements = new List<GraphicElement>();
				selectingArea = true;
			}
			else if (e.ShiftPressed)
				Editor.Select(Editor.ActiveElement, false);
			else if (!Editor.SelectedElements.Contains(Editor.ActiveElement))
				Editor.SelectedElements = new List<GraphicElement> { Editor.ActiveElement };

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
					// The offset is measured from the press point, not from the previous move,
					// e.g. press (10,10) and pointer (25,18) gives (15,8).
					int baseLocationX = e.Location.X - startPosition.X;
					int baseLocationY = e.Location.Y - startPosition.Y;

					//Edytuj grupę wybranych obiektów
					if (temporaryCommand != null)
						temporaryCommand.Undo();

					// Because the previous move is undone first, offsets do not add up; without
					// that step each move would shift the group again by the full distance.
					MoveCommand command = new MoveCommand(Editor.SelectedItemsGroup, new PointF(baseLocationX, baseLocationY));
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
				// With Alt held GetElements is called with true instead of false; the result
				// replaces the whole selection.
				if (e.AltPressed)
					Editor.SelectedElements = Editor.Graphic.GetElements(Editor.SelectionBounds, true);
				else
					Editor.SelectedElements = Editor.Graphic.GetElements(Editor.SelectionBounds, false);

				// The first element found becomes active, or null when the rectangle caught
				// nothing.
				Editor.ActiveElement = Editor.SelectedElements.FirstOrDefault();
				Editor.SelectionBounds = Rectangle.Empty;
				selectingArea = false;
			}
			else if (gripSelectingArea)
			{
				// The rectangle is passed through Editor.DrawSettings.Apply and rounded to whole
				// units before the grips inside it are looked up.
				List<ItemGrip> selectedGrips = Editor.GetGripsAt(Rectangle.Round(Editor.DrawSettings.Apply(Editor.SelectionBounds)));
				Editor.SelectedGrips = selectedGrips;
				Editor.SelectionBounds = Rectangle.Empty;
				gripSelectingArea = false;
			}

			if (temporaryCommand != null)
			{
				// The move already ran during the drag, so it is handed to the editor as executed
				// rather than run again.
				Editor.AddExecutedCommand(temporaryCommand);
				temporaryCommand = null;
			}

			Editor.Invalidate();
		}

		public override List<GripDefinition> GetGrips()
		{
			// Grips come from the active element only, using the current draw settings.
			if (Editor.ActiveElement != null)
				return Editor.ActiveElement.GetGrips(Editor.DrawSettings);
			else
				return new List<GripDefinition>();
		}

		#endregion
	}
}

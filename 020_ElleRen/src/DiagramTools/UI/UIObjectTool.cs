/*
 * Base for canvas tools that each place one kind of UI element, either with a single command at a
 * point or by dragging out its bounds with the pen. Subclasses supply only the element, through
 * CreateNewUIObject, which GetDefaultCommand, GetElement and CreateNewEntity each call for a fresh
 * instance. During a primary-pen drag, PenMove creates the element once, selects it and resizes it
 * on every move, and PenUp sets its final bounds. The createdNewEntity flag, reset in PenDown,
 * links these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.UI
{
	/// <summary>
	/// This is a base class for dragging UI objects on the canvas. They all have similar behaviour.
	/// </summary>
	public abstract class UIObjectTool<T> : Tool, IEntityTool where T : IConcreteDiagramElement
	{
		/// <summary>
		/// True once the current drag has created its element, so PenMove does not create a second
		/// one.
		/// </summary>
		private bool createdNewEntity;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIObjectTool{T}"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIObjectTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public bool CreatedNewEntity => createdNewEntity;

		public override bool AllowMultipleElementInsert
		{
			get { return true; }
		}

		public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
		{
			var list = new List<ElleRen.Core.Commands.Command>();

			var element = CreateNewUIObject();
			element.Location = location;

			// The create step is added first, so the element is in the diagram before
			// TryToAddToContainer may add a container step; the combined command carries both.
			list.Add(new CreateCommand(element, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));

			TryToAddToContainer(list, element, overItem, location);

			return new CombinedCreateCommand("CreateElement", list, element);
		}

		protected abstract T CreateNewUIObject();

		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);
			createdNewEntity = false;
		}

		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);

			// Creation starts only when the drag passes 10 units both right and down: start (0,0)
			// to end (11,11) passes, (11,5) does not, and a drag up or left never does.
			if (e.Mode == PenMode.Primary && endPosition.X - startPosition.X > 10 && endPosition.Y - startPosition.Y > 10)
			{
				if (!createdNewEntity)
				{
					var newUIObject = CreateNewUIObject();

					Canvas.Project.Execute(new CreateCommand(newUIObject,
					                                                         Canvas.Diagram,
					                                                         Canvas.CommonToolSettings.DefaultElementProjectVisibility));

					// The new element is tracked only through the selection, so later moves and
					// PenUp resize whatever is selected.
					Canvas.Selection.Element = newUIObject;
					Canvas.Selection.Element.Bounds = GetCurrentDrawedBounds();
					createdNewEntity = true;

					//trying to insert to container
					if (e.OverElement != null && e.OverElement.IsContainer && e.OverElement.CanBeUsedAsContainerFor(newUIObject))
					{
						Canvas.Project.Execute(new AddToContainerCommand(new List<IConcreteDiagramElement> { newUIObject }, e.OverElement));
					}
				}

				if (Canvas.Selection.Element != null)
				{
					var bounds = GetCurrentDrawedBounds();

					Canvas.Selection.Element.PreferredBounds = bounds;
					Canvas.Selection.Element.Bounds = bounds;

					Canvas.Invalidate();
				}
			}
		}

		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);

			// Checking createdNewEntity keeps a click or a short drag from resizing an element
			// that was already selected.
			if (e.Mode == PenMode.Primary && Canvas.Selection.Element != null && createdNewEntity)
			{
				Canvas.Selection.Element.Bounds = GetCurrentDrawedBounds();

				Canvas.Invalidate();
			}
		}

		public override Type GetElementType()
		{
			return typeof (IUIObject);
		}

		public override IConcreteDiagramElement GetElement()
		{
			return CreateNewUIObject();
		}

		ICreationResult IEntityTool.CreateNewEntity()
		{
			return new CreationResult<T>(CreateNewUIObject());
		}
	}
}

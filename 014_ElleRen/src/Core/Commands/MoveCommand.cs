/*
 * Moves a group of diagram elements by a fixed offset. Each move goes through the element's
 * move-grip action, which applies the optional grid settings. Execute stores a layout memento for
 * every element it moves in savedValues. Undo applies those mementos, and Redo runs Execute again,
 * which empties and refills the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.Core.Commands
{
	public class MoveCommand : GroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private float moveX;
		private float moveY;

		public float MoveX
		{
			set
			{
				moveX = value;
			}
			get
			{
				return moveX;
			}
		}

		public float MoveY
		{
			set
			{
				moveY = value;
			}
			get
			{
				return moveY;
			}
		}

		/// <summary>
		/// Holds entries only for the elements Execute actually moved, which excludes children
		/// whose container is in the same group.
		/// </summary>
		protected Dictionary<IConcreteDiagramElement, LocationSizeMemento> savedValues = new Dictionary<IConcreteDiagramElement, LocationSizeMemento>();

		/// <summary>The grid that the moved elements snap to; none when null.</summary>
		private readonly GridSettings gridSettings;

		public MoveCommand(IEnumerable<IConcreteDiagramElement> elements, float x, float y)
			: base(elements)
		{
			moveX = x;
			moveY = y;
		}

		public MoveCommand(IEnumerable<IConcreteDiagramElement> elements, float x, float y, GridSettings gridSettings)
			: this(elements, x, y)
		{
			this.gridSettings = gridSettings;
		}


		public override Command Execute()
		{
			// Redo calls Execute again, so without this clear, Add would throw on the keys already
			// stored.
			savedValues.Clear();
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// if the element isn't a child of an element being moved (as a child will follow)
				if (item.Container == null || !Items.Items.Contains(item.Container))
				{
					// The memento is taken before DoGripAction, so it holds the position from
					// before the move.
					LocationSizeMemento memento = item.GetLayoutMemento(ItemGrip.MoveGrip);
					savedValues.Add(item, memento);
					// The start point is rounded and the end point is truncated by the int cast.
					// For a location of (10.6, 5.2) and a move of (3, 0), the start is (11,5) and
					// the end is (13,5). A null gridSettings is replaced by a new default
					// GridSettings.
					item.DoGripAction(ItemGrip.MoveGrip, Point.Round(item.Location), new Point((int)(item.Location.X + moveX), (int)(item.Location.Y + moveY)),
									  memento, gridSettings ?? new GridSettings(), new ChangeBoundsSettings());
				}
			}
			return this;
		}

		public override string ToString()
		{
			return "Move (" + moveX + ", " + moveY + ")";
		}

		public override void Undo()
		{
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// Children skipped in Execute have no entry, so only top-level moved elements are
				// restored.
				if (savedValues.ContainsKey(item))
				{
					item.SetMemento(savedValues[item]);
				}
			}
		}

		public override void Redo()
		{
			this.Execute();
		}
	}
}

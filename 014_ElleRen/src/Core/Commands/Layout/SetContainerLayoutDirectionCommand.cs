/*
 * Changes the flow direction of the directional container layouts of a group of diagram elements
 * as one undoable command. Execute records each affected element's old direction in savedValues,
 * then detaches its layout, restores the laid-out elements, sets the new direction, reattaches the
 * layout and reapplies it. Undo repeats that sequence with the saved direction, and Redo just runs
 * Execute again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Layouts;
using FlowDirection = ElleRen.Core.DiagramItems.Layouts.FlowDirection;

namespace ElleRen.Core.Commands.Layout
{
	public class SetContainerLayoutDirectionCommand : GroupCommand<ConcreteDiagramElementBase>, IBoundsCommand
	{
		private FlowDirection direction;
		public FlowDirection Direction { get { return direction; } }
		public SetContainerLayoutDirectionCommand(IEnumerable<IConcreteDiagramElement> elements, FlowDirection direction)
			: this(elements.GetBases(), direction)
		{ }

		protected Dictionary<ConcreteDiagramElementBase, FlowDirection> savedValues = new Dictionary<ConcreteDiagramElementBase, FlowDirection>();
		public SetContainerLayoutDirectionCommand(IEnumerable<ConcreteDiagramElementBase> elements, FlowDirection direction)
			: base(elements)
		{
			this.direction = direction;
		}

		public override Command Execute()
		{
			// Clearing lets Redo call Execute again without Add throwing on elements already
			// recorded.
			savedValues.Clear();
			foreach(ConcreteDiagramElementBase item in Items.Items)
			{
				//If the item's direction is being set (no longer a child of another container)
				if(item.Container == null || !Items.Items.Contains(item.Container.BaseElement))
				{
					// Elements whose layout is not directional are skipped and get no saved entry,
					// so Undo leaves them untouched.
					if(item.ContainerLayout is IDirectionalLayout directional)
					{
						savedValues.Add(item, directional.Direction);
						ContainerLayout layout = item.ContainerLayout;
						item.ContainerLayout = null;
						layout.RestoreElementsLayout();
						directional.Direction = direction;
						item.ContainerLayout = layout;
						item.ContainerLayout.ApplyLayout(false);
					}
				}
			}
			return this;
		}

		public override string ToString()
		{
			return "SetContainerLayoutDirection (" + direction.ToString() + ")";
		}

		public override void Undo()
		{
			foreach(ConcreteDiagramElementBase item in Items.Items)
			{
				// Only elements recorded by the last Execute are reverted, which excludes those
				// nested in another selected container.
				if(savedValues.ContainsKey(item))
				{
					if(item.ContainerLayout is IDirectionalLayout directional)
					{
						ContainerLayout layout = item.ContainerLayout;
						item.ContainerLayout = null;
						layout.RestoreElementsLayout();
						directional.Direction = savedValues[item];
						item.ContainerLayout = layout;
						item.ContainerLayout.ApplyLayout(false);
					}
				}
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}

/*
 * Sets each element's height to what its content needs when measured at its current width, and
 * keeps that width unchanged. With onlyBiggerSize set, heights can only grow. The base snapshot
 * taken before any change lets undo restore the old bounds.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class AutoHeightCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private bool onlyBiggerSize;
		
		public AutoHeightCommand(List<IConcreteDiagramElement> items, bool onlyBiggerSize) : base(new DiagramItemGroup<IConcreteDiagramElement>(items))
		{
			this.onlyBiggerSize = onlyBiggerSize;
		}
		
		public override Command Execute()
		{
			base.Execute();
			foreach (var item in Items.Items)
			{
				// The measuring width is the current width plus one, truncated to an int: a width
				// of 120.6 is measured at 121.
				var newBounds = item.GetAutoSize(DiagramDrawer.MeasureDrawer, true, (int)(item.Bounds.Width + 1));
				newBounds.Width = item.Bounds.Width;
				if (onlyBiggerSize)
				{
					var bounds = item.Bounds;
					if (newBounds.Height > bounds.Height) bounds.Height = newBounds.Height;
					item.Bounds = bounds;
				} else {
					item.Bounds = newBounds;
				}
				
			}
			return this;
		}
		
		public override string ToString ()
		{
			return "AutoHeight";
		}
	}
}

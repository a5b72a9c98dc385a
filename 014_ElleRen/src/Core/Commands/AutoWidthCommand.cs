/*
 * Sets each element's width to its measured content size and keeps its height. With onlyBiggerSize
 * set, widths can only grow. Like the height variant, it measures at the current width plus one
 * and relies on the base snapshot taken first for undo.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class AutoWidthCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand
	{
		private bool onlyBiggerSize;
		
		public AutoWidthCommand(List<IConcreteDiagramElement> items, bool onlyBiggerSize) : base(new DiagramItemGroup<IConcreteDiagramElement>(items))
		{
			this.onlyBiggerSize = onlyBiggerSize;
		}
		
		public override Command Execute()
		{
			base.Execute();
			foreach (var item in Items.Items)
			{
				var newBounds = item.GetAutoSize(DiagramDrawer.MeasureDrawer, true, (int)(item.Bounds.Width + 1));
				newBounds.Height = item.Bounds.Height;
				if (onlyBiggerSize)
				{
					var bounds = item.Bounds;
					// A narrower measured width leaves the bounds as they were.
					if (newBounds.Width > bounds.Width) bounds.Width = newBounds.Width;
					item.Bounds = bounds;
				} else {
					item.Bounds = newBounds;
				}
			}
			return this;
		}
		
		public override string ToString()
		{
			return "AutoWidth";
		}

	}
}

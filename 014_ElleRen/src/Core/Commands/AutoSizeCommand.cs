/*
 * Resizes a group of diagram elements to the size each one reports from GetAutoSize, measured with
 * DiagramDrawer.MeasureDrawer. It either replaces the bounds outright or, when onlyBiggerSize is
 * set, only enlarges dimensions that are too small.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
namespace ElleRen.Core.Commands
{
	public class AutoSizeCommand : MementoGroupCommand<IConcreteDiagramElement>, Commands.CommandCategories.IBoundsCommand
	{
		/// <summary>
		/// When true, the element keeps its location and each dimension becomes the larger of its
		/// current and preferred values; current 100×40 with preferred 80×60 gives 100×60.
		/// </summary>
		private bool onlyBiggerSize;
		public AutoSizeCommand(List<IConcreteDiagramElement> items, bool onlyBiggerSize)
			: base(new DiagramItemGroup<IConcreteDiagramElement>(items))
		{
			this.onlyBiggerSize = onlyBiggerSize;
		}

		public override Command Execute()
		{
			// The base group execution runs before any Bounds value changes.
			base.Execute();

			foreach (IConcreteDiagramElement item in this.Items.Items)
			{
				RectangleF preferredBounds = item.GetAutoSize(DiagramDrawer.MeasureDrawer, true, 0);

				if (onlyBiggerSize)
				{
					RectangleF curBounds = item.Bounds;

					if (preferredBounds.Width > curBounds.Width)
						curBounds.Width = preferredBounds.Width;

					if (preferredBounds.Height > curBounds.Height)
						curBounds.Height = preferredBounds.Height;

					item.Bounds = curBounds;
				}
				else
				{
					// The whole preferred rectangle, including its position, replaces the bounds.
					item.Bounds = preferredBounds;
				}
			}

			return this;
		}

		public override string ToString()
		{
			return "AutoSize";
		}

	}
}

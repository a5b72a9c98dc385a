/*
 * Recomputes bounds once for each diagram that owns any of the given items.
 */
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;


namespace ElleRen.Core.Commands;


public static class BoundsCommandHelper
{
	public static void UpdateDiagramsBounds(DiagramItemGroup<IConcreteDiagramElement> items)
	{
		// Distinct removes repeats, so five items spread over two diagrams cause two UpdateBounds
		// calls.
		foreach (var diagram in items.Items.Select(x => x.ParentDiagram).Distinct())
		{
			diagram.UpdateBounds();
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting;
using Button = GarreTix.Controls.ExpanderToolbar.Button;

namespace ElleRen
{
	/// <summary>
	/// How many elements of one tool's kind stand in a diagram; the toolbox's favourite group lists
	/// the tools of the most used kinds first.
	/// </summary>
	public class ToolUsageStatistics
	{
		public ToolDefinition Tool { get; }

		public int Count { get; }

		public ToolUsageStatistics(ToolDefinition tool, int count)
		{
			Tool = tool;
			Count = count;
		}

		/// <summary>
		/// The tools whose element kinds the diagram holds, most used first; toolButtons gives the
		/// toolbox button of each element kind.
		/// </summary>
		public static IEnumerable<ToolUsageStatistics> Of(Diagram diagram, IReadOnlyDictionary<Type, Button> toolButtons)
		{
			if (diagram == null)
				return Enumerable.Empty<ToolUsageStatistics>();

			return diagram.GetAllSelectableItems()
				.GroupBy(x => x.GetType())
				.Select(g => toolButtons.TryGetValue(g.Key, out var button) && button.Tool is ToolDefinition tool ? new ToolUsageStatistics(tool, g.Count()) : null)
				.Where(x => x != null)
				.OrderByDescending(x => x.Count);
		}
	}
}

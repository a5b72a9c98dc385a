/*
 * Supplies argument choices as the name of each tool definition in the default tool catalog, in
 * catalog order.
 */
using ElleRen.Core.CommandProcessing;
using System.Collections.Generic;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.Actions.ArgumentPickers
{
	class ToolNameArgumentPicker : ArgumentPicker<string>
	{
		public override List<string> GetTypedItems()
		{
			List<string> list = new List<string>();
			foreach (ToolDefinition definition in ToolCatalog.Default.Tools)
			{
				list.Add(definition.Name);
			}

			return list;
		}
	}
}

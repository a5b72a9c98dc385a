/*
 * Supplies an argument picker with the name of every tool in the default tool catalog, building a
 * new list in catalog order on each call.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.Actions.ArgumentPickers
{
    class ToolNameArgumentPicker : ArgumentPicker<string>
    {
        public override List<string> GetTypedItems()
        {
            List<string> result = new List<string>();

            foreach (ToolDefinition item in ToolCatalog.Default.Tools)
            {
                result.Add(item.Name);
            }

            return result;
        }
    }
}

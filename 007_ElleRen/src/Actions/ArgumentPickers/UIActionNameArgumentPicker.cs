/*
 * Supplies argument choices as the name of each command definition in the default command catalog,
 * in catalog order, keeping any duplicates.
 */
using ElleRen.Core.CommandProcessing;
using System.Collections.Generic;

namespace ElleRen.Actions.ArgumentPickers
{
	class UIActionNameArgumentPicker : ArgumentPicker<string>
	{
        public override List<string> GetTypedItems()
		{
            List<string> list = new List<string>();
            foreach (CommandDefinition definition in CommandCatalog.Default.Definitions)
            {
                list.Add(definition.Name);
            }

            return list;
		}
	}
}

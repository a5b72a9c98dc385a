/*
 * Supplies an argument picker with the name of every command definition in the default command
 * catalog, building a new list in catalog order on each call.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.ArgumentPickers
{
    class UIActionNameArgumentPicker : ArgumentPicker<string>
    {

        public override List<string> GetTypedItems()
        {
            List<string> result = new List<string>();

            foreach (CommandDefinition item in CommandCatalog.Default.Definitions)
            {
                result.Add(item.Name);
            }

            return result;
        }
    }
}

/*
 * Supplies the list of candidate values an argument can be chosen from.
 */
using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing
{
    public abstract class ArgumentPicker
    {
        public abstract List<object> GetItems();
    }
}

using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// An argument picker whose items are all of one type: a subclass lists them typed, and the
    /// picker hands them on as objects.
    /// </summary>
    public abstract class ArgumentPicker<T> : ArgumentPicker
    {
        public abstract List<T> GetTypedItems();

        public override List<object> GetItems()
        {
            return GetTypedItems().Cast<object>().ToList();
        }
    }
}

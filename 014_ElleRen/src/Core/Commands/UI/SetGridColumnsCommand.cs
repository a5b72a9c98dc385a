using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Sets the columns of a UI grid from the edited list: each edited column is mapped to the column
    /// it replaces (null for a new one), whose name it takes, so the column keeps its identity. Undo
    /// gives back the former columns with their former names.
    /// </summary>
    public class SetGridColumnsCommand : SetPropertyCommand<UIGrid, List<(UIGridColumn, string)>>
    {
        public SetGridColumnsCommand(UIGrid grid, Dictionary<UIGridColumn, UIGridColumn> newToOriginalMapping)
            : base(grid, newToOriginalMapping.Select(x => (x.Value ?? x.Key, x.Key.Name)).ToList())
        {
        }

        protected override List<(UIGridColumn, string)> Value
        {
            get { return Item.Columns.Select(x => (x, x.Name)).ToList(); }
            set
            {
                foreach (var (column, name) in value)
                    column.Name = name;
                Item.Columns = value.Select(x => x.Item1).ToList();
            }
        }
    }
}

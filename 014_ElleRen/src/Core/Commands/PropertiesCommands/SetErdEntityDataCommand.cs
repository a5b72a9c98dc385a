using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the sample data rows of an ERD entity from the edited grid: each edited row is mapped
    /// to the row it replaces (null for an added one), and the entity's data holds the edited rows
    /// in the grid's order (an entity without data gets its own). Undo gives back the former rows.
    /// </summary>
    public class SetErdEntityDataCommand : SetPropertyCommand<ErdEntity, List<ErdEntityDataRow>>
    {
        public SetErdEntityDataCommand(ErdEntity entity, Dictionary<ErdEntityDataRow, ErdEntityDataRow> newToOldMapping)
            : base(entity, newToOldMapping.Keys.ToList())
        {
        }

        protected override List<ErdEntityDataRow> Value
        {
            get { return Item.Data == null ? new List<ErdEntityDataRow>() : new List<ErdEntityDataRow>(Item.Data.Rows); }
            set
            {
                Item.Data ??= new ErdEntityData(Item);
                Item.Data.Rows.Clear();
                Item.Data.Rows.AddRange(value);
            }
        }
    }
}

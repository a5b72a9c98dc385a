using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the capacity of a data store and whether it is unlimited; undo puts back both values read
    /// when the command ran.
    /// </summary>
    public class SetDataStoreCapacityCommand : SetPropertyCommand<BpmnDataStore, (long, bool)>
    {
        public SetDataStoreCapacityCommand(BpmnDataStore item, long capacity, bool isUnlimited)
            : base(item, (capacity, isUnlimited))
        {
        }

        protected override (long, bool) Value
        {
            get { return (Item.Capacity, Item.IsUnlimited); }
            set
            {
                Item.Capacity = value.Item1;
                Item.IsUnlimited = value.Item2;
            }
        }
    }
}

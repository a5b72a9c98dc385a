using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Replaces the XOR groups of an ERD entity (their order included); undo gives back the groups
    /// it had before.
    /// </summary>
    public class SetErdEntityXorGroupsCommand : SetPropertyCommand<ErdEntity, List<ErdEntityXorGroup>>
    {
        public SetErdEntityXorGroupsCommand(ErdEntity item, List<ErdEntityXorGroup> groups)
            : base(item, new List<ErdEntityXorGroup>(groups))
        {
        }

        protected override List<ErdEntityXorGroup> Value
        {
            get { return new List<ErdEntityXorGroup>(Item.XorGroups); }
            set
            {
                Item.XorGroups.Clear();
                Item.XorGroups.AddRange(value);
            }
        }
    }
}

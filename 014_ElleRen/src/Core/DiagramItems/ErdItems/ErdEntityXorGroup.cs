using System;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// A named group of an ERD entity's relationships of which exactly one applies to each
    /// instance (an exclusive OR).
    /// </summary>
    [Serializable]
    public class ErdEntityXorGroup : BaseField
    {
        public const string ElementTypeName = "erd-entity-xor-group";

        public ErdEntityXorGroup()
        {
            Uid = NewUid("x");
        }

        /// <summary>A copy of the group with the same identity, for editing.</summary>
        public ErdEntityXorGroup(ErdEntityXorGroup group)
        {
            CopyFrom(group, true);
        }

        public override string TypeName => ElementTypeName;

        public override string ToString()
        {
            return Name;
        }
    }
}

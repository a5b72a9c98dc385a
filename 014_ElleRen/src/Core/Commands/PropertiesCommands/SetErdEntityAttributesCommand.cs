using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the attributes of an ERD entity from the edited list (each edited attribute mapped to
    /// the attribute it replaces, null for a new one); undo gives back the former attributes with
    /// their former values.
    /// </summary>
    public class SetErdEntityAttributesCommand : ChangeFieldListCommand<ErdEntityAttribute>
    {
        private readonly IErdEntity entity;

        public SetErdEntityAttributesCommand(IErdEntity entity, Dictionary<ErdEntityAttribute, ErdEntityAttribute> newToOriginalMapping)
            : base(entity, newToOriginalMapping)
        {
            this.entity = entity;
        }

        protected override IList<ErdEntityAttribute> Fields => entity.Attributes;

        protected override void SetFields(IEnumerable<ErdEntityAttribute> fields)
        {
            entity.ClearAttributes();
            foreach (ErdEntityAttribute field in fields)
                entity.AddAttribute(field);
        }

        protected override ErdEntityAttribute Copy(ErdEntityAttribute field) => new ErdEntityAttribute(field);
    }
}

using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sets the term of a glossary item in an alias group (a translation of the term); undo puts
    /// back the value read when the command ran.
    /// </summary>
    public class SetGlossaryItemAliasCommand : Command, IGlossaryCommand
    {
        private readonly GlossaryItem item;
        private readonly AliasGroup group;
        private readonly string newValue;
        private string oldValue;

        public SetGlossaryItemAliasCommand(GlossaryItem item, AliasGroup group, string value)
            : base(item)
        {
            this.item = item;
            this.group = group;
            newValue = value;
        }

        public override Command Execute()
        {
            oldValue = item.Aliases.GetValue(group);
            item.Aliases.SetValue(group, newValue);
            return this;
        }

        public override void Undo()
        {
            item.Aliases.SetValue(group, oldValue);
        }

        public override void Redo()
        {
            item.Aliases.SetValue(group, newValue);
        }
    }
}

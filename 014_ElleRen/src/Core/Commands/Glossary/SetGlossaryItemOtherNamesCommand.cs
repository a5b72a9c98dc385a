/*
 * Unlike the other item setters, this is a plain Command. It copies the names into its own lists,
 * so later changes to the caller's sequence or to the item's list do not alter what undo and redo
 * put back.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting.Glossary;

namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// Sets the other names of a glossary item; undo puts back the names read when the command ran.
    /// </summary>
    public class SetGlossaryItemOtherNamesCommand : Command, IGlossaryCommand
    {
        private readonly GlossaryItem item;
        private readonly List<string> newNames;
        private List<string> oldNames;

        public SetGlossaryItemOtherNamesCommand(GlossaryItem item, IEnumerable<string> otherNames)
            : base(item)
        {
            this.item = item;
            // The input is copied once here, so a lazy or mutable sequence is read only at
            // construction.
            newNames = new List<string>(otherNames);
        }

        public override Command Execute()
        {
            oldNames = new List<string>(item.OtherNames);
            Redo();
            return this;
        }

        public override void Undo()
        {
            SetNames(oldNames);
        }

        public override void Redo()
        {
            SetNames(newNames);
        }

        private void SetNames(List<string> names)
        {
            // The item's existing list is cleared and refilled in place rather than replaced, so
            // its list instance stays the same.
            item.OtherNames.Clear();
            item.OtherNames.AddRange(names);
        }
    }
}

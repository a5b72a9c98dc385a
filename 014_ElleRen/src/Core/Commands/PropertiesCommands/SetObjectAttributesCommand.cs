/*
 * Replaces the full slot attribute list of an object: execute snapshots the current list, clears
 * it and adds the new entries, and undo clears again and re-adds the snapshot. Both lists are held
 * as copies owned by the command.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command manages the undo and redo when an instance specification
    /// has its slot attributes changed.
    /// </summary>
    public class SetObjectAttributesCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private List<UmlObjectAttribute> oldAttributes;
        private List<UmlObjectAttribute> newAttributes;
        private UmlObject @object;

        public UmlObject Object
        {
            get { return @object; }
        }

        public SetObjectAttributesCommand(UmlObject @object, List<UmlObjectAttribute> attributes)
            : base(@object)
        {
            this.@object = @object;
            newAttributes = new List<UmlObjectAttribute>(attributes);
        }

        protected override void SpecificExecute()
        {
            // The copy is taken before ClearAttributes so it holds the attributes present before
            // this command changed them; being a separate List, clearing the object cannot also
            // empty the saved set.
            oldAttributes = new List<UmlObjectAttribute>(Object.Attributes);
            Object.ClearAttributes();
            Object.AddAttributes(newAttributes);
        }

        protected override void SpecificUndo()
        {
            Object.ClearAttributes();
            Object.AddAttributes(oldAttributes);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}

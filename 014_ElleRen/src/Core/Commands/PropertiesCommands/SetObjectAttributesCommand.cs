using System;
using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command manages the undo and redo when an instance specification
    /// has its slot attributes changed.
    /// </summary>
    public class SetObjectAttributesCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private List<UmlInstanceSpecificationAttribute> oldAttributes;
        private List<UmlInstanceSpecificationAttribute> newAttributes;
        private UmlInstanceSpecification @object;

        public UmlInstanceSpecification Object
        {
            get { return @object; }
        }

        public SetObjectAttributesCommand(UmlInstanceSpecification @object, List<UmlInstanceSpecificationAttribute> attributes)
            : base(@object)
        {
            this.@object = @object;
            // The caller's list is copied so later changes to it do not affect this command.
            newAttributes = new List<UmlInstanceSpecificationAttribute>(attributes);
        }

        protected override void SpecificExecute()
        {
            // The slot attributes are copied before clearing, so the saved list keeps them after
            // the object is emptied.
            oldAttributes = new List<UmlInstanceSpecificationAttribute>(Object.Attributes);
            Object.ClearAttributes();
            Object.AddAttributes(newAttributes);
        }

        protected override void SpecificUndo()
        {
            // Undo clears before adding, so the object ends with exactly the saved attributes.
            Object.ClearAttributes();
            Object.AddAttributes(oldAttributes);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}

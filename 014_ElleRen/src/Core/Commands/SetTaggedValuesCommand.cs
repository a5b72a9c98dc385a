/*
 * Replaces an element's tagged values with a given list and restores the previous ones on undo,
 * with redo repeating the replacement.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.BaseCommands;

namespace ElleRen.Core.Commands
{
    public class SetTaggedValuesCommand : ChangeTrackedCommand
    {
        List<TaggedValue> oldTaggedValues;
        List<TaggedValue> newTaggedValues;

        ITaggedValuable element;
        public ITaggedValuable Element
        {
            get { return element; }
        }

        public SetTaggedValuesCommand(ITaggedValuable element, List<TaggedValue> newTaggedValues) : base(element)
        {
            this.element = element;
            // The caller's list is kept by reference, so changes made to it before execution alter
            // what gets applied.
            this.newTaggedValues = newTaggedValues;
        }

        protected override void SpecificExecute()
        {
            // A null collection counts as having no values, so undo just leaves the element
            // cleared.
            if (Element.TaggedValues == null)
            {
                oldTaggedValues = new List<TaggedValue>();
            }
            else
            {
                // The current values are copied into a separate list before clearing, so undo
                // still has them.
                oldTaggedValues = new List<TaggedValue>(Element.TaggedValues);
            }

            Element.ClearTaggedValues();
            foreach (TaggedValue tv in newTaggedValues)
            {
                Element.AddTaggedValue(tv);
            }
        }

        protected override void SpecificUndo()
        {
            Element.ClearTaggedValues();
            foreach (TaggedValue tv in oldTaggedValues)
            {
                Element.AddTaggedValue(tv);
            }
        }

        protected override void SpecificRedo()
        {
            // The snapshot is retaken here, which after an undo holds the restored old values.
            SpecificExecute();
        }
    }
}

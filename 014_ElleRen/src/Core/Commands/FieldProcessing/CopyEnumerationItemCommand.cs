/*
 * Inserts a copy of an enumeration item into an element at a given position, with undo and redo
 * support. When a concrete diagram element is given, its layout is invalidated after each change.
 * Execute and Redo insert the same copied instance, and Undo removes it from whichever owner it
 * has at that time.
 */
using System;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.FieldProcessing
{
    public class CopyEnumerationItemCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// This is a copy made in the constructor, not the caller's item, so the source element is
        /// never changed.
        /// </summary>
        private EnumerationItemField copiedEnumerationItem;
        private ConcreteUmlEnumeration concreteTarget;
        private IElementWithEnumerationItems target;
        private int newIndex;

        public EnumerationItemField CopiedEnumerationItem
        {
            get { return copiedEnumerationItem; }
        }

        public CopyEnumerationItemCommand(EnumerationItemField copiedEnumerationItem, IElementWithEnumerationItems target, int index)
            : base(copiedEnumerationItem.OwnerElement?.Model)
        {
            this.copiedEnumerationItem = new EnumerationItemField(copiedEnumerationItem);
            this.target = target;
            newIndex = index;
        }

        public CopyEnumerationItemCommand(EnumerationItemField copiedEnumerationItem, ConcreteUmlEnumeration concreteTarget, int index)
            :this(copiedEnumerationItem, (IElementWithEnumerationItems)concreteTarget.ModelElement, index)
        {
            this.concreteTarget = concreteTarget;
        }

        protected override void SpecificExecute()
        {
            // An index equal to Count appends the item. With three items, index 3 appends and
            // index 4 inserts nothing.
            if (newIndex >=0 && newIndex <= target.EnumerationItems.Count)
            {
                target.InsertEnumerationItem(newIndex, CopiedEnumerationItem);
                if (concreteTarget != null)
                {
                    concreteTarget.InvalidateLayout();
                }
            }
        }

        protected override void SpecificUndo()
        {
            // If the item has no owner, for example because Execute skipped an invalid index,
            // nothing is removed.
            if (CopiedEnumerationItem.Owner != null)
            {
                CopiedEnumerationItem.Owner.RemoveEnumerationItem(CopiedEnumerationItem);
                if (concreteTarget != null)
                {
                    concreteTarget.InvalidateLayout();
                }
            }
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();            
        }
    }
}

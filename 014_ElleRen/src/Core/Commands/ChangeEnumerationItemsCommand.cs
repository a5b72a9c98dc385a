/*
 * Swaps an element's enumeration items for an edited set as an undoable, change-tracked command.
 * Execute snapshots each current item as a copy paired with the live item, then rebuilds the list
 * from the caller's mapping. Undo restores every live item from its copy and re-adds it. Redo
 * repeats the rebuild without taking a new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DocumentSynchro;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Handles changes to the <see cref="IElementWithEnumerationItems.EnumerationItems"/> in an <see cref="IElementWithEnumerationItems"/> instance.
    /// </summary>
    public class ChangeEnumerationItemsCommand:ChangeTrackedCommand
    {
        /// <summary>
        /// Keys are copies made at execute time, and values are the live items they were copied
        /// from. Undo writes each key's contents back into its value.
        /// </summary>
        private Dictionary<EnumerationItemField, EnumerationItemField> enumerationItemsOldToOriginalMapping;

        private Dictionary<EnumerationItemField, EnumerationItemField> enumerationItemsNewToOriginalMapping;

        private IElementWithEnumerationItems element;

        private IElementWithEnumerationItems Element
        {
            get { return element; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeEnumerationItemsCommand"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="enumerationItemsNewToOriginalMapping">A mapping of the new enumeration items to their original counterparts. The counterparts will be null if the item is new.</param>
        public ChangeEnumerationItemsCommand(IElementWithEnumerationItems element, Dictionary<EnumerationItemField, EnumerationItemField> enumerationItemsNewToOriginalMapping)
            : base(element)
        {
            this.element = element;
            // The dictionary is copied, so adding or removing entries in the caller's dictionary
            // afterwards does not change what execute and redo apply.
            this.enumerationItemsNewToOriginalMapping = new Dictionary<EnumerationItemField, EnumerationItemField>(enumerationItemsNewToOriginalMapping);
        }

        protected override void SpecificExecute()
        {
            enumerationItemsOldToOriginalMapping = new Dictionary<EnumerationItemField, EnumerationItemField>(Element.EnumerationItems.Count);

            foreach (EnumerationItemField item in Element.EnumerationItems)
            {
                // The copy is built before anything is cleared, so it keeps the pre-edit contents.
                enumerationItemsOldToOriginalMapping.Add(new EnumerationItemField(item), item);
            }

            ReplaceWithNewEnumerationItems();
        }

        private void ReplaceWithNewEnumerationItems()
        {
            Element.ClearEnumerationItems();

            foreach (var (originalItem, newItem) in enumerationItemsNewToOriginalMapping)
            {
                // A null value marks an item with no existing counterpart, so the key itself is
                // added.
                if (newItem == null)
                {
                    EnumerationItemField itemCopy = originalItem;
                    Element.AddEnumerationItem(itemCopy);
                }
                else
                {
                    // The existing item takes the key's contents and is re-added, so the element
                    // keeps that same object.
                    EnumerationItemField actualItem = newItem;
                    EnumerationItemField originalUnchangedItem = originalItem;
                    actualItem.CopyFrom(originalUnchangedItem, false);
                    Element.AddEnumerationItem(actualItem);
                }
            }
        }

        protected override void SpecificUndo()
        {
            Element.ClearEnumerationItems();

            foreach (var (oldOldItem, originalItem) in enumerationItemsOldToOriginalMapping)
            {
                originalItem.CopyFrom(oldOldItem, false);
                Element.AddEnumerationItem(originalItem);
            }
        }

        protected override void SpecificRedo()
        {
            // Reusing the first snapshot keeps undo restoring the state from before the first
            // execute.
            ReplaceWithNewEnumerationItems();
        }
    }
}

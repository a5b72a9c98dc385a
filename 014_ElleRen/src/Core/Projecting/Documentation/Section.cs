/*
 * Ordered container of documentation items belonging to one ProjectDocumentation, which items
 * reach through Owner to find the page width. Adding or removing an item updates its Section
 * back-reference and its Index, while MoveUp and MoveDown swap neighbouring entries in the list.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Documentation
{
        public class Section
        {
            private ProjectDocumentation owner;
            private List<DocumentationItem> items = new List<DocumentationItem>();

            public ProjectDocumentation Owner
            {
                get { return owner; }
                set { owner = value; }
            }

            public List<DocumentationItem> Items
            {
                get { return items; }
                private set { items = value; }
            }

            public Section(ProjectDocumentation documentation)
            {
                owner = documentation;
            }

            /// <summary>
            /// Sets the back-reference before appending so the item can reach Owner; Index becomes
            /// the new last position, for example 2 when the list already held two items.
            /// </summary>
            public void AddItem(DocumentationItem item)
            {
                item.Section = this;
                items.Add(item);
                item.Index = items.Count - 1;
            }

            /// <summary>
            /// Clears the back-reference, removes the item and renumbers the rest, so with items at
            /// 0, 1 and 2, removing the one at 1 leaves indexes 0 and 1.
            /// </summary>
            public void RemoveItem(DocumentationItem item)
            {
                item.Section = null;
                items.Remove(item);
                RecalculateIndexes();
            }

            /// <summary>
            /// Swaps the item with its successor, and the last item stays where it is; Index values
            /// are not rewritten here.
            /// </summary>
            public void MoveDown(DocumentationItem item)
            {
                int index = items.IndexOf(item);
                if( index<items.Count -1)
                {
                    var it = items[index + 1];
                    items[index + 1] = item;
                    items[index] = it;
                }
            }

            /// <summary>
            /// Swaps the item with its predecessor; the item at position 0 stays where it is.
            /// </summary>
            public void MoveUp(DocumentationItem item)
            {
                int index = items.IndexOf(item);
                if (index > 0)
                {
                    var it = items[index - 1];
                    items[index - 1] = item;
                    items[index] = it;                   
                    
                }
            }

            /// <summary>
            /// Rewrites each item's Index to its current list position.
            /// </summary>
            private void RecalculateIndexes()
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Index = i;
                }
            }
        }
}

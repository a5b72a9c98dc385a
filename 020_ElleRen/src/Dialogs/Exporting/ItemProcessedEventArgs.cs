/*
 * Event data for progress reporting: the zero-based position of the item just handled and the
 * total item count, both fixed at construction and read-only afterwards.
 */
using System;

namespace ElleRen.Dialogs.Exporting
{
    public class ItemProcessedEventArgs : EventArgs
    {
        private int index;
        private int totalItems;
        /// <summary>
        /// Index of current item
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
        }

        /// <summary>
        /// Total quantity of items
        /// </summary>
        public int TotalItems
        {
            get
            {
                return totalItems;
            }
        }
        public ItemProcessedEventArgs(int index, int totalItems)
        {
            this.index = index;
            this.totalItems = totalItems;
        }
    }
}

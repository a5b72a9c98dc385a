/*
 * Holds the ordered items of the quick access bar; the differential builder passes it through
 * uncompared.
 */
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition
{
    public class RibbonQuickAccessBarDefinition
    {
        /// <summary>
        /// Created once; Items returns this list itself.
        /// </summary>
        private List<RibbonItemDefinition> items = new List<RibbonItemDefinition>();
        public List<RibbonItemDefinition> Items
        {
            get
            {
                return this.items;
            }
        }

        public RibbonQuickAccessBarDefinition()
        {

        }

        public void AddItem(RibbonItemDefinition item)
        {
            this.items.Add(item);
        }

        public void RemoveItem(RibbonItemDefinition item)
        {
            this.items.Remove(item);
        }
    }
}

/*
 * Supplies auto-complete suggestions for links to project model elements. GetItems looks for
 * elements with a non-blank name that contains the typed text or matches its word parts, and keeps
 * only the first few. It wraps each element in an item that carries the element as Data, labels it
 * with its metamodel type, and ranks it by how closely its name matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;

namespace ElleRen.Controls.FormattedTextEditor
{
    public class ElementLinkAutoCompleteSource : AutoCompleteDataSource
    {
        private Project project;
        /// <summary>
        /// Caps how many matching elements become items; any further matches are dropped.
        /// </summary>
        private int limit = 100;

        public ElementLinkAutoCompleteSource(Project project)
        {
            this.project = project;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            List<AutoCompleteItem> items = new List<AutoCompleteItem>();

            IEnumerable<IModelElement> elements = project.FindModelElements(x => !string.IsNullOrWhiteSpace(x.Name) &&
                (x.Name.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1 ||
                StringUtils.AreWordPartsMatched(x.Name, text, true))).Take(limit);

            foreach (IModelElement element in elements)
            {
                string elementType = MetaModel.Instance.GetElementType(element).Name;

                AutoCompleteItem item = new AutoCompleteItem(element.GetDescribedName(), elementType)
                {
                    Data = element
                };

                // Case-insensitive ranking: an exact match gets 100, a prefix match 90, anything
                // else 80. For example, text "ord" gives "Ord" 100, "Order" 90 and "NewOrder" 80.
                if (element.Name.Equals(text, StringComparison.InvariantCultureIgnoreCase))
                    item.Priority = 100;
                else if (element.Name.StartsWith(text, StringComparison.InvariantCultureIgnoreCase))
                    item.Priority = 90;
                else item.Priority = 80;

                items.Add(item);
            }

            return items;
        }
    }
}

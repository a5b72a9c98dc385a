/*
 * Turns the ribbon's commands into autocomplete items. GetItems walks every tab and group, and
 * through GetItemsWithSubItems every item including the contents of drop-downs. It keeps the
 * visible, available items that have a command and a caption matching the text. Each result shows
 * its tab and group as its detail and carries the command to run.
 */
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.RibbonDefinition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.AutoCompleting
{
    /// <summary>
    /// The ribbon's commands whose caption matches the text, each described by its tab and group;
    /// choosing one runs its command.
    /// </summary>
    public class RibbonActionAutoComplete : AutoCompleteDataSource
    {
        public RibbonBar RibbonBar { get; set; }

        public RibbonActionAutoComplete(RibbonBar ribbonBar)
        {
            this.RibbonBar = ribbonBar;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();
            // With no ribbon or no content the result is an empty list, so callers never get null.
            if (RibbonBar?.Content == null)
                return items;
            foreach (RibbonTab tab in RibbonBar.Content.Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    foreach (RibbonItem item in GetItemsWithSubItems(group.Items))
                    {
                        // An item counts only when its Tag is a RibbonItemDefinition whose Action
                        // has a Command. Any other tag leaves command null, and the item is
                        // skipped.
                        var command = (item.Tag as RibbonItemDefinition)?.Action?.Command;
                        // The label is used first. The name stands in only when the label is null,
                        // not when it is empty.
                        string caption = item.Label ?? item.Name;
                        if (command == null || string.IsNullOrEmpty(caption) || !item.Visible || item.PermanentlyNotAvailable)
                            continue;
                        if (caption.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1
                            || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(caption, text))
                        {
                            // Example: a "Paste" item in group "Clipboard" of tab "Home" gets the
                            // detail "Home > Clipboard".
                            items.Add(new AutoCompleteItem(caption, tab.Caption + " > " + group.Text)
                            {
                                Type = "Command",
                                Command = command,
                            });
                        }
                    }
                }
            }
            return items;
        }

        /// <summary>The items with the items of their drop-downs.</summary>
        private static IEnumerable<RibbonItem> GetItemsWithSubItems(IEnumerable<RibbonItem> items)
        {
            foreach (var item in items)
            {
                // A drop-down button is yielded before its own items, and nesting is followed
                // recursively, so a drop-down inside a drop-down is searched too.
                yield return item;
                if (item is RibbonDropDownButton dropDown && dropDown.Items != null)
                    foreach (var subItem in GetItemsWithSubItems(dropDown.Items))
                        yield return subItem;
            }
        }
    }
}

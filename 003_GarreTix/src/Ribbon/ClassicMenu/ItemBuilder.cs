/*
 * Defines the node types of a classic menu tree, all derived from MenuItem. Menu holds child items
 * and can itself sit inside another Menu, MenuCommandItem names a command, MenuSeparator marks a
 * divider, and ContextPart marks a slot tied to a context string.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;

namespace GarreTix.Ribbon.ClassicMenu
{
    public class ContextPart : MenuItem
    {
        public string Context { get; set; }
        public ContextPart() { }
        /// <summary>
        /// The context string is also passed to the base class as the name.
        /// </summary>
        public ContextPart(string context)
            : base(context)
        {
            Context = context;
        }
    }

    public class Menu : MenuItem
    {
        /// <summary>
        /// Created once per Menu. Items has no setter, so children are always added to this same
        /// list.
        /// </summary>
        private List<MenuItem> items = new List<MenuItem>();
        public List<MenuItem> Items { get { return items; } }
        public string Reference { get; set; }
        public string Context { get; set; }
        public string Command { get; set; }
        /// <summary>The resource name of the menu's icon, or null.</summary>
        public string Icon { get; set; }
        public Menu() { }
        public Menu(string name)
            : base(name) { }
        public Menu(string name, string caption)
            : base(name, caption) { }
        public Menu(string name, string caption, string command)
            : base(name, caption)
        {
            Command = command;
        }
    }

    public class MenuCommandItem : MenuItem
    {
        public MenuCommandItem() { }
        public MenuCommandItem(string name)
            : base(name) { }
        public MenuCommandItem(string name, string caption, bool visible = true) : base(name, caption, visible) { }
    }

    public class MenuSeparator : MenuItem
    {
        public MenuSeparator()
        {
        }
    }
}

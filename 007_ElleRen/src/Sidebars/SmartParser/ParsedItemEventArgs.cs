using System;
using System.Linq;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Sidebars.SmartParser
{
    /// <summary>
    /// Event arguments for an element that has been parsed from a text string specifying elements.
    /// </summary>
    public class ParsedItemEventArgs : EventArgs
    {
        private IModelElement item;

        /// <summary>
        /// Gets or sets the item that was parsed.
        /// </summary>
        public IModelElement Item
        {
            get { return item; }
            // The setter lets a handler swap in another element before the event's sender reads it
            // back; null is not rejected.
            set { item = value; }
        }

        /// <summary>
        /// Constructs a new ParsedItemEventArgs.
        /// </summary>
        /// <param name="item">The item that needs creation.</param>
        public ParsedItemEventArgs(IModelElement item)
            : base()
        {
            // The element is stored as given, without a null check.
            this.item = item;
        }
    }
}

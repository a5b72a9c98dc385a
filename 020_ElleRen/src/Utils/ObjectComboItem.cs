using System;

namespace ElleRen.Utils
{
    /// <summary>
    /// Combo-box entry: the box shows Text, and ObjectItem carries the value behind it.
    /// </summary>
    public class ObjectComboItem
    {
        private object objectItem;

        /// <summary>
        /// Gets or sets the object item which is used as identifiaction value.
        /// </summary>
        /// <value>The object item.</value>
        public object ObjectItem
        {
            get { return objectItem; }
            set { objectItem = value; }
        }

        private string text;

        /// <summary>
        /// Gets or sets the textual representation.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectComboItem"/> class.
        /// </summary>
        /// <param name="text">The textual represenatation of the item.</param>
        /// <param name="obj">The object which is not seen above this item.</param>
        public ObjectComboItem(string text, object obj)
        {
            this.objectItem = obj;
            this.text = text;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A null text shows as an empty entry and never as null.
            return text ?? "";
        }
    }
}

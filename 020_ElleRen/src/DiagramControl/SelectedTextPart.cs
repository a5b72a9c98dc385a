using System;
using ElleRen.Core.DiagramItems;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Describes a span of an element's text, its kind, and optionally the group it belongs to.
    /// GroupText and GroupType are not set by the constructor and stay null until assigned.
    /// </summary>
    public class SelectedTextPart
    {
        /// <summary>
        /// Gets or sets the start index of the part.
        /// </summary>
        /// <value>The start.</value>
        public int Start { get; set; }
        /// <summary>
        /// Gets or sets the end index of the part.
        /// </summary>
        /// <value>The end.</value>
        public int End { get; set; }
        /// <summary>
        /// Gets or sets the text of the part.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }
        /// <summary>
        /// Gets or sets the text of the group.
        /// </summary>
        /// <value>The text.</value>
        public string GroupText { get; set; }
        /// <summary>
        /// Gets or sets the Type of the group.
        /// </summary>
        /// <value>The type of the group.</value>
        public Type GroupType { get; set; }
        /// <summary>
        /// Gets or sets the type of the text.
        /// </summary>
        /// <value>The type.</value>
        public FieldSubText Type { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedTextPart" /> class.
        /// </summary>
        /// <param name="start">The start index of the text part.</param>
        /// <param name="end">The end index of the text part.</param>
        /// <param name="text">The text of the part.</param>
        /// <param name="type">The type of the text in current location.</param>
        public SelectedTextPart(int start, int end, string text, FieldSubText type)
        {
            // Start and End are stored as given; nothing checks that Start is not greater than End
            // or that they fall within Text.
            Start = start;
            End = end;
            Text = text;
            Type = type;
        }
    }
}

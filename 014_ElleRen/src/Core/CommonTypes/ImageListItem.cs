using System.Drawing;

namespace ElleRen.Core.CommonTypes
{
    /// <summary>
    /// Represents a list item with a text, custom data and an image.
    /// </summary>
    public class ImageListItem
    {
        /// <summary>
        /// All three values are optional and may stay null; nothing here validates them.
        /// </summary>
        private string? text;


        /// <summary>
        /// Gets or sets the text to display to the user.
        /// </summary>
        /// <value>The text.</value>
        public string? Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        private object? tag;


        /// <summary>
        /// Gets or sets the custom data in the list item.
        /// </summary>
        /// <value>The tag.</value>
        public object? Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        private Image? image;


        /// <summary>
        /// Gets or sets the image associated with this item.
        /// </summary>
        /// <value>The image.</value>
        public Image? Image
        {
            // The item only holds the image reference; it does not dispose it.
            get { return this.image; }
            set { this.image = value; }
        }


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageListItem"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="image">The image.</param>
        public ImageListItem(string? text, object? tag, Image? image)
        {
            this.text = text;
            this.tag = tag;
            this.image = image;
        }
        #endregion
    }
}

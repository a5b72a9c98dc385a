using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    /// Represents a group of <see cref="ResultItem"/>s in an <see cref="ResultForm"/>, or a <see cref="ResultList"/>.
    /// </summary>
    public class ResultGroup
    {
        private Rectangle titleBounds;
        /// <summary>
        /// Starts as an empty list, so a group created with either constructor can have items added
        /// without a null check.
        /// </summary>
        private List<ResultItem> items = new List<ResultItem>();
        private Rectangle bounds;

        /// <summary>
        /// Gets or sets the bounds of the title.
        /// </summary>
        public Rectangle TitleBounds
        {
            get { return titleBounds; }
            set { titleBounds = value; }
        }

        /// <summary>
        /// Gets or sets the bounds of the whole <see cref="ResultGroup"/> when it is drawn on a <see cref="ResultForm"/> control, or a <see cref="ResultList" /> control.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public List<ResultItem> Items
        {
            get { return items; }
            set { items = value; }
        }


        /// <summary>
        /// Gets or sets the Name of the <see cref="ResultGroup" />.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultGroup"/> class.
        /// </summary>
        public ResultGroup()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultGroup" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ResultGroup(string name)
        {
            Name = name;
        }
    }
}

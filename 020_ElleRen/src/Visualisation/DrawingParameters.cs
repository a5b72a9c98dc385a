using ElleRen.DiagramTools;
using ElleRen.Projecting;

namespace ElleRen.Visualisation
{
    /// <summary>
    /// Describes current state of a diagram item to be painted.
    /// </summary>
    public class DrawingParameters
    {
        /// <summary>
        /// Gets or sets current grip above which mouse pointer is hovering.
        /// </summary>
        /// <value>Current hover grip.</value>
        public ItemGrip HoverGrip
        {
            get
            {
                return this.hoverGrip;
            }

            set
            {
                this.hoverGrip = value;
            }
        }

        /// <summary>
        /// Gets or sets current interaction field above which mouse pointer
        /// is hovering.
        /// </summary>
        /// <value>Current hover field.</value>
        public DiagramItemField HoverField
        {
            get
            {
                return this.hoverField;
            }

            set
            {
                this.hoverField = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the item is hovered.
        /// </summary>
        /// <value>Value indicating whether the item is hovered.</value>
        public bool IsHover
        {
            get
            {
                return this.isHover;
            }

            set
            {
                this.isHover = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the item is selected.
        /// </summary>
        /// <value>Value indicating whether the item is selected.</value>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the item which is being hovered.
        /// </summary>
        /// <value>The hover item.</value>
        public ConcreteDiagramItem HoverItem
        {
            get
            {
                return this.hoverItem;
            }

            set
            {
                this.hoverItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public ConcreteDiagramItem SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                this.selectedItem = value;
            }
        }

        /// <summary>
        /// Starts with no grip under the pointer; a caller has to set one explicitly.
        /// </summary>
        private ItemGrip hoverGrip = ItemGrip.NoneGrip;
        private DiagramItemField hoverField;

        /// <summary>
        /// Both flags start true, but the only constructor always overwrites them with its
        /// arguments.
        /// </summary>
        private bool isHover = true;
        private bool isSelected = true;

        private ConcreteDiagramItem hoverItem;
        private ConcreteDiagramItem selectedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingParameters"/> class.
        /// </summary>
        /// <param name="isHover">if set to <c>true</c> [is hover].</param>
        /// <param name="isSelected">if set to <c>true</c> [is selected].</param>
        public DrawingParameters(bool isHover, bool isSelected)
        {
            // The hover and selection flags describe how this item is painted and do not change
            // HoverItem or SelectedItem.
            this.isHover = isHover;
            this.isSelected = isSelected;
        }
    }
}

using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Interface IUIObject

    /// <summary>
    /// Provides an interface for a UI object.
    /// </summary>
    public interface IUIObject : IModelElement
    {
        /// <summary>
        /// Gets or sets the type of the caption.
        /// </summary>
        /// <value>The type of the caption.</value>
        UICaptionType CaptionType { get; set; }

        /// <summary>
        /// Gets or sets the size label.
        /// </summary>
        /// <value>The size label.</value>
        UISizeLabelType SizeLabel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether draggable.
        /// </summary>
        /// <value><c>true</c> if draggable; otherwise, <c>false</c>.</value>
        bool Draggable { get; set; }

        /// <summary>
        /// Gets or sets the tab index label.
        /// </summary>
        /// <value>The tab index label.</value>
        UISizeLabelType TabIndexLabel { get; set; }

        /// <summary>
        /// Gets or sets the index of the tab.
        /// </summary>
        /// <value>The index of the tab.</value>
        int TabIndex { get; set; }
    }
    #endregion
}

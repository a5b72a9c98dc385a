namespace ElleRen.Controls.ExpanderToolbar
{
    /// <summary>
    /// Defines the display style for a list of buttons.
    /// </summary>
    public enum ButtonListStyle
    {
        /// <summary>
        /// Displays as a list of icons
        /// </summary>
        Icon,

        /// <summary>
        /// Displays as a list of icons and text
        /// </summary>
        IconTextRow,
        
        /// <summary>
        /// Displays as a list of large icons
        /// </summary>
        LargeIcon,

        /// <summary>
        /// Displays as defined by the typical layout in a <see cref="IPopup"/> object.
        /// </summary>
        Custom
    }

}

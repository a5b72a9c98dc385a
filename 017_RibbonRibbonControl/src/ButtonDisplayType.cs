namespace Ribbon.RibbonControl
{
    /// <summary>
    /// Values start at 1, so a default of 0 does not match any display type.
    /// </summary>
    public enum ButtonDisplayType
    {
        /// <summary>
        /// Large icon (size: 24x24)
        /// </summary>
        LargeIcon = 1,

        /// <summary>
        /// Small icon (size: 16x16) and text
        /// </summary>
        SmallIconWithLabel,

        /// <summary>
        /// Small icon (size: 16x16)
        /// </summary>
        SmallIcon,

        /// <summary>
        /// Small icon (size: 16x16) and text as DropDown item (check box on the left side)
        /// </summary>
        MenuItem,

        /// <summary>
        /// Small icon (size: 16x16) and text as DropDown item (check box on the left side)
        /// </summary>
        LargeMenuItem,

        /// <summary>
        /// Thumbnail icon (size: 50x50). Only for DropDown
        /// </summary>
        ThumbnailMenuItem,
    }
}

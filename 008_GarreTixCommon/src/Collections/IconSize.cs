namespace GarreTix.Common.Collections
{
    /// <summary>
    /// The possible sizes of icons that can be used throughout the modeler
    /// and plugins.
    /// </summary>
    public enum IconSize
    {
        /// <summary>Small would be 16x16 pixels</summary>
        Small,

        /// <summary>Normal size would be a bit larger than small: 20x20</summary>
        Normal,

        /// <summary>Large would be larger than normal: 24x24</summary>
        Large,
        Size16 = Small,
        Icons16 = Small,
        Icon16 = Small,
        Large24 = Large
    }
}

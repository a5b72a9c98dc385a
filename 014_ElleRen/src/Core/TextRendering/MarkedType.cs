namespace ElleRen.Core.TextRendering
{
    /// <summary>
    ///  Represents the position of a anchor part in a text.
    /// </summary>
    public enum MarkedType
    {
        /// <summary>
        ///  Start element physically precedes the body.
        /// </summary>
        Start,

        /// <summary>
        ///  Body
        /// </summary>
        Body,

        /// <summary>
        ///  Physically follows the body.
        /// </summary>
        End
    };
}

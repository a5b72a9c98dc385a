namespace ElleRen.Core.DiagramItems.ScreenFlow
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum InteractionType
    {
        None,
        Timer,
        Mouse,
        Keyboard,
        Touch,
        Stylus,
        KeyboardAndMouse,
        /// <summary>An interaction with a referenced element of the screen (a button pressed, say).</summary>
        Interaction
    }
}

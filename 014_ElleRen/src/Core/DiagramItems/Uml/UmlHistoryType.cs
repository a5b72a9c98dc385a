namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the type of a history state.
    /// </summary>
    public enum UmlHistoryType
    {
        /// <summary>
        /// Shallow history restores only the top-level substate; deep history restores the nested
        /// substates as well.
        /// </summary>
        Shallow,
        Deep
    }
}

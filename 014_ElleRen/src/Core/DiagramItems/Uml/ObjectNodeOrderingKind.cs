namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the ordering of tokens in an object node.
    /// </summary>
    public enum ObjectNodeOrderingKind
    {
        /// <summary>
        /// Tokens are held in no particular order.
        /// </summary>
        Unordered,
        Ordered,
        LIFO,
        FIFO
    }
}

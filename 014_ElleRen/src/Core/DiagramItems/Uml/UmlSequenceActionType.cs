using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the type of a sequence message.
    /// </summary>
    [Serializable]
    public enum UmlSequenceActionType
    {
        /// <summary>
        /// A synchronous call, which is answered by a Reply message.
        /// </summary>
        Call,
        Reply,
        Send,
        Create,
        Delete,
        Terminate,
        RegularAction = Call
    }
}

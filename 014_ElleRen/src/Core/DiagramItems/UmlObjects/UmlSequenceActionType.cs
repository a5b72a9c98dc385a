/*
 * Serializable kinds of sequence message: call, reply, send, create, delete, terminate.
 */
using System;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public enum UmlSequenceActionType
    {
        Call,
        Reply,
        Send,
        Create,
        Delete,
        Terminate
    }
}

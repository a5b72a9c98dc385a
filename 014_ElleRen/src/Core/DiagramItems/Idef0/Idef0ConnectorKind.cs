/*
 * IDEF0 connector kinds: the four basic arrow roles come first, followed by the connection,
 * mechanism and feedback variants numbered 4 to 8.
 */
namespace ElleRen.Core.DiagramItems.Idef0
{
    public enum Idef0ConnectorKind
    {
        Input,
        Control,
        Output,
        Mechanism,
        InputConnection,
        ControlConnection,
        OutputMechanism,
        ControlFeedback,
        InputFeedback
    }
}

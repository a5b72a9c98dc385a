namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Behavior is zero, so an unset kind means Behavior.
    /// </summary>
    public enum StateMachineKind
    {
        Behavior,

        Protocol,

        // a state machine nested in a state as its submachine
        Submachine,

        // The names the XMI import gives to the kinds above
        StateMachine = Behavior,
        ProtocolStateMachine = Protocol
    }
}

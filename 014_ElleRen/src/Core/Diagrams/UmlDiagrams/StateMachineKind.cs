namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Behavior is zero, so an unset kind means Behavior.
    /// </summary>
    public enum StateMachineKind
    {
        Behavior,

        Protocol
    }
}

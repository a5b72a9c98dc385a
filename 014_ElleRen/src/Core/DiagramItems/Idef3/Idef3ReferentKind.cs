/*
 * IDEF3 referent call modes: CallContinue (0, the default) or CallWait (1).
 */
namespace ElleRen.Core.DiagramItems.Idef3
{
    public enum Idef3ReferentKind
    {
        CallContinue,
        CallWait
    }
}

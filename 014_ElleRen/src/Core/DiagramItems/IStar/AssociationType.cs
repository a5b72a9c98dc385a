/*
 * The two i* association kinds. IsA is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.IStar
{
    public enum AssociationType
    {
        IsA,
        ParticipatesIn
    }
}

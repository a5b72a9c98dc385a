/*
 * FMEA occurrence scale running from 1 (ExtremelyUnlikely) to 5 (Frequent). The value 0, the
 * type's default, names no member.
 */
namespace ElleRen.Core.DiagramItems.Fmea
{
    public enum OccurenceProbability
    {
        ExtremelyUnlikely = 1,
        Remote,
        Occasional,
        ReasonablyPossible,
        Frequent
    }
}

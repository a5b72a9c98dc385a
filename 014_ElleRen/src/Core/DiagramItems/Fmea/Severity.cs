/*
 * FMEA severity scale running from 1 (NoRelevantEffect) to 5 (Catastrophic). The value 0, the
 * type's default, names no member.
 */
namespace ElleRen.Core.DiagramItems.Fmea
{
    public enum Severity
    {
        NoRelevantEffect = 1,
        VeryMinor,
        Minor,
        Critical,
        Catastrophic
    }
}

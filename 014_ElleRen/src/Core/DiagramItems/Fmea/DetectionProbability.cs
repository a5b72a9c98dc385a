/*
 * FMEA detection scale running from 1 (Certain) to 6 (Undetected). The value 0, the type's
 * default, names no member.
 */
namespace ElleRen.Core.DiagramItems.Fmea
{
    public enum DetectionProbability
    {
        Certain = 1,
        AlmostCertain,
        High,
        Moderate,
        Low,
        Undetected
    }
}

/*
 * Risk ranking running from 1 (Low) to 4 (Unacceptable), so a larger value compares as higher
 * risk.
 */
namespace ElleRen.Core.DiagramItems.Fmea
{
    public enum RiskLevel
    {
        Low = 1,
        Moderate,
        High,
        Unacceptable
    }
}

/*
 * Lists the grades of a health score from Perfect (0) to Critical (5), best first.
 */
namespace ElleRen.Core.ModelHealth
{
    public enum HealthScoreLevel
    {
        Perfect,
        Excellent,
        Good,
        Fair,
        Poor,
        Critical
    }
}

/*
 * Lists the severities of health issues; Hint is -1, so Info is 0, the default.
 */
namespace ElleRen.Core.ModelHealth
{
    public enum ModelHealthSeverity
    {
        Hint = -1,
        Info,
        Warning,
        Error
    }
}

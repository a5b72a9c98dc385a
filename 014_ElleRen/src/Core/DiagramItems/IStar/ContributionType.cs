/*
 * i* contribution kinds, running from Help (0, the default) to Break (3).
 */
namespace ElleRen.Core.DiagramItems.IStar
{
    public enum ContributionType
    {
        Help,
        Hurt,
        Make,
        Break
    }
}

using GarreTix.Localization;

namespace ElleRen.Dialogs.Deployment.Database;

/// <summary>
/// The first entry of the repositories box: no repository is linked to the database.
/// </summary>
public class NoRepository
{
    public static readonly NoRepository Instance = new NoRepository();

    private NoRepository()
    {
    }

    public string Name => Localizer.Instance.Localize("<NoRepository>");

    public override string ToString()
    {
        return Name;
    }
}

using System.Windows.Forms;

using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Client;
using ElleRen.Core.DataII;
using ElleRen.Core.GarreTixServiceReference;
using GarreTix;

namespace EvnoRio.Gui.Forms.Repository
{
    /// <summary>
    /// Tells whether the repository browser opens or saves.
    /// </summary>
    public enum RepositoryBrowserMode
    {
        Open,
        Save
    }
}

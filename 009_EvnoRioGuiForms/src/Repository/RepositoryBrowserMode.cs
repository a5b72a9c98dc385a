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
    /// Tells whether the repository browser opens, saves or picks an item.
    /// </summary>
    public enum RepositoryBrowserMode
    {
        Open,
        Save,
        // a project to refer to (ExternalElementPickerForm) and an item to link (TaskAttachmentControl); both keep the OK text
        Project,
        SelectVirtual
    }
}

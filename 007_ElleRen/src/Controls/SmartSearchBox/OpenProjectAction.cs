using System.Windows.Forms;
using ElleRen.Core;

namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    /// Represents an action that opens a .spmp.
    /// </summary>
    public class OpenProjectAction : ResultItemAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenProjectAction"/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="filename">The filename.</param>
        public OpenProjectAction(MainForm mainForm, GarreTixPath filename)
        {
            MainForm = mainForm;
            FileName = filename;
        }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        public GarreTixPath FileName { get; set; }

        /// <summary>
        /// Does the command asynchronously.
        /// </summary>
        public override async void DoAction()
        {
            // Because DoAction is async void, it returns to the caller before the project has
            // loaded, and any exception is raised on the UI context rather than to the caller.
            await ProjectHelper.OpenProjectAsync(MainForm, FileName, null);
        }
    }
}

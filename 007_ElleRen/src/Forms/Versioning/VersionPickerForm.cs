using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Forms
{
    /// <summary>
    /// Picks one of the project's model versions; after OK, Version is the chosen one (null when
    /// none was chosen).
    /// </summary>
    public class VersionPickerForm : PickerDialogForm
    {
        protected readonly ListBox versionList;

        public VersionPickerForm(Project project)
            : this(project, new ListBox { IntegralHeight = false })
        {
        }

        private VersionPickerForm(Project project, ListBox versionList)
            : base("Choose Version", versionList, new Size(320, 300))
        {
            this.versionList = versionList;
            versionList.DoubleClick += (s, e) => { if (versionList.SelectedItem != null) Accept(); };
            foreach (ModelVersion version in project.Versions)
                versionList.Items.Add(version);
            if (versionList.Items.Count > 0)
                versionList.SelectedIndex = 0;
        }

        /// <summary>
        /// The chosen version; null when none was chosen.
        /// </summary>
        public ModelVersion Version => versionList.SelectedItem as ModelVersion;
    }
}

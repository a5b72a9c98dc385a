using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using EvnoRio.Gui.Forms.Repository;

namespace ElleRen
{
    /// <summary>
    /// Copies diagrams of another project file (one of this computer or of the team server) into a
    /// folder of the open project: the copies have copies of the elements and of their model
    /// elements, owned by the open project.
    /// </summary>
    public static class DiagramImportUtils
    {
        /// <summary>Asks for a project file of this computer and imports diagrams of it.</summary>
        public static void ImportDiagram(MainForm mainForm, Folder folder)
        {
            using (var dialog = new OpenFileDialog { Filter = Localizer.Instance.Localize("<ElleRenProject>|*.simp|<AllFiles> (*.*)|*.*") })
            {
                if (dialog.ShowDialog(mainForm) == DialogResult.OK)
                    ImportDiagram(mainForm, folder, new GarreTixPath(PathKind.LocalComputer, dialog.FileName));
            }
        }

        /// <summary>Asks for a project of the team server and imports diagrams of it.</summary>
        public static void ImportServerDiagram(MainForm mainForm, Folder folder)
        {
            mainForm.CheckAndRestoreClient();
            var client = ApplicationProfile.Default.ServerCommonDataRepository?.Client;
            if (client == null)
            {
                Localizer.Instance.ShowLocalizedMessageBox("ServerConnectionNotAvailable", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var form = new RepositoryBrowserForm(client) { Filter = Localizer.Instance.Localize("<ElleRenProject>|*.simp") })
            {
                if (form.ShowDialog(mainForm) == DialogResult.OK && form.SelectedPath != null)
                    ImportDiagram(mainForm, folder, form.SelectedPath);
            }
        }

        /// <summary>
        /// Loads the project of the path, lets the user pick its diagrams and adds copies of them to
        /// the folder through one undoable command.
        /// </summary>
        public static async void ImportDiagram(MainForm mainForm, Folder folder, GarreTixPath path)
        {
            Project project = folder?.Project;
            if (project == null)
                return;
            // A file of this computer is read without joining the recent projects.
            Project source = path.Kind == PathKind.LocalComputer
                ? ProjectHelper.LoadProject(path.FullName, false, true, true, true, false)
                : await ProjectHelper.LoadAnyProjectAsync(path, false);
            if (source == null)
                return;
            using (source)
            using (var picker = new MultipleDiagramsPickerForm(source))
            {
                if (picker.ShowDialog(mainForm) != DialogResult.OK || picker.SelectedDiagrams.Count == 0)
                    return;
                // Each copy, with copies of its model elements, is one undoable command of the open project.
                var duplicator = new Duplicator { SharedModelWithOriginal = false };
                foreach (Diagram diagram in picker.SelectedDiagrams)
                    duplicator.DuplicateDiagram(diagram, null, folder);
            }
        }
    }
}

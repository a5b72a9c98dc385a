/*
 * Imports a custom diagram file chosen by the user by copying it into the application's custom
 * diagram folder, then refreshes the list of custom diagrams. The source file name is corrected by
 * IOUtils.GetCorrectFileName. A numbered suffix is added while a file of that name exists, so the
 * copy never replaces an existing diagram.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using GarreTix.Localization;
using GarreTix.Common.Utils;
using System.IO;
using System.Windows.Forms;

namespace ElleRen.Actions.CustomDiagrams
{
    using File = System.IO.File;
    public class ImportCustomDiagramAction : ApplicationAction
    {
        public ImportCustomDiagramAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {               
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = "simcd";
            ofd.Filter = "ElleRen Custom Diagram (*.simcd)|*.simcd";
            ofd.ShowDialog();
            // When no file is chosen, FileNames is empty and nothing is copied.
            if (ofd.FileNames.Length > 0)
            {
                string filename = ofd.FileName;
                string name = IOUtils.GetCorrectFileName(Path.GetFileNameWithoutExtension(filename));
                string extension = ".simcd";
                // The target always gets the .simcd extension, whatever the source file's
                // extension is.
                string fullName = name + extension;
                string folder = ApplicationPaths.Instance.CustomDiagramsPath;
                string targetFile = Path.Combine(folder, fullName);
                int i = 1;
                // Example: if "Plan.simcd" exists, the loop tries "Plan (1).simcd", then "Plan
                // (2).simcd", and so on. i keeps rising from 1 until a free name is found.
                while (File.Exists(targetFile))
                {
                    string newFullName = $"{name} ({i++}){extension}";
                    targetFile= Path.Combine(folder, newFullName);
                }

                // The copy does not overwrite; the loop above has just picked a target name that
                // does not exist.
                File.Copy(filename, targetFile);

                // The list is refreshed so the imported diagram becomes available right away.
                CustomDiagramManager.Instance.RefreshList();
            }
        }
    }
}

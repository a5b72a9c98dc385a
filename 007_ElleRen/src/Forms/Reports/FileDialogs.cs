/*
 * Lets the user pick a local report file in a standard Windows dialog, then either loads a Report
 * from it or saves a given Report to it. Both paths wrap the chosen name in a local-computer
 * GarreTixPath.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting.Reports;
using ElleRen.Core;

namespace ElleRen.Forms.Reports
{
    public class FileDialogs
    {
        public static Report OpenLocalFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "ElleRen Report (*.simr)|*.simr";
            openFileDialog.ShowDialog();
            // A cancelled dialog leaves FileNames empty, so the caller gets null instead of a
            // loaded report.
            if (openFileDialog.FileNames.Length != 0)
            {
                return Report.Load(new GarreTixPath(PathKind.LocalComputer, openFileDialog.FileName));
            }
            return null;
        }

        public static bool SaveLocalFile(Report report)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // With AddExtension and DefaultExt set, a typed name such as "budget" is saved as
            // "budget.simr".
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "simr";
            saveFileDialog.Filter = "ElleRen Report (*.simr)|*.simr";
            saveFileDialog.ShowDialog();
            // Returns false on cancel, and the report is not saved.
            if (saveFileDialog.FileNames.Length != 0)
            {
                report.Save(new GarreTixPath(PathKind.LocalComputer, saveFileDialog.FileName));
                return true;
            }
            return false;
        }

    }
}

using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// Opens and saves style sets: from and to a file the user picks, or into the profile's
    /// style sets folder.
    /// </summary>
    public class FileDialogs
    {
        private const string Filter = "ElleRen Style Set (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// Returns null when the dialog is cancelled.
        /// </summary>
        public static StyleSet OpenLocalFile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = Filter;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    StyleSet styleSet = StyleSet.Load(openFileDialog.FileName);
                    styleSet.FileName = openFileDialog.FileName;
                    return styleSet;
                }
            }
            return null;
        }

        /// <summary>
        /// Exports the style set to a file the user picks; false when the dialog is cancelled.
        /// </summary>
        public static bool SaveLocalFile(StyleSet styleSet)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.DefaultExt = "xml";
                saveFileDialog.Filter = Filter;
                saveFileDialog.FileName = styleSet.Name;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    styleSet.Save(saveFileDialog.FileName);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the style set into the profile's style sets folder under its name, with a
        /// numbered suffix when that file exists, and keeps that file as the set's file.
        /// </summary>
        public static void SaveLocalFileToProfile(StyleSet styleSet)
        {
            GarreTixPath fileName = ApplicationProfile.Default.GetFilePathFromStyleSets(styleSet.Name, true, CommonDataMode.OnlyLocal);
            int index = 1;
            while (ApplicationProfile.Default.FileExists(fileName))
            {
                fileName = ApplicationProfile.Default.GetFilePathFromStyleSets(styleSet.Name + "_" + index.ToString(), true, CommonDataMode.OnlyLocal);
                index++;
            }
            styleSet.Save(fileName.Path);
            styleSet.FileName = fileName.Path;
        }
    }
}

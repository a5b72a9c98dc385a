/*
 * Static helpers that show the system open or save dialog for *.filter.xml files and pass the
 * chosen local path to CustomFilter.Load or Save.
 */
using System.Windows.Forms;

using ElleRen.Core;
using ElleRen.Core.Filters;


namespace ElleRen.Forms.Filters {
	public class FileDialogs {
		/// \brief Opens the open file dialog for the local file system.
		/// 
		/// \return
		/// The filter loaded from the selected file.
		public static CustomFilter OpenLocalFile() {
			
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "ElleRen Filter (*.filter.xml)|*.filter.xml";
			openFileDialog.ShowDialog();
			// After a cancel FileNames is empty, so null is returned instead of a filter.
			if (openFileDialog.FileNames.Length > 0) {
				return CustomFilter.Load(new GarreTixPath(PathKind.LocalComputer, openFileDialog.FileName, null));
			}
			return null;
		}

		public static bool SaveLocalFile(CustomFilter filter) {
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = "filter.xml";
			saveFileDialog.Filter = "ElleRen Filter (*.filter.xml)|*.filter.xml";
			
				
			saveFileDialog.ShowDialog();
			// Returns true only when a file was chosen and Save was called; a cancel returns false
			// without saving.
			if (saveFileDialog.FileNames.Length > 0) {
				filter.Save(new GarreTixPath(PathKind.LocalComputer, saveFileDialog.FileName, null));
				return true;
			}
			return false;
		}
	}
}

/*
 * Shows modal Windows Forms dialogs limited to *.filter.xml files and passes the chosen path to
 * CustomFilter.Load or to the given filter's Save.
 */
using System.Windows.Forms;
using GarreTix;
using ElleRen.Core.Filters;

namespace ElleRen.Forms.Filter
{
	public class FileDialogs
	{
		public static CustomFilter OpenFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "ElleRen Filter (*.filter.xml)|*.filter.xml";
			dlg.ShowDialog();

			// Cancelling leaves FileNames empty, so OpenFile returns null and SaveFile returns
			// false without touching the filter.
			if (dlg.FileNames.Length > 0)
			{
				return CustomFilter.Load(dlg.FileName);
			}

			return null;
		}

		public static bool SaveFile(CustomFilter filter)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.AddExtension = true;
			dlg.DefaultExt = "filter.xml";
			dlg.Filter = "ElleRen Filter (*.filter.xml)|*.filter.xml";
			dlg.ShowDialog();

			if (dlg.FileNames.Length > 0)
			{
				filter.Save(dlg.FileName);
				return true;
			}
			return false;
		}
	}
}

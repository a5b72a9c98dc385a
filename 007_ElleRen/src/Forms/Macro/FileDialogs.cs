/*
 * Shows open and save dialogs filtered to .simm macro files, then loads or saves a MacroProgram at
 * the chosen path.
 */
using ElleRen.Core.CommandProcessing.Macros;
using System.Windows.Forms;

namespace ElleRen.Forms.Macro
{
	public class FileDialogs
	{
		public static MacroProgram OpenFile()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "ElleRen Macro (*.simm)|*.simm";
			ofd.ShowDialog();

			// A cancelled dialog leaves FileNames empty, so null means no file was chosen.
			if (ofd.FileNames.Length > 0)
			{
				return MacroProgram.Load(ofd.FileName);
			}
			else
			{
				return null;
			}
		}

		public static bool SaveFile(MacroProgram macro)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.AddExtension = true;
			sfd.DefaultExt = "filter.xml";
			sfd.Filter = "ElleRen Macro (*.simm)|*.simm";
			sfd.ShowDialog();

			if (sfd.FileNames.Length > 0)
			{
				macro.Save(sfd.FileName);
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}

/*
 * Static helpers that show file dialogs filtered to .simm macro files, to load a MacroProgram or
 * save one to the chosen path.
 */
using ElleRen.Core.CommandProcessing.Macros;
using System.Windows.Forms;

namespace ElleRen.Forms.Macro
{
    public class FileDialogs
    {
        public static MacroProgram OpenFile()
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "ElleRen Macro (*.simm)|*.simm";
            // The dialog result is not read; an empty FileNames list marks a cancel.
            open.ShowDialog();

            if (open.FileNames.Length > 0)
            {
                return MacroProgram.Load(open.FileName);
            }

            // Null means no file was chosen.
            return null;
        }

        public static bool SaveFile(MacroProgram macro)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.AddExtension = true;
            save.DefaultExt = "filter.xml";
            save.Filter = "ElleRen Macro (*.simm)|*.simm";
            save.ShowDialog();

            if (save.FileNames.Length > 0)
            {
                macro.Save(save.FileName);
                return true;
            }

            // False when the dialog is cancelled; nothing is written.
            return false;
        }
    }
}

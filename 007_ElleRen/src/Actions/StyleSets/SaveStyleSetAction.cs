/*
 * Saves the project's style set in one of three ways, chosen by SaveMethod, and does nothing when
 * there is no project or no style set.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
    public class SaveStyleSetAction : ApplicationAction
    {
        public enum SaveMethod
        {
            Auto,
            SaveAs,
            Export
        }

        SaveMethod saveMethod;
        public SaveStyleSetAction(CommandContext context, SaveMethod saveMethod = SaveMethod.Auto) : base(context)
        {
            this.saveMethod = saveMethod;
        }

        protected override void PerformAction()
        {
            if (Context.Project == null)
                return;

            if (Context.Project.StyleSet != null)
            {
                // Export always goes to SaveLocalFile. SaveAs, or Auto when the style set has no
                // file name yet, goes to SaveLocalFileToProfile. Only Auto with a known file name
                // saves straight to that file.
                if (saveMethod == SaveMethod.Export)
                {
                    FileDialogs.SaveLocalFile(Context.Project.StyleSet);
                }
                else if (Context.Project.StyleSet.FileName == null || saveMethod == SaveMethod.SaveAs)
                {
                    FileDialogs.SaveLocalFileToProfile(Context.Project.StyleSet);
                }
                else
                {
                    Context.Project.StyleSet.Save(Context.Project.StyleSet.FileName);
                }
            }
        }
    }
}

/*
 * Replaces a folder's documentation text as an undoable command, saving the current text before
 * the change.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeModelDocumentationCommand : ChangeTrackedCommand
    {
        FormattedText savedDocumentation;
        FormattedText newDocumentation;

        Folder folder;

        public Folder Folder
        {
            get { return folder; }
        }

        public ChangeModelDocumentationCommand(Folder folder, FormattedText newDocumentation)
            : base(folder)
        {
            this.folder = folder;
            // Stores what FormattedText.Copy returns for the caller's text; that one instance is
            // assigned on execute and on every redo.
            this.newDocumentation = FormattedText.Copy(newDocumentation);
        }

        protected override void SpecificExecute()
        {
            savedDocumentation = FormattedText.Copy(Folder.Documentation);
            Folder.Documentation = newDocumentation;
        }

        protected override void SpecificUndo()
        {
            // Undo assigns the text saved at execute. Redo does not save it again, so the value
            // from execute stays.
            Folder.Documentation = savedDocumentation;
        }

        protected override void SpecificRedo()
        {
            Folder.Documentation = newDocumentation;
        }
    }
}

/*
 * Undoable replacement of the formatted text held by an ITextObject. Execute keeps a new
 * FormattedText built from the object's current text, then assigns the given text. Undo and Redo
 * hand the object a new FormattedText built from the kept old or new value rather than the kept
 * instance itself.
 */
using ElleRen.Core.TextRendering;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class SetTextToNestedObjectCommand : Command, CommandCategories.INonProjectCommand
    {
        #region Fields

        private FormattedText oldFormattedText;
        private FormattedText newFormattedText;
		
		#endregion
		
		private ITextObject TextObject { get { return (ITextObject)Parameter; } }
		
		public SetTextToNestedObjectCommand(ITextObject textObject, FormattedText formattedText)
            : base(textObject)
        {
            this.newFormattedText = formattedText;
        }

        #region Overrides of Command

        public override Command Execute()
        {
            // The old text is captured in Execute rather than in the constructor, so it reflects
            // the object just before the change.
            oldFormattedText = new FormattedText(TextObject.Text);

            TextObject.Text = newFormattedText;

            return this;
        }

        public override void Undo()
        {
            // A new instance is built each time, so edits made to the object's text later do not
            // alter the kept value.
            TextObject.Text = new FormattedText(oldFormattedText);
        }
        public override void Redo()
        {
            TextObject.Text = new FormattedText(newFormattedText);
        }

        #endregion


        #region Implementation of ILocalContextSpecific

        public ILocalContextEditor GetContextEditor(ApplicationCommandProcessor applicationContext)
        {
            return applicationContext.ContextTextEditor;
        }

        #endregion
    }
}

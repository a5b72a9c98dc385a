/*
 * Undoable resize of one inline object. The object is the command parameter, and its size at
 * construction becomes the value Undo restores. Execute and Redo assign the new size.
 */
using System;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.TextRendering;
using System.Drawing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    public class SetObjectSizeCommand : Command, CommandCategories.INonProjectCommand
    {
        #region Fields

        private SizeF oldSize;
        private SizeF newSize;
		
		#endregion
		
		private InlineObject Object { get { return (InlineObject)Parameter; } }

		public SetObjectSizeCommand(InlineObject obj, SizeF newSize)
            : base(obj)
        {
            // Captured at construction, so Undo returns to the size the object had when the
            // command was created.
            this.oldSize = obj.Size;
            this.newSize = newSize;
        }

        #region Overrides of Command

        public override Command Execute()
        {
            Object.Size = newSize;

            return this;
        }
        public override void Undo()
        {
            Object.Size = oldSize;
        }
        public override void Redo()
        {
            Object.Size = newSize;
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

/*
 * Changes an inline object's millimetre size as an undoable command. It keeps the old size and the
 * new size and writes one or the other to the object.
 */
using System;
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	public class SetObjectSizeCommand : GarreTix.Common.Commands.Command, ITextEditorCommand, GarreTix.Common.Commands.INonProjectCommand
	{
		/// <summary>
		/// The object travels as the base Command's Parameter and is cast back to InlineObject on
		/// each access.
		/// </summary>
		InlineObject Object
		{
			get
			{
				return ((InlineObject)base.Parameter);
			}
		}
		SizeF oldSize;
		SizeF newSize;

		public SetObjectSizeCommand(InlineObject obj, SizeF newSize)
			: base(obj)
		{
            // The old size is taken at construction, not at Execute, so Undo restores the size the
            // object had when the command was created.
            oldSize = obj.SizeInMM;
			this.newSize = newSize;
		}

		public override GarreTix.Common.Commands.Command Execute()
		{
			Object.SizeInMM = newSize;
			// The command returns itself, with no FormatCommand selection handling involved.
			return this;
		}

		public override void  Undo()
		{
			Object.SizeInMM = oldSize;
		}

		public override void  Redo()
		{
			Object.SizeInMM = newSize;
		}
	}
}

/*
 * Runs undo on the main application form.
 */
using System;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Resources;

namespace ElleRen.Actions
{
    public class UndoAction : ApplicationAction
    {
		public UndoAction(CommandContext context) : base(context)
		{ }

		protected override void PerformAction()
		{
			try
			{
				Context.Processor.MainApplicationForm.Undo();
			}
			catch(Exception ex)
			{
				// Errors are wrapped in an exception with the message "Undo" and passed to
				// AppCore.ProcessException.
				AppCore.ProcessException(new Exception("Undo", ex));
			}
		}
	}
}

/*
 * Redoes through the main form; any exception is wrapped in a new one with the message "Redo" and
 * passed to Program.ProcessException.
 */
using ElleRen.Core.CommandProcessing;
using System;
namespace ElleRen.Actions
{
	public class RedoAction : ApplicationAction
	{
		public RedoAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			try
			{
				Context.Processor.MainApplicationForm.Redo();
			}
			catch (Exception ex)
			{
				Program.ProcessException(new Exception("Redo", ex));
			}
		}
	}
}

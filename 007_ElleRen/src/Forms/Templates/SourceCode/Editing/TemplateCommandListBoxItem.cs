using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Forms.Templates.SourceCode.Editing
{
	/// <summary>
	/// Entry of the auto-complete list: shows a template command by its name.
	/// </summary>
	public class TemplateCommandListBoxItem : EnhancedListItem
	{
		public TemplateCommand Command { get; }

		public TemplateCommandListBoxItem(TemplateCommand command)
			: base(command.Name)
		{
			Command = command;
		}
	}
}

using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.UniversalFormatting
{
	/// <summary>
	/// A formatting action that applies to whatever is being worked on: the text in the open
	/// editor, else the selected fields, else the selected elements.
	/// </summary>
	public abstract class UniversalFormattingAction : CommandBuilderAction
	{
		protected UniversalFormattingAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// The name of the formatting that the action applies.
		/// </summary>
		protected abstract string GetActionName();

		protected abstract Command GetCommandForElements(List<IConcreteDiagramElement> elements);

		protected abstract Command GetCommandForFields(List<IStyleableField> fields);

		protected abstract Command GetCommandForTextEditor(IFormattedTextEditor textEditor);

		public override Command BuildCommand()
		{
			// An open text editor takes precedence over any diagram selection.
			if (Context.TextEditor is IFormattedTextEditor textEditor)
				return GetCommandForTextEditor(textEditor);

			ISelectionController selection = Context.Processor?.ContextSelection;
			if (selection == null)
				return null;

			if (selection.IsAnyFieldSelected)
			{
				List<IStyleableField> fields = GetSelectedFields();
				if (fields.Count > 0)
					return GetCommandForFields(fields);
			}

			if (selection.IsAnyElementSelected)
				return GetCommandForElements(Context.GetSelectedElements());

			return null;
		}

		/// <summary>
		/// The style of the first selected field, else of the first selected element; null when
		/// nothing styleable is selected.
		/// </summary>
		protected ItemStyle GetFirstStyle()
		{
			if (Context.Processor?.ContextSelection?.IsAnyFieldSelected == true)
			{
				IStyleableField field = GetSelectedFields().FirstOrDefault();
				if (field != null)
					return field.Style;
			}
			return Context.GetSelectedElements().FirstOrDefault()?.Style;
		}

		private List<IStyleableField> GetSelectedFields()
		{
			return Context.Processor.ContextSelection.Fields.OfType<IStyleableField>().ToList();
		}
	}
}

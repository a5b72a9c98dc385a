/*
 * Sets the first-line indent of each paragraph in a range. The base ParagraphCommand.Execute
 * passes each paragraph to ExecuteParagraphCommand. That method stores the old indent before
 * writing the new one. Undo and Redo write the old or new indent back and increase each
 * paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the first line indent of paragraphs.
	/// </summary>
	public class SetFirstIndentCommand : ParagraphCommand
	{
		#region Fields

		private double indentValue;
		private Dictionary<FormattedParagraph, double> savedIndents = new Dictionary<FormattedParagraph, double>();

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetFirstIndentCommand(FormattedText target, int start, int length, double indentValue)
			: base(target, start, length)
		{
			this.indentValue = indentValue;
		}

		#endregion
		#region Overriden members

		///<inheritdoc/>
		protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
		{
			// Add throws for a paragraph that is already stored, so this command's Execute runs
			// only once.
			savedIndents.Add(paragraph, paragraph.Definition.FirstLineIndent);
			paragraph.Definition.FirstLineIndent = indentValue;
		}

		/// <inheritdoc/>
		public override void Undo()
		{
			foreach (var item in savedIndents)
			{
				item.Key.Definition.FirstLineIndent = item.Value;
				// This matches the version increase that the base Execute gives each paragraph it
				// changes.
				item.Key.IncreasePositionVersion();
			}
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			foreach (var item in savedIndents)
			{
				// Redo reuses the stored paragraphs and does not look up the range again.
				item.Key.Definition.FirstLineIndent = indentValue;
				item.Key.IncreasePositionVersion();
			}
		}

		#endregion
	}
}

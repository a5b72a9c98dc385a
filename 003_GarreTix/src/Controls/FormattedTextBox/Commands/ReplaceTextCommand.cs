/*
 * Replaces a range of formatted text with other formatted text. Execute deletes the range, and the
 * delete result can adjust the start and length. It also reports any paragraph definition that was
 * lost when two paragraphs were merged. The replacement is inserted at that start. Undo deletes
 * the replacement, rebuilds a merged paragraph break with its definition, and reinserts the
 * deleted text.
 */
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Replaces text with another text.
	/// </summary>
	public class ReplaceTextCommand : Command
	{
		#region Fields

		private FormattedText replacementText;
		private FormattedText targetText;
		private int deleteStart;
		private int deleteLength;
		private ParagraphDefinition deletedMergedParagraphDefinition;
		private FormattedText savedText;

		#endregion
		#region Properties
		///<inheritdoc/>
		public FormattedText TargetText
		{
			get { return targetText; }
		}

		#endregion
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ReplaceTextCommand(FormattedText target, int start, int length, FormattedText replacementText)
			: base(target)
		{
			deleteStart = start;
			deleteLength = length;
			targetText = target;
			this.replacementText = replacementText;

			// The replacement is normalized once, here, so every Execute inserts the same content.
			this.replacementText.Normalize();
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
		public override Command Execute()
		{
			var deletedText = targetText.DeleteText(deleteStart, deleteLength);
			if (deletedText != null)
			{
				savedText = deletedText.Text;
				// The delete result, not the requested range, becomes the range that Undo and Redo
				// use.
				deleteStart = deletedText.Start;
				deleteLength = deletedText.Length;
				// This value is set when the deletion joined two paragraphs, and Undo uses it to
				// split them again.
				deletedMergedParagraphDefinition = deletedText.DeletedMergedParagraphDefinition;
			}
			else
			{
				// When nothing was deleted, the replacement is inserted at the requested start.
				savedText = null;
				deleteLength = 0;
			}
			targetText.InsertText(replacementText, deleteStart);

			return this;
		}

		/// <inheritdoc/>
		public override void Undo()
		{
			// Deletes as many characters as were inserted, starting at the delete start.
			targetText.DeleteText(deleteStart, replacementText.Length);
			if (deletedMergedParagraphDefinition != null)
			{
				targetText.InsertText(FormattedText.NewLine, deleteStart);
				// The paragraph right after the new line break gets the definition it had before
				// the merge.
				var newParagraph = targetText.GetParagraphs(deleteStart + 1, deleteLength).FirstOrDefault();
				newParagraph.Definition = deletedMergedParagraphDefinition;
			}

			// Saved text that is only a line break was already restored by the step above, so it
			// is not inserted a second time.
			if (savedText != null && savedText.Text != FormattedText.NewLine)
			{
				targetText.InsertText(savedText, deleteStart);
			}
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			// Redo does nothing when the first Execute deleted nothing.
			if (savedText != null)
			{
				Execute();
			}
		}

		#endregion
	}
}

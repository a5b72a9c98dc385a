/*
 * Sets the horizontal alignment of each paragraph in a range. The base ParagraphCommand.Execute
 * passes each paragraph to ExecuteParagraphCommand. That method stores the paragraph's old
 * alignment before changing it. Undo and Redo walk this map, write the old or new value, and
 * increase the paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the horizontal alignment of paragraphs.
	/// </summary>
	public class SetAlignmentCommand : ParagraphCommand
	{
		#region Fields

		private HorizontalAlignment alignment;
		private Dictionary<FormattedParagraph, HorizontalAlignment> savedAlignments = new Dictionary<FormattedParagraph, HorizontalAlignment>();

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetAlignmentCommand(FormattedText target, int start, int length, HorizontalAlignment alignment)
			: base(target, start, length)
		{
			this.alignment = alignment;
		}

		#endregion
		#region Overriden members

		///<inheritdoc/>
		protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
		{
			// Dictionary.Add throws if the paragraph is already a key, so each command instance
			// should run Execute only once; Redo uses the map instead.
			savedAlignments.Add(paragraph, paragraph.Definition.HorizontalAlignment);
			paragraph.Definition.HorizontalAlignment = alignment;
		}

		/// <inheritdoc/>
		public override void Undo()
		{
			foreach (var item in savedAlignments)
			{
				item.Key.Definition.HorizontalAlignment = item.Value;
				// This matches the version increase that the base Execute applies to each
				// paragraph.
				item.Key.IncreasePositionVersion();
			}
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			foreach (var item in savedAlignments)
			{
				item.Key.Definition.HorizontalAlignment = alignment;
				item.Key.IncreasePositionVersion();
			}
		}

		#endregion
	}
}

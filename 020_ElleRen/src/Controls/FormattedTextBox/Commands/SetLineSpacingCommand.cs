/*
 * Sets the line spacing of every paragraph the base ParagraphCommand visits.
 * ExecuteParagraphCommand records each paragraph's old LineSpacing before assigning the new value.
 * Undo restores the recorded spacings, and Redo reapplies lineSpacing to the same paragraphs. Each
 * of them calls IncreasePositionVersion on the paragraph afterwards.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetLineSpacingCommand : ParagraphCommand
	{
		float lineSpacing;

		/// <summary>
		/// Old line spacing per paragraph. Add throws if a paragraph is visited twice by one
		/// execution.
		/// </summary>
		Dictionary<FormattedParagraph , float> savedLineSpacings = new Dictionary<FormattedParagraph , float>( );

		public SetLineSpacingCommand( FormattedText target , int start , int length , float lineSpacing )
			: base( target , start , length )
		{
            this.lineSpacing = lineSpacing;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// Saved first, so Undo can return this exact paragraph to its earlier spacing.
			savedLineSpacings.Add( paragraph , paragraph.Definition.LineSpacing );
			paragraph.Definition.LineSpacing = lineSpacing;
		}

		public override void Undo( )
		{
            foreach (KeyValuePair<FormattedParagraph, float> item in savedLineSpacings)
			{
                item.Key.Definition.LineSpacing = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
            foreach (KeyValuePair<FormattedParagraph, float> item in this.savedLineSpacings)
			{
                item.Key.Definition.LineSpacing = lineSpacing;
				item.Key.IncreasePositionVersion( );
			}
		}
	}
}

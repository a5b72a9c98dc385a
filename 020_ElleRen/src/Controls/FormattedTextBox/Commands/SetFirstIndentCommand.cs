/*
 * Sets the first-line indent of every paragraph the base ParagraphCommand visits.
 * ExecuteParagraphCommand stores each paragraph's old indent in savedIndents before assigning the
 * new one. Undo restores the stored indents, and Redo reapplies indentValue to the same
 * paragraphs. Both call IncreasePositionVersion on each paragraph they change.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetFirstIndentCommand : ParagraphCommand
	{
		double indentValue;

		/// <summary>
		/// Old first-line indent per paragraph. It is filled only while the command executes.
		/// </summary>
		Dictionary<FormattedParagraph , double> savedIndents = new Dictionary<FormattedParagraph , double>( );

		public SetFirstIndentCommand( FormattedText target , int start , int length , double indentValue )
			: base( target , start , length )
		{
			this.indentValue = indentValue;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// The value is saved before it is overwritten, and Add throws if the same paragraph
			// appears twice.
			savedIndents.Add( paragraph , paragraph.Definition.FirstLineIndent );
			paragraph.Definition.FirstLineIndent = indentValue;
		}

		public override void Undo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , double> item in savedIndents )
			{
				item.Key.Definition.FirstLineIndent = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , double> item in this.savedIndents )
			{
				item.Key.Definition.FirstLineIndent = indentValue;
				item.Key.IncreasePositionVersion( );
			}
		}
	}
}

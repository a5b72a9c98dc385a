/*
 * Sets the left indent of every paragraph the base ParagraphCommand visits, keeping each old
 * indent for undo. ExecuteParagraphCommand records the previous LeftIndent and then assigns
 * indentValue. Undo writes the recorded values back and Redo writes indentValue again, and both
 * call IncreasePositionVersion on each paragraph.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetLeftIndentCommand : ParagraphCommand
	{
		double indentValue;

		/// <summary>
		/// Old left indent per paragraph. Redo only touches paragraphs stored here.
		/// </summary>
		Dictionary<FormattedParagraph , double> savedIndents = new Dictionary<FormattedParagraph , double>( );

		public SetLeftIndentCommand( FormattedText target , int start , int length , double indentValue )
			: base( target , start , length )
		{
			this.indentValue = indentValue;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// The old value must be read before the assignment below replaces it.
			savedIndents.Add( paragraph , paragraph.Definition.LeftIndent );
			paragraph.Definition.LeftIndent = indentValue;
		}

		public override void Undo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , double> item in savedIndents )
			{
				item.Key.Definition.LeftIndent = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , double> item in this.savedIndents )
			{
				item.Key.Definition.LeftIndent = indentValue;
				item.Key.IncreasePositionVersion( );
			}
		}
	}
}

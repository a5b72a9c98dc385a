/*
 * Sets the numbering type of every paragraph the base ParagraphCommand visits, with undo and redo.
 * ExecuteParagraphCommand saves the old NumberingType of each paragraph and then assigns the new
 * one. Undo puts the saved values back, and Redo assigns numberingType again to the paragraphs
 * recorded during execution. Each paragraph they change gets IncreasePositionVersion.
 */
using System.Collections.Generic;

using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetNumberingTypeCommand : ParagraphCommand
	{
		NumberingType numberingType;

		/// <summary>
		/// Old numbering type per paragraph. It is the only record of which paragraphs Redo must
		/// change.
		/// </summary>
		Dictionary<FormattedParagraph , NumberingType> savedNumberingTypes = new Dictionary<FormattedParagraph , NumberingType>( );

		public SetNumberingTypeCommand( FormattedText target , int start , int length , NumberingType numberingType )
			: base( target , start , length )
		{
			this.numberingType = numberingType;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// The old value has to be stored before the new one replaces it.
			savedNumberingTypes.Add( paragraph , paragraph.Definition.NumberingType );
			paragraph.Definition.NumberingType = numberingType;
		}

		public override void Undo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , NumberingType> item in savedNumberingTypes )
			{
				item.Key.Definition.NumberingType = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , NumberingType> item in this.savedNumberingTypes )
			{
				item.Key.Definition.NumberingType = numberingType;
				item.Key.IncreasePositionVersion( );
			}
		}
	}
}

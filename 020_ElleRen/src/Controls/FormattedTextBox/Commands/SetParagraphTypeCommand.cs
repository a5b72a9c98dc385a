/*
 * Sets the paragraph type of every paragraph the base ParagraphCommand visits, and saves each
 * paragraph's previous type. Unlike the other paragraph commands here, Redo runs Execute again
 * instead of replaying the saved paragraphs. Undo restores the saved types and calls
 * IncreasePositionVersion on each paragraph.
 */
using System.Collections.Generic;

using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetParagraphTypeCommand : ParagraphCommand
	{
		ParagraphType paragraphType;

		Dictionary<FormattedParagraph , ParagraphType> savedParagraphTypes = new Dictionary<FormattedParagraph , ParagraphType>( );

		public SetParagraphTypeCommand( FormattedText target , int start , int length , ParagraphType paragraphType )
			: base( target , start , length )
		{
			this.paragraphType = paragraphType;
		}

		public override ElleRen.Core.Commands.Command Execute( )
		{
			// The dictionary is cleared because Redo calls Execute a second time. Without this,
			// Add would throw on paragraphs saved by the first run.
			savedParagraphTypes.Clear( );

			return base.Execute( );
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// The old type is saved before it is replaced, so Undo can restore it.
			savedParagraphTypes.Add( paragraph , paragraph.Definition.ParagraphType );
			paragraph.Definition.ParagraphType = paragraphType;
		}

		public override void Undo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , ParagraphType> item in savedParagraphTypes )
			{
				item.Key.Definition.ParagraphType = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
			Execute( );
		}
	}
}

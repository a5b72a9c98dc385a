/*
 * Sets the bullet type of every paragraph that the base ParagraphCommand visits, and keeps each
 * paragraph's old value so the change can be undone and redone. ExecuteParagraphCommand saves the
 * old value and then writes the new one. Undo writes the saved values back, and Redo writes the
 * new value again to the same paragraphs, calling IncreasePositionVersion on each.
 */
using System.Collections.Generic;

using ElleRen.Core.TextRendering;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
	public class SetBulletTypeCommand : ParagraphCommand
	{
		BulletType bulletType;

		/// <summary>
		/// Saved bullet type per paragraph. Redo replays only the paragraphs recorded here, and Add
		/// throws if one paragraph is recorded twice.
		/// </summary>
		Dictionary<FormattedParagraph , BulletType> savedBulletTypes = new Dictionary<FormattedParagraph , BulletType>( );

		public SetBulletTypeCommand( FormattedText target , int start , int length , BulletType bulletType )
			: base( target , start , length )
		{
			this.bulletType = bulletType;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph )
		{
			// The old value must be stored before it is overwritten, or Undo would have nothing to
			// restore.
			savedBulletTypes.Add( paragraph , paragraph.Definition.BulletType );
			paragraph.Definition.BulletType = bulletType;
		}

		public override void Undo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , BulletType> item in savedBulletTypes )
			{
				item.Key.Definition.BulletType = item.Value;
				item.Key.IncreasePositionVersion( );
			}
		}

		public override void Redo( )
		{
			foreach ( KeyValuePair<FormattedParagraph , BulletType> item in this.savedBulletTypes )
			{
				item.Key.Definition.BulletType = bulletType;
				item.Key.IncreasePositionVersion( );
			}
		}
	}
}

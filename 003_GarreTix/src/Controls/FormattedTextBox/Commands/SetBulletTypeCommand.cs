/*
 * Sets the bullet type of each paragraph in a range. The base ParagraphCommand.Execute passes each
 * paragraph to ExecuteParagraphCommand. That method stores the old bullet type before setting the
 * new one. Undo and Redo replay the map and increase each paragraph's position version.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Sets the bullet type of paragraphs.
	/// </summary>
	public class SetBulletTypeCommand : ParagraphCommand
	{
		#region Fields

		private BulletType bulletType;
		private Dictionary<FormattedParagraph, BulletType> savedBulletTypes = new Dictionary<FormattedParagraph, BulletType>();

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetBulletTypeCommand(FormattedText target, int start, int length, BulletType bulletType)
			: base(target, start, length)
		{
			this.bulletType = bulletType;
		}

		#endregion
		#region Overriden members

		///<inheritdoc/>
		protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
		{
			// Add throws on a paragraph that is already stored, so Execute should run only once
			// per instance.
			savedBulletTypes.Add(paragraph, paragraph.Definition.BulletType);
            paragraph.Definition.BulletType = bulletType;
		}

		/// <inheritdoc/>
		public override void Undo()
		{
			foreach (var item in savedBulletTypes)
			{
                item.Key.Definition.BulletType = item.Value;
				// This matches the version increase that the base Execute applies to each changed
				// paragraph.
				item.Key.IncreasePositionVersion();
			}
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			foreach (var item in savedBulletTypes)
			{
                item.Key.Definition.BulletType = bulletType;
                // Redo needs no paragraph lookup because it reuses the paragraphs that Execute
                // stored.
                item.Key.IncreasePositionVersion();
			}
		}

		#endregion
	}
}

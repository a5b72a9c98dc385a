/*
 * Toggles one border side on the paragraphs of a text range, taking the direction from the first
 * paragraph. InitializeByFirstParagraph fixes turnOnBorder and empties the saved map.
 * ExecuteParagraphCommand then saves each paragraph's Borders, replaces them with a new
 * BordersDefinition and toggles the side. Undo restores the saved Borders and bumps position
 * versions, and Redo runs Execute again.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands {
	public class ToggleParagraphBorderCommand : ParagraphCommand {
		private BorderType borderType;

		private Dictionary<FormattedParagraph, BordersDefinition> savedBorders = new Dictionary<FormattedParagraph, BordersDefinition>();

		private bool turnOnBorder;

		public ToggleParagraphBorderCommand( FormattedText target, int start, int length, BorderType borderType )
			: base( target, start, length ) {

			this.borderType = borderType;
		}

		protected override void InitializeByFirstParagraph( FormattedParagraph firstParagraph ) {
			// A first paragraph without the border turns it on for every paragraph, and one that
			// has it turns it off for all.
			turnOnBorder = !BorderUtils.HasBorder( GetBorder( firstParagraph, borderType ) );
			// Emptying the map here lets a later run add the same paragraphs again without Add
			// throwing on an existing key.
			savedBorders.Clear();
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph, int index ) {
			if ( paragraph.Definition.Style == null ) {
				savedBorders.Add( paragraph, null );
			}
			else {
				savedBorders.Add( paragraph, paragraph.Definition.Style.Borders );
			}
			if ( paragraph.Definition.Style.Borders == null ) {
				// Paragraphs with no borders start from four null sides.
				paragraph.Definition.Style.Borders = new BordersDefinition( null, null, null, null );
			}
			else {
				paragraph.Definition.Style.Borders = new BordersDefinition( paragraph.Definition.Style.Borders );
			}
			BorderUtils.ToggleBorder( paragraph.Definition.Style.Borders, borderType, turnOnBorder );
		}

		BorderDefinition GetBorder( FormattedParagraph par, BorderType borderType ) {
			// Null Borders give a null definition instead of a call into BorderUtils.
			if ( par.Definition.Style.Borders == null ) {
				return null;
			}
			return BorderUtils.GetBorderDefinition( par.Definition.Style.Borders, borderType );
		}

		public override void Undo() {
			foreach ( KeyValuePair<FormattedParagraph, BordersDefinition> pair in savedBorders ) {
				pair.Key.Definition.Style.Borders = pair.Value;
				pair.Key.IncreasePositionVersion();
			}
		}

		public override void Redo() {
			Execute();
		}
	}
}

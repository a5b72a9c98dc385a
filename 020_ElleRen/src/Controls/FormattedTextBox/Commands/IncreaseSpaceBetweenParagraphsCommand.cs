/*
 * Adds a signed amount to the space before and after each paragraph in a range, clamping both at
 * zero. The old per-paragraph values go into two dictionaries during ExecuteParagraphCommand. Undo
 * restores them and bumps each paragraph's position version, and Redo reapplies the amount to the
 * current values.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class IncreaseSpaceBetweenParagraphsCommand : ParagraphCommand {
		private Dictionary<FormattedParagraph, double> savedSpaceAfter = new Dictionary<FormattedParagraph, double>();

		private Dictionary<FormattedParagraph, double> savedSpaceBefore = new Dictionary<FormattedParagraph, double>();

		private double increase;

		public IncreaseSpaceBetweenParagraphsCommand( FormattedText target, int start, int length, double increase )
			: base( target, start, length ) {

			this.increase = increase;
		}

		protected override void ExecuteParagraphCommand( FormattedParagraph paragraph ) {
			// These values are saved before the change, and Undo puts them back exactly. For
			// example, a space clamped from 4 with increase -6 returns to 4, not 0.
			savedSpaceBefore.Add( paragraph, paragraph.Definition.SpaceBefore );
			savedSpaceAfter.Add( paragraph, paragraph.Definition.SpaceAfter );
			paragraph.Definition.SpaceBefore = Math.Max( paragraph.Definition.SpaceBefore + increase, 0 );
			paragraph.Definition.SpaceAfter = Math.Max( paragraph.Definition.SpaceAfter + increase, 0 );
		}

		public override void Undo() {
			foreach ( KeyValuePair<FormattedParagraph, double> pair in savedSpaceBefore ) {
				pair.Key.Definition.SpaceBefore = pair.Value;
			}
			foreach ( KeyValuePair<FormattedParagraph, double> pair in savedSpaceAfter ) {
				pair.Key.Definition.SpaceAfter = pair.Value;
				pair.Key.IncreasePositionVersion();
			}
		}

		public override void Redo() {
			// Iterating savedSpaceBefore covers the paragraphs the first run touched, and both
			// spacings are recomputed from their current values plus increase.
			foreach ( KeyValuePair<FormattedParagraph, double> pair in savedSpaceBefore ) {
				pair.Key.Definition.SpaceBefore = Math.Max( pair.Key.Definition.SpaceBefore + increase, 0 );
				pair.Key.Definition.SpaceAfter = Math.Max( pair.Key.Definition.SpaceAfter + increase, 0 );
				pair.Key.IncreasePositionVersion();
			}
		}
	}
}

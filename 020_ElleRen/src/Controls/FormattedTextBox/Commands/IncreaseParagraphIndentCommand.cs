/*
 * Shifts the left and first-line indents of each paragraph in a range by a signed amount, never
 * below zero. ExecuteParagraphCommand runs per paragraph and records the old values in two
 * dictionaries keyed by paragraph. Undo writes those values back, and Redo adds the amount again
 * to the current values.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class IncreaseParagraphIndentCommand : ParagraphCommand {
		/// <summary>
		/// The keys are the paragraphs visited, so a paragraph handed to ExecuteParagraphCommand
		/// twice makes Dictionary.Add throw.
		/// </summary>
		private Dictionary<FormattedParagraph, double> savedFirstIndents = new Dictionary<FormattedParagraph, double>();

		private Dictionary<FormattedParagraph, double> savedIndents = new Dictionary<FormattedParagraph, double>();

		private double increase;

		public IncreaseParagraphIndentCommand(FormattedText target, int start, int length, double increase)
			: base(target, start, length)
		{

			this.increase = increase;
		}

		protected override void ExecuteParagraphCommand(FormattedParagraph paragraph)
		{
			this.savedIndents.Add(paragraph, paragraph.Definition.LeftIndent);
			this.savedFirstIndents.Add(paragraph, paragraph.Definition.FirstLineIndent);
			// The result is clamped at zero. For example, LeftIndent 10 with increase -15 gives
			// Math.Max(-5, 0) = 0, and Undo restores 10.
			paragraph.Definition.LeftIndent = Math.Max(paragraph.Definition.LeftIndent + this.increase, 0);
			paragraph.Definition.FirstLineIndent = Math.Max(paragraph.Definition.FirstLineIndent + this.increase, 0);
		}

		public override void Undo()
		{
			foreach (var pair in this.savedIndents)
			{
				pair.Key.Definition.LeftIndent = pair.Value;
			}
			foreach (var pair in this.savedFirstIndents)
			{
				pair.Key.Definition.FirstLineIndent = pair.Value;
				pair.Key.IncreasePositionVersion();
			}
		}

		public override void Redo()
		{
			// Redo computes from the current indents plus increase rather than reusing stored
			// results, so it matches the first run when the indents are as Undo left them.
			foreach (var pair in this.savedIndents)
			{
				pair.Key.Definition.LeftIndent = Math.Max(pair.Key.Definition.LeftIndent + this.increase, 0);
				pair.Key.Definition.FirstLineIndent = Math.Max(pair.Key.Definition.FirstLineIndent + this.increase, 0);
				pair.Key.IncreasePositionVersion();
			}
		}
	}
}

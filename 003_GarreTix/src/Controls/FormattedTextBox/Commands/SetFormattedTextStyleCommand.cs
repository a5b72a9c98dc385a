/*
 * Records and applies a paragraph or text style to the editor's saved selection as an undoable
 * command. The constructor keeps its own style instance, and AppyFormat hands it to the content's
 * SetStyle for the selected range when the FormatCommand base runs it. For paragraph styles only,
 * Execute first records each affected paragraph's current Style, and Undo puts those back before
 * calling the base Undo.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	public class SetFormattedTextStyleCommand : FormatCommand
	{
		readonly IFormattedTextStyle formattedTextStyle;

		readonly Dictionary<FormattedParagraph, ParagraphStyle> savedStyles = new Dictionary<FormattedParagraph, ParagraphStyle>();

		public SetFormattedTextStyleCommand(IFormattedTextEditor target, IFormattedTextStyle formattedTextStyle) : base(target)
		{
			// ParagraphStyle and TextStyle are rebuilt through their copy constructors, so the
			// command holds its own object rather than the caller's, and later edits to the passed
			// object don't reach it. Any other style type is kept as passed.
			switch (formattedTextStyle)
			{
				case ParagraphStyle paragraphStyle:
					this.formattedTextStyle = new ParagraphStyle(paragraphStyle);
					break;

				case TextStyle textStyle:
					this.formattedTextStyle = new TextStyle(textStyle);
					break;

				default:
					this.formattedTextStyle = formattedTextStyle;
					break;
			}
		}

		public override GarreTix.Common.Commands.Command Execute()
		{
			if (formattedTextStyle is ParagraphStyle)
			{
				// Clearing first lets the same instance execute again; otherwise Dictionary.Add
				// would throw on a paragraph already recorded.
				savedStyles.Clear();

				foreach (FormattedParagraph p in TargetText.GetParagraphs(SavedSelectionStart, SavedSelectionLength))
				{
					// The snapshot must be taken here, before base.Execute applies the new style.
					// It holds the reference to each paragraph's current style object.
					ParagraphStyle ps = p.Definition.Style;
					savedStyles.Add(p, ps);
				}
			}

			return base.Execute();
		}

		public override void Undo()
		{
			if (formattedTextStyle is ParagraphStyle)
			{
				// Each paragraph gets its old style back, and every text part has its position and
				// size versions raised so anything keyed on them sees the parts as changed. This
				// runs before base.Undo.
				foreach (KeyValuePair<FormattedParagraph, ParagraphStyle> item in savedStyles)
				{
					item.Key.Definition.Style = item.Value;

					foreach (TextPart i in item.Key.Parts)
					{
						i.IncreasePositionVersion();
						i.IncreaseSizeVersion();
					}
				}
			}
			base.Undo();
		}

		protected override void AppyFormat(FormattedText content)
		{
			content.SetStyle(SavedSelectionStart, SavedSelectionLength, formattedTextStyle);
		}
	}

}

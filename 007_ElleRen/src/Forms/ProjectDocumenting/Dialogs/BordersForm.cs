/*
 * Lets the user edit the background and borders of the paragraphs in a text selection. The
 * constructor stores the text and selection, then loads the first selected paragraph's style into
 * the embedded control. OK turns the control's state into one combined command, exposed through
 * ResultCommand. It stays null unless OK is clicked.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Forms.ProjectDocumenting.Controls;


namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	public partial class BordersForm : GarreTix.Controls.Base.DialogForm
	{
		private GarreTix.Common.Commands.Command resultCommand;

		public override string LocalizedFormName
		{
			get { return "BordersAndBackgroundForm"; }
		}

		public GarreTix.Common.Commands.Command ResultCommand => resultCommand;

		public BordersForm(FormattedText formattedText, int selectionFrom, int selectionLength)
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			this.formattedText = formattedText;
			this.selectionFrom = selectionFrom;
			this.selectionLength = selectionLength;

			// Only the first paragraph in the selection seeds the control. If there is no
			// paragraph or no style, the designer defaults stay.
			var paragraph = formattedText.GetParagraphs(selectionFrom, selectionLength).FirstOrDefault();
			if (paragraph != null)
			{
				var style = paragraph.Definition?.Style;
				if (style != null)
				{
					BindStyle(style);
				}
			}
		}

		private void BindStyle(ParagraphStyle style)
		{
			bordersAndBackgroundControl.BackgroundColor = style.BackgroundColor;
			bordersAndBackgroundControl.Borders = style.Borders;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			BuildResultCommand();
		}

		private void BuildResultCommand()
		{
			var subCommands = new List<Command>();
			AddBordersAndBackgroundCommands(subCommands, bordersAndBackgroundControl);
			// The combined command is built even with no sub-commands, so ResultCommand is
			// non-null after OK even if nothing changed.
			resultCommand = new CombinedCommand("SetParagraphBordersAndBackground", subCommands);
		}

		private void AddBordersAndBackgroundCommands(List<Command> subCommands, BordersAndBackgroundControl bordersAndBackgroundControl)
		{
			// Don't add the commands if the user didn't actually change anything
			if (bordersAndBackgroundControl.WasChanged)
			{
				// Both commands are added together, so changing only borders still rewrites the
				// background across the selection, and the reverse.
				subCommands.Add(new SetParagraphBackgroundCommand(formattedText, selectionFrom, selectionLength, bordersAndBackgroundControl.BackgroundColor));
				subCommands.Add(new SetParagraphBordersCommand(formattedText, selectionFrom, selectionLength, bordersAndBackgroundControl.Borders));
			}
		}
	}
}

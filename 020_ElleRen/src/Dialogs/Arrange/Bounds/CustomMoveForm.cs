/*
 * Collects a move offset for a list of diagram elements and turns it into a MoveCommand when OK is
 * clicked. The four boxes form two mirrored pairs, right/left and down/up, and editing one box
 * writes the negated value into its partner. Only the right and down values reach the command, so
 * left and up are just another way to enter the same offset. The shared suppressTextBoxUpdating
 * flag stops the partner's own TextChanged handler from writing back into the box being edited.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Controls.Base;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;

namespace ElleRen.Dialogs.Arrange.Bounds {
	public partial class CustomMoveForm : DialogForm {
		/// <summary>
		/// Set while one handler writes into its partner box, so the TextChanged that write raises
		/// returns early instead of echoing a value back.
		/// </summary>
		private bool suppressTextBoxUpdating;
		private Command result;
		private readonly List<IConcreteDiagramElement> items;
		public CustomMoveForm(List<IConcreteDiagramElement> items) {
			InitializeComponent();
			this.items = items;
		}
		/// <summary>
		/// Runs before the dialog closes with DialogResult.OK. A null item list leaves Result null,
		/// as does Cancel.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e) {
			if (items != null) {
				Result = new MoveCommand(items, Parsers.ParseFloat(rightTextBox.Text, 0f), Parsers.ParseFloat(downTextBox.Text, 0f));
			}
		}
		private void rightTextBox_TextChanged(object sender, System.EventArgs e) {
			if (suppressTextBoxUpdating) {
				return;
			}

			suppressTextBoxUpdating = true;
			// For example, typing 12.5 in Right puts -12.5 in Left.
			leftTextBox.Text = (-Parsers.ParseFloat(rightTextBox.Text, 0f)).ToString();
			suppressTextBoxUpdating = false;
		}

		private void downTextBox_TextChanged(object sender, System.EventArgs e) {
			if (suppressTextBoxUpdating) {
				return;
			}

			suppressTextBoxUpdating = true;
			upTextBox.Text = (-Parsers.ParseFloat(downTextBox.Text, 0f)).ToString();
			suppressTextBoxUpdating = false;
		}

		private void leftTextBox_TextChanged(object sender, System.EventArgs e) {
			//If the sender is called from within the function, we just return.
			if (suppressTextBoxUpdating) {
				return;
			}

			suppressTextBoxUpdating = true;
			rightTextBox.Text = (-Parsers.ParseFloat(leftTextBox.Text, 0f)).ToString();
			suppressTextBoxUpdating = false;
		}

		private void upTextBox_TextChanged(object sender, System.EventArgs e) {
			//If the sender is called from within the function, we just return.
			if (suppressTextBoxUpdating) {
				return;
			}

			suppressTextBoxUpdating = true;
			downTextBox.Text = (-Parsers.ParseFloat(upTextBox.Text, 0f)).ToString();
			suppressTextBoxUpdating = false;
		}

		/// <summary>
		/// Set only by okButton_Click, so a caller should read it only after the dialog returns OK.
		/// </summary>
		public Command Result {
			get { return result; }
			private set { result = value; }
		}

		public override string LocalizedFormName {
			get { return "CustomMoveForm"; }
		}
	}
}

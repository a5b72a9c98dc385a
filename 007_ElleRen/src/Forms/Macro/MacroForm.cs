using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Forms.Macro
{
	/// <summary>
	/// Edits a macro: its name and its steps, which are added from the command list, removed and
	/// moved; a step's argument that offers choices is set by a double click.
	/// </summary>
	public class MacroForm : DialogForm
	{
		private readonly MacroProgram macro;
		private readonly TextBox nameTextBox = new TextBox();
		private readonly ListBox stepList = new ListBox { IntegralHeight = false, HorizontalScrollbar = true, FormattingEnabled = true };

		public override string LocalizedFormName => "MacroForm";

		public MacroForm(MacroProgram macro)
		{
			this.macro = macro;
			Text = "Macro";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ClientSize = new Size(460, 360);

			var nameLabel = new Label { Name = "Name", Text = "Name:", AutoSize = true };
			nameLabel.SetBounds(8, 11, 50, 20);
			nameTextBox.SetBounds(64, 8, 388, 22);
			nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			nameTextBox.Text = macro.Name ?? "";
			nameTextBox.TextChanged += (s, e) => macro.Name = nameTextBox.Text;
			stepList.SetBounds(8, 38, 356, 280);
			stepList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			stepList.Format += (s, e) => e.Value = Describe((MacroActionItem)e.ListItem);
			stepList.DoubleClick += StepList_DoubleClick;
			Controls.AddRange(new Control[] { nameLabel, nameTextBox, stepList });

			AddButton("Add", 38, AddButton_Click);
			AddButton("Remove", 70, (s, e) => Edit(index => macro.Actions.RemoveAt(index), 0));
			AddButton("MoveUp", 102, (s, e) => Edit(index => Move(index, -1), -1));
			AddButton("MoveDown", 134, (s, e) => Edit(index => Move(index, 1), 1));
			var closeButton = new Button { Name = "Close", Text = "Close", DialogResult = DialogResult.OK };
			closeButton.SetBounds(377, 326, 75, 26);
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.Add(closeButton);
			AcceptButton = CancelButton = closeButton;

			BindSteps(0);
		}

		private void AddButton(string name, int y, EventHandler click)
		{
			var button = new Button { Name = name, Text = name };
			button.SetBounds(372, y, 80, 26);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			Controls.Add(button);
		}

		private static string Describe(MacroActionItem item)
		{
			return item.Action.Command.Name + "(" + string.Join(", ", item.Arguments.Select(x => x.Definition.Name + ": " + (x.Argument?.Data ?? ""))) + ")";
		}

		private void BindSteps(int selectedIndex)
		{
			stepList.BeginUpdate();
			stepList.Items.Clear();
			foreach (MacroAction action in macro.Actions)
				stepList.Items.Add(new MacroActionItem(action));
			stepList.EndUpdate();
			if (stepList.Items.Count > 0)
				stepList.SelectedIndex = Math.Max(0, Math.Min(selectedIndex, stepList.Items.Count - 1));
		}

		/// <summary>Changes the selected step and lists the steps again, the selection moved by the offset.</summary>
		private void Edit(Action<int> change, int offset)
		{
			int index = stepList.SelectedIndex;
			if (index < 0)
				return;
			change(index);
			BindSteps(index + offset);
		}

		private void Move(int index, int offset)
		{
			int target = index + offset;
			if (target < 0 || target >= macro.Actions.Count)
				return;
			MacroAction action = macro.Actions[index];
			macro.Actions.RemoveAt(index);
			macro.Actions.Insert(target, action);
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			using var picker = new ActionPickerForm();
			if (picker.ShowDialog(this) == DialogResult.OK && picker.Result != null)
			{
				// The new step comes after the selected one, or last when none is selected.
				int index = stepList.SelectedIndex < 0 ? macro.Actions.Count : stepList.SelectedIndex + 1;
				macro.Actions.Insert(index, new MacroAction(picker.Result, null));
				BindSteps(index);
			}
		}

		/// <summary>
		/// Sets the step's first argument that offers choices to the one picked from its list.
		/// </summary>
		private void StepList_DoubleClick(object sender, EventArgs e)
		{
			if (!(stepList.SelectedItem is MacroActionItem item))
				return;
			ArgumentItem argument = item.Arguments.FirstOrDefault(x => x.Definition.Picker != null);
			if (argument == null)
				return;
			using var form = new DialogForm { Text = argument.Definition.Name, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 260) };
			var choices = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			choices.Items.AddRange(argument.Definition.Picker.GetItems().ToArray());
			choices.DoubleClick += (s, a) => form.DialogResult = DialogResult.OK;
			form.Controls.Add(choices);
			// The argument list holds the values given so far; missing ones up to this one are
			// filled with empty arguments so that UpdateArgument finds its place.
			int index = item.Arguments.IndexOf(argument);
			while (item.Action.Arguments.Count <= index)
				item.Action.Arguments.Add(new Core.CommandProcessing.CommandArgument(null));
			if (form.ShowDialog(this) == DialogResult.OK && choices.SelectedItem != null)
			{
				argument.UpdateArgument(choices.SelectedItem);
				BindSteps(stepList.SelectedIndex);
			}
		}
	}
}

using GarreTix.Controls.CodeEditorControl;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.Templates.SourceCode.Editing
{
	/// <summary>
	/// Borderless pop-up under the caret that shows the parameters of the template command whose
	/// brackets the caret is in, one line per overload, with its description.
	/// </summary>
	public class TemplateCommandInfoForm : Form
	{
		private readonly CodeEditor editor;
		private readonly Label infoLabel;

		/// <summary>
		/// Keeps keyboard focus in the editor while the help is shown.
		/// </summary>
		protected override bool ShowWithoutActivation => true;

		public TemplateCommandInfoForm(CodeEditor editor)
		{
			this.editor = editor;
			infoLabel = new Label { AutoSize = true, Location = new Point(3, 3), BackColor = SystemColors.Info, ForeColor = SystemColors.InfoText };
			Controls.Add(infoLabel);
			BackColor = SystemColors.Info;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			Text = "";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Owner = editor.ParentForm;
		}

		/// <summary>
		/// Shows the commands' signatures under the caret; an empty list hides the pop-up.
		/// </summary>
		public void ShowInfo(List<TemplateCommand> commands)
		{
			if (commands == null || commands.Count == 0)
			{
				if (Visible)
					Hide();
				return;
			}

			infoLabel.Text = string.Join("\n", commands.Select(GetSignature));
			ClientSize = new Size(infoLabel.PreferredWidth + 6, infoLabel.PreferredHeight + 6);
			Rectangle cursorBounds = editor.GetCursorBounds();
			Location = editor.PointToScreen(new Point(cursorBounds.X, cursorBounds.Bottom));
			if (!Visible)
				Show((IWin32Window)editor.ParentForm);
		}

		private static string GetSignature(TemplateCommand command)
		{
			string signature = command.Name + "(" + string.Join(", ", command.Parameters.Select(x => x.Type + " " + x.Name)) + ")";
			if (!string.IsNullOrEmpty(command.ReturnType))
				signature += " : " + command.ReturnType + (command.ReturnTypeIsArray ? "[]" : "");
			if (!string.IsNullOrEmpty(command.Description))
				signature += "\n    " + command.Description;
			return signature;
		}
	}
}

/*
 * A user control that edits template text, colors the <%== ... ==%> expression blocks, and wires
 * editor events to a TemplateCodeSyntaxHelper for autocompletion. Each key first passes through
 * PreProcessCmdKey, where the helper may consume it to steer the popup. Typed characters may then
 * confirm a completion, text changes re-evaluate the candidates, and a mouse click hides both
 * popups.
 */
using GarreTix.Controls.CodeEditorControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;

namespace ElleRen.Forms.Templates.SourceCode.Editing
{
	public class TemplateCodeEditor : UserControl
	{
		private TemplateCodeSyntaxHelper syntaxHelper;
		private CodeEditor templateTextBox;
		private IContainer components = null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TemplateText
		{
			get { return templateTextBox.Text; }
			set { templateTextBox.Text = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WasChanged
		{
			get
			{
				return templateTextBox.WasChanged;
			}
			set
			{
				templateTextBox.WasChanged = value;
			}
		}

		/// <summary>
		/// When false, text changes stop re-evaluating candidates, but key routing to the helper
		/// still runs.
		/// </summary>
		private bool autoCompleteEnabled = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoCompleteEnabled
		{
			get
			{
				return autoCompleteEnabled;
			}
			set
			{
				autoCompleteEnabled = value;
			}
		}

		public TemplateCodeEditor()
		{
			InitializeComponent();
			// The Template target type makes the helper look for expression delimiters before
			// offering candidates.
			syntaxHelper = new TemplateCodeSyntaxHelper(AutoCompleteTargetType.Template, templateTextBox);
			templateTextBox.Font = Properties.Settings.Default.SourceCodeFont;
		}

		private void TemplateTextBox_PreProcessCmdKey(object sender, KeyEventArgs e)
		{
			Keys keyData = e.KeyData;
			bool result = syntaxHelper.ProcessKeys(keyData);
			e.Handled = result;
			// Suppressing the key press as well keeps consumed keys such as Enter or Tab from also
			// being typed into the editor.
			e.SuppressKeyPress = result;
		}

		private void TemplateTextBox_TextChanged(object sender, EventArgs e)
		{
			if (autoCompleteEnabled) syntaxHelper.Evaluate();
		}

		public void InsertText(string text)
		{
			templateTextBox.InsertText(text);
		}

		private void TemplateTextBox_MouseDown(object sender, MouseEventArgs e)
		{
			syntaxHelper.HideAll();
		}

		/// <summary>
		/// Only the visible lines are colored. Inside each block, the text from the opening
		/// delimiter to the first ':' is blue, from that ':' to the first '=' is dodger blue, and
		/// from that '=' to the closing delimiter is dark red; the closing four characters are
		/// blue. For example, "&lt;%==SIM:Name=x==%&gt;" gives blue at 0 for 7 characters, dodger
		/// blue at 7 for 5, dark red at 12 for 2, and blue at 14 for 4.
		/// </summary>
		private void TemplateTextBox_ScreenFormatting(object sender, ScreenFormattingEventArgs e)
		{
			List<LineFormat> Formats = new List<LineFormat>();
			TextFormat tfTemplate = new TextFormat(0, 0, Color.Blue);
			TextFormat tfTemplate2 = new TextFormat(0, 0, FontStyle.Bold, Color.Blue);
			TextFormat tfExpression = new TextFormat(0, 0, Color.DodgerBlue);
			TextFormat tfParameters = new TextFormat(0, 0, Color.DarkRed);

			for (int i = e.Editor.FirstLine; i <= Math.Min(e.Editor.Lines.Count, e.Editor.LastLine); i++)
			{
				bool IsInExpression = false;
				int ExpressionStart = 0;
				int ParametersStart = 0;
				int ParametersEnd = 0;
				LineFormat lf = new LineFormat(i);
				string s = e.Editor.Lines[i];
				for (int j = 0; j < s.Length; j++)
				{
					string s1 = "";
					// The four-character window ending at column j is compared with both
					// delimiters, so a delimiter is detected when j reaches its last character.
					if (j >= 3)
					{
						s1 = s.Substring(j - 3, 4);
					}
					if (s1 == "<%==" && !IsInExpression)
					{
						ParametersEnd = 0;
						ParametersStart = 0;
						ExpressionStart = j - 3;
						IsInExpression = true;
					}
					else if (s1 == "==%>" & IsInExpression)
					{
						IsInExpression = false;
						int ExpressionEnd = j - 3;

						// Zero means "not seen", since any ':' or '=' inside a block lies at
						// column 4 or later. When neither is seen, both middle parts collapse and
						// the whole block before the closing delimiter stays blue.
						if (ParametersStart == 0)
							ParametersStart = ExpressionEnd;
						if (ParametersEnd == 0)
							ParametersEnd = ExpressionEnd;

						// Formats are keyed by start column, so each check avoids adding a second
						// format at a column that already has one.
						if (lf.Formats.ContainsKey(ExpressionStart) == false)
							lf.Formats.Add(ExpressionStart, new TextFormat(tfTemplate, ExpressionStart, ParametersStart - ExpressionStart));

						if ((ParametersEnd - ParametersStart) > 0 && (lf.Formats.ContainsKey(ParametersStart) == false))
							lf.Formats.Add(ParametersStart, new TextFormat(tfExpression, ParametersStart, ParametersEnd - ParametersStart));

						if ((ExpressionEnd - ParametersEnd) > 0 && (lf.Formats.ContainsKey(ParametersEnd) == false))
							lf.Formats.Add(ParametersEnd, new TextFormat(tfParameters, ParametersEnd, ExpressionEnd - ParametersEnd));

						if (lf.Formats.ContainsKey(ExpressionEnd) == false)
							lf.Formats.Add(ExpressionEnd, new TextFormat(tfTemplate, ExpressionEnd, 4));
					}
					else if (IsInExpression)
					{
						if (s[j] == '=' && ParametersEnd == 0)
						{
							ParametersEnd = j;
						}
						else if (s[j] == ':' && ParametersStart == 0)
						{
							ParametersStart = j;
						}
					}
				}

				// State resets on every line, so an unclosed block is colored blue from its
				// opening delimiter to the end of this line only.
				if (IsInExpression)
				{
					if (lf.Formats.ContainsKey(ExpressionStart) == false)
						lf.Formats.Add(ExpressionStart, new TextFormat(tfTemplate, ExpressionStart, s.Length - ExpressionStart));
				}
				Formats.Add(lf);
			}

			e.SetFormats(Formats);
		}

		private void TemplateTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The helper may accept the current selection when the character is '(', '=', '.' or
			// ','.
			syntaxHelper.ProcessKeyPress(e.KeyChar);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.templateTextBox = new CodeEditor();
			this.SuspendLayout();
			// 
			// templateTextBox
			// 
			this.templateTextBox.BackColor = SystemColors.Window;
			this.templateTextBox.BorderStyle = BorderStyle.FixedSingle;
			this.templateTextBox.Cursor = Cursors.IBeam;
			this.templateTextBox.DisplayLineNumbers = false;
			this.templateTextBox.DistinguishEvenLines = true;
			this.templateTextBox.Dock = DockStyle.Fill;
			this.templateTextBox.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.templateTextBox.IsReadOnly = false;
			this.templateTextBox.LineNumberColumnSize = 6;
			this.templateTextBox.Location = new Point(0, 0);
			this.templateTextBox.Margin = new Padding(4, 3, 4, 3);
			this.templateTextBox.Name = "templateTextBox";
			this.templateTextBox.PreserveOffset = true;
			this.templateTextBox.Size = new Size(400, 338);
			this.templateTextBox.SpacesPerTab = 4;
			this.templateTextBox.TabIndex = 1;
			this.templateTextBox.Text = "\r\n";
			this.templateTextBox.WasChanged = false;
			this.templateTextBox.ScreenFormatting += new CodeEditor.ScreenFormattingEventHandler(this.TemplateTextBox_ScreenFormatting);
			this.templateTextBox.TextChanged += new CodeEditor.TextChangedEventHandler(this.TemplateTextBox_TextChanged);
			this.templateTextBox.PreProcessCmdKey += new KeyEventHandler(this.TemplateTextBox_PreProcessCmdKey);
			this.templateTextBox.KeyPress += new KeyPressEventHandler(this.TemplateTextBox_KeyPress);
			this.templateTextBox.MouseDown += new MouseEventHandler(this.TemplateTextBox_MouseDown);
			// 
			// TemplateCodeEditor
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.templateTextBox);
			this.Name = "TemplateCodeEditor";
			this.Size = new Size(400, 338);
			this.ResumeLayout(false);
		}
	}
}

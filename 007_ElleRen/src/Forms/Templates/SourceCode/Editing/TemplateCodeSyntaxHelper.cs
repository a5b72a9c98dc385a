/*
 * Drives template autocompletion for one code editor. It takes the word before the caret, filters
 * the command catalog and custom variables by it, and lists the matches in a CodeAutoCompleteForm.
 * A TemplateCommandInfoForm describes the command whose parentheses hold the caret. Evaluate
 * recomputes both the replacement range and the candidates, while ConfirmAutoComplete recomputes
 * only the range, then lets the popup insert the selected name with re-evaluation suppressed. The
 * owning control routes keys in through ProcessKeys and ProcessKeyPress, and the helper's own
 * KeyUp and Leave handlers keep the info popup up to date or hide both popups.
 */
using GarreTix.Controls.CodeEditorControl;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.Templates.SourceCode.Editing
{
	public class TemplateCodeSyntaxHelper
	{
		private AutoCompleteTargetType targetType;

		public AutoCompleteTargetType TargetType
		{
			get
			{
				return targetType;
			}
			set
			{
				targetType = value;
			}
		}

		private CodeEditor editor = null;
		private CodeAutoCompleteForm autoCompleteForm = null;
		private TemplateCommandInfoForm infoForm = null;

		private TextPosition selectedFrom;
		private TextPosition selectedTo;
		private TextPosition parametersStartIndex;
		private TextPosition parametersEndIndex;
		private string infoCommand = null;
		/// <summary>
		/// Custom variables are matched in the same way as catalog commands and are appended after
		/// the catalog matches.
		/// </summary>
		private List<TemplateCommand> customVariables = new List<TemplateCommand>();

		public List<TemplateCommand> CustomVariables
		{
			get
			{
				return customVariables;
			}
		}

		/// <summary>
		/// Groups whose Type is in this set are offered without a preceding dot, like groups whose
		/// Type is null.
		/// </summary>
		private HashSet<string> unprefixedCommandGroups = new HashSet<string>();
		public HashSet<string> UnprefixedCommandGroups
		{
			get
			{
				return unprefixedCommandGroups;
			}
		}
		/// <summary>
		/// Set only while ConfirmAutoComplete inserts text, so the text change caused by the
		/// insertion does not rebuild the list.
		/// </summary>
		private bool suppressEvaluation;

		public TemplateCodeSyntaxHelper(AutoCompleteTargetType type, CodeEditor editor)
		{
			targetType = type;

			this.editor = editor;
			this.editor.KeyUp += Editor_KeyUp;
			this.editor.Leave += Editor_Leave;

			autoCompleteForm = new CodeAutoCompleteForm(this, editor);
			autoCompleteForm.TargetType = type;
			infoForm = new TemplateCommandInfoForm(editor);
		}

		private void Editor_Leave(object sender, EventArgs e)
		{
			HideAll();
		}

		public void Evaluate()
		{
			ProcessEvaluate(true);
		}

		private void ProcessEvaluate(bool updateCommands)
		{
			if (suppressEvaluation) return;
			int preceedingOffset = 0;
			bool found = false;

			// Outside an expression, a zero result from EndsWithStartOf cancels the popup. Any
			// other result marks a match and moves the start of the replaced range back by that
			// many further steps.
			if (targetType == AutoCompleteTargetType.Template)
			{
				if (IsInsideExpression() == false)
				{
					string s2 = editor.GetPreceedingText(8);
					int index = GarreTix.Common.Utils.StringUtils.EndsWithStartOf(s2, "<%==SIM:");
					if (index == 0)
					{
						autoCompleteForm.Cancel();
						return;
					}
					else
					{
						found = true;
						preceedingOffset = -index;
					}
				}
				else
				{
					// Inside an expression, the same test runs against the closing delimiter, but
					// a miss here does not cancel.
					string s2 = editor.GetPreceedingText(8);

					int index2 = GarreTix.Common.Utils.StringUtils.EndsWithStartOf(s2, "==%>");
					if (index2 > 0)
					{
						found = true;
						preceedingOffset = -index2;
					}
				}
			}

			string preceedingText = editor.GetPreceedingText(30);

			// lastIndex is the position just after the last separator in the 30 characters before
			// the caret, or 0 if there is none. For "<%==SIM:Na" the ':' at 7 gives lastIndex 8
			// and the word "Na".
			int lastIndex = Math.Max(0, preceedingText.LastIndexOfAny(new char[] { ' ', '.', ',', '-', '\t', '\r', '\n', '>', '<', '=', ';', ')', '(', '[', ']', ':', '!', '?', '#', '%', '$', '@', '*', '^', '\'', '"', '+', '/', '\\' }) + 1);

			char lastPressedChar = '\0';

			if (lastIndex > 0 && preceedingText.Length > 0)
			{
				// This is the separator just before the word, which is not necessarily the last
				// key typed.
				lastPressedChar = preceedingText[lastIndex - 1];
			}

			bool dotPressed = false;
			if (lastPressedChar == '.') dotPressed = true;

			bool colonPressed = false;
			if (lastPressedChar == ':') colonPressed = true;

			// When the text ends with a separator, the word is empty.
			if (lastIndex >= preceedingText.Length)
			{
				preceedingText = "";
			}
			else if (preceedingText.Length > 0)
				preceedingText = preceedingText.Substring(lastIndex);

			// The range runs from the start of the word, widened by any delimiter offset, to the
			// caret.
			selectedFrom = editor.ApplyStep(editor.SelectionEnd, -preceedingText.Length + preceedingOffset);
			selectedTo = editor.SelectionEnd;

			if (updateCommands)
			{
				List<TemplateCommand> foundCommands = new List<TemplateCommand>();
				// With no word, no '.' or ':' before it, and no delimiter match, the list stays
				// empty and ShowCommands hides the popup.
				if (preceedingText.Length > 0 | dotPressed | colonPressed | found)
				{
					IList<TemplateCommandGroup> commandGroups = TemplateCommandCatalog.Default.CommandGroups;

					foreach (TemplateCommandGroup group in commandGroups)
					{
						// Without a dot, groups with a null or unprefixed Type are offered. After
						// a dot, any typed group other than "%" is offered. The "%" group is
						// always offered in Template mode.
						bool add = ((group.Type == null || unprefixedCommandGroups.Contains(group.Type)) && dotPressed == false) || (group.Type != null && group.Type != "%" && dotPressed) || (group.Type == "%" && targetType == AutoCompleteTargetType.Template);
						if (add)
						{
							foreach (TemplateCommand tc in group.Commands)
							{
								// Matching is case-insensitive and may hit anywhere in the name.
								if (tc.Name.IndexOf(preceedingText, StringComparison.CurrentCultureIgnoreCase) != -1)
								{
									foundCommands.Add(tc);
								}
							}
						}
					}

					foreach (TemplateCommand tc in CustomVariables)
					{
						if (tc.Name.IndexOf(preceedingText, StringComparison.CurrentCultureIgnoreCase) != -1)
						{
							foundCommands.Add(tc);
						}
					}

					// Case-sensitive prefix matches come first, then case-insensitive prefix
					// matches, then the other substring matches. For "na", "name" precedes "Name",
					// which precedes "FirstName", and the stable sort keeps the catalog order
					// within each tier.
					foundCommands = foundCommands.OrderByDescending(x => x.Name.StartsWith(preceedingText)).ThenByDescending(x => x.Name.StartsWith(preceedingText, StringComparison.InvariantCultureIgnoreCase)).ToList();
				}

				autoCompleteForm.ShowCommands(foundCommands, selectedFrom, selectedTo);
				// An opening bracket or a comma before the word means the caret is in an argument
				// list, so parameter info is shown as well.
				if (lastPressedChar == '(' || lastPressedChar == ',')
				{
					ShowCommandInfo();
				}
			}
			else
			{
				autoCompleteForm.UpdateSelection(selectedFrom, selectedTo);
			}
			// When both popups are visible, the list is placed below the info popup.
			if (autoCompleteForm.Visible && infoForm.Visible)
			{
				autoCompleteForm.Top = infoForm.Bottom;
			}
		}

		/// <summary>
		/// Takes the '(' that the editor's LastIndexOf reports before the caret, reads up to 30
		/// characters before it, and looks up the word right before the bracket. It then records
		/// the span from just after that bracket to the ')' found ahead of the caret, or to the end
		/// of the line, which KeyUp uses to hide the info.
		/// </summary>
		private void ShowCommandInfo()
		{
			TextPosition? ipBracket = editor.LastIndexOf('(', ')', editor.AdjustPosition(editor.SelectionEnd.AddColumns(-1)), true);
			if (ipBracket == null)
				return;
			TextPosition brack = ipBracket.Value;

			string foundText = editor.SubString(editor.AdjustPosition(editor.ApplyStep(new TextPosition(brack), -30)), brack);
			int lastIndex = Math.Max(0, foundText.LastIndexOfAny(new char[] { ' ', '.', ',', '-', '\t', '\r', '\n', '>', '<', '=', ';', ')', '(', '[', ']', ':', '!', '?', '#', '%', '$', '@', '*', '^', '\'', '"', '+', '/', '\\' }, foundText.Length - 2));

			TextPosition? startBracket = editor.IndexOf(')', '(', editor.SelectionEnd, true);
			if (startBracket == null)
				startBracket = new TextPosition(editor.Lines[editor.SelectionEnd.Line].Length, editor.SelectionEnd.Line);
			else
				startBracket = startBracket.Value.AddColumns(-1);

			parametersStartIndex = editor.AdjustPosition(new TextPosition(brack.Column + 1, brack.Line));
			parametersEndIndex = editor.AdjustPosition(startBracket.Value.AddColumns(1));

			infoCommand = foundText.Substring(lastIndex + 1, foundText.Length - lastIndex - 1);
			List<TemplateCommand> info = TemplateCommandCatalog.Default.GetCommands(infoCommand);
			infoForm.ShowInfo(info);
		}

		/// <summary>
		/// The caret is inside an expression when an opening delimiter lies before it and either no
		/// closing delimiter does or the last one comes earlier.
		/// </summary>
		private bool IsInsideExpression()
		{
			TextPosition? templateStartIndex = editor.LastIndexOf("<%==", editor.SelectionEnd, false);
			TextPosition? templateEndIndex = editor.LastIndexOf("==%>", editor.SelectionEnd, false);

			if (templateStartIndex.HasValue && templateEndIndex == null)
				return true;
			else if (templateStartIndex.HasValue && templateEndIndex.HasValue && templateStartIndex > templateEndIndex)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Ctrl+Space always forces evaluation. The other keys are consumed only while the list is
		/// visible. Left, Right, Home and End close the list but still return false, so the caret
		/// moves.
		/// </summary>
		public bool ProcessKeys(Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.Space))
			{
				Evaluate();
				return true;
			}
			else
			{
				if (autoCompleteForm.Visible)
				{
					if (keyData == Keys.Down)
					{
						autoCompleteForm.SelectNext();
						return true;
					}
					if (keyData == Keys.Up)
					{
						autoCompleteForm.SelectPrevious();
						return true;
					}
					if (keyData == Keys.PageUp)
					{
						autoCompleteForm.PageUp();
						return true;
					}
					if (keyData == Keys.PageDown)
					{
						autoCompleteForm.PageDown();
						return true;
					}
					if (keyData == Keys.Escape)
					{
						HideAll();
						return true;
					}
					if (keyData == Keys.Enter || keyData == Keys.Tab)
					{
						ConfirmAutoComplete();
						return true;
					}
					if (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Home || keyData == Keys.End)
					{
						if (autoCompleteForm.Visible) autoCompleteForm.Cancel();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// While the info popup is shown, each key release refreshes it for the new caret and hides
		/// it once the caret leaves the recorded parameter span.
		/// </summary>
		private void Editor_KeyUp(object sender, KeyEventArgs e)
		{
			if (infoForm.Visible)
			{
				if (e.KeyCode == Keys.Escape)
				{
					HideAll();
				}
				else
				{
					if (editor.Visible)
						ShowCommandInfo();
					if (editor.SelectionEnd < parametersStartIndex || editor.SelectionEnd > parametersEndIndex)
						infoForm.Hide();
				}
			}
		}
		/// <summary>
		/// Only the range is refreshed, so the user's highlighted choice survives. The flag makes
		/// the Evaluate call triggered by the inserted text return early.
		/// </summary>
		public void ConfirmAutoComplete()
		{
			ProcessEvaluate(false);

			suppressEvaluation = true;
			autoCompleteForm.Confirm();
			suppressEvaluation = false;
		}

		public void HideAll()
		{
			autoCompleteForm.Cancel();
			infoForm.Hide();
		}

		/// <summary>
		/// Nothing happens when the text already ends with the selection. Otherwise '(', '=', '.'
		/// or ',' accepts the selection, and Confirm does nothing while the list is hidden.
		/// </summary>
		public void ProcessKeyPress(char keyChar)
		{
			if (IsPreceedingTextMatchingAutoCompleteSelection(keyChar)) return;

			switch (keyChar)
			{
				case '(':
				case '=':
				case '.':
				case ',':
					ConfirmAutoComplete();
					break;
			}
		}

		/// <summary>
		/// Tries prefixes of the selected item's text, or of the pressed character when nothing is
		/// selected, from longest to shortest. Each is compared against the end of the same number
		/// of preceding characters. For "Name" with "xNam" before the caret, "Nam" matches, and a
		/// single matching first letter is already enough.
		/// </summary>
		private bool IsPreceedingTextMatchingAutoCompleteSelection(char lastPressedChar)
		{
			string str = autoCompleteForm.SelectedItem?.Text ?? lastPressedChar.ToString() ?? "";
			for (int i = str.Length; i >= 1; i--)
				if (editor.GetPreceedingText(str.Length).EndsWith(str.Substring(0, i)))
					return true;

			return false;
		}
	}
}

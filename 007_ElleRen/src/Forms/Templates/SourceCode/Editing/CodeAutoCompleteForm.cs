/*
 * A borderless popup that lists matching template commands just below the editor's caret. When the
 * user confirms, it replaces a remembered text range with the chosen command's name. The syntax
 * helper drives it: ShowCommands or UpdateSelection supply the candidates and the range, and
 * navigation keys arrive as SelectNext, SelectPrevious, PageUp and PageDown. Double-click and
 * Enter go back through the helper's ConfirmAutoComplete, which refreshes the range before Confirm
 * runs.
 */
using GarreTix.Controls.CodeEditorControl;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Forms.Templates.SourceCode.Editing
{
	public class CodeAutoCompleteForm : Form
	{
		private TemplateCodeSyntaxHelper syntaxHelper;
		private CodeEditor editor;
		private int maximumHeight = 260;
		private TextPosition selectedFrom, selectedTo;
		private EnhancedListBox listBox;
		private IContainer components = null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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
		private AutoCompleteTargetType targetType = AutoCompleteTargetType.Expression;

		public int MaximumHeight
		{
			get { return maximumHeight; }
		}

		/// <summary>
		/// Returning true lets the popup appear without taking focus from the editor, so typing
		/// continues there while the list is open.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		public EnhancedListItem SelectedItem
		{
			get { return listBox.SelectedListItem; }
		}

		public CodeAutoCompleteForm(TemplateCodeSyntaxHelper syntaxHelper, CodeEditor editor)
		{
			InitializeComponent();
			this.syntaxHelper = syntaxHelper;
			this.editor = editor;
			Owner = editor.ParentForm;
			listBox.ZoomAll(ApplicationRenderer.GetScaleFactor(this));
		}

		public void ShowCommands(List<TemplateCommand> foundCommands, TextPosition selectedFrom, TextPosition selectedTo)
		{

			// The list is rebound even when it is empty, so stale candidates are cleared before
			// the popup hides.
			BindCommands(foundCommands);
			this.selectedFrom = selectedFrom;
			this.selectedTo = selectedTo;

			if (foundCommands.Count > 0)
			{
				Rectangle cursorBounds = editor.GetCursorBounds();
				this.Location = editor.PointToScreen(new Point(cursorBounds.X, cursorBounds.Bottom));
				// With an item height of 20, five commands give 5 * 20 + 2 = 102 pixels, while
				// twenty commands would give 402 and are capped at 260.
				this.Height = Math.Min(foundCommands.Count * listBox.BasicItemHeight + 2, maximumHeight);

				if (!this.Visible)
					this.Show((IWin32Window)editor.ParentForm);
			}
			else
			{
				if (this.Visible)
					this.Hide();
			}
		}

		private void BindCommands(List<TemplateCommand> commands)
		{
			listBox.BeginUpdate();
			listBox.Clear();

			foreach (TemplateCommand c in commands)
			{
				listBox.AddItem(new TemplateCommandListBoxItem(c), false);
			}
			// The first entry is preselected because the helper has already sorted the best
			// matches to the top.
			listBox.SelectedIndex = 0;
			listBox.EndUpdate();
		}

		public void SelectNext()
		{
			listBox.SelectNext();
		}

		public void SelectPrevious()
		{
			listBox.SelectPrevious();
		}

		public void Confirm()
		{
			if (!this.Visible)
				return;

			// Items of any other type give null here, and then nothing is inserted.
			TemplateCommand c = (listBox.SelectedListItem as TemplateCommandListBoxItem)?.Command;

			if (c != null && selectedFrom != null && selectedTo != null)
			{
				TextPosition from = editor.AdjustPosition(selectedFrom);
				TextPosition to = editor.AdjustPosition(selectedTo);

				this.editor.SelectionFrom = from;
				this.editor.SelectionTo = to;
				// An empty range, as after a bare '.', skips the delete and only inserts the name
				// at the caret.
				if (editor.SelectionFrom != editor.SelectionTo)
					editor.Delete(false);
				this.editor.InsertText(c.Name);
			}
		}

		private void listBox_DoubleClick(object sender, EventArgs e)
		{
			syntaxHelper.ConfirmAutoComplete();
		}

		public void Cancel()
		{
			// Binding an empty list leaves no stale selection behind for the next time the popup
			// is shown.
			BindCommands(new List<TemplateCommand>());

			if (this.Visible)
				this.Hide();
		}

		/// <summary>
		/// KeyPreview is set, so keys pressed while the list has focus reach this handler too.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape)
			{
				Cancel();
			}
			else if (e.KeyCode == Keys.Enter)
			{
				syntaxHelper.ConfirmAutoComplete();
			}
		}
		public void PageUp()
		{
			listBox.SelectPreviousPage();
		}

		public void PageDown()
		{
			listBox.SelectNextPage();
		}
		/// <summary>
		/// Refreshes only the replacement range and keeps the current list and selection, for
		/// confirmation without re-filtering.
		/// </summary>
		public void UpdateSelection(TextPosition selectedFrom, TextPosition selectedTo)
		{
			this.selectedFrom = selectedFrom;
			this.selectedTo = selectedTo;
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
			this.listBox = new EnhancedListBox();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.AllowDrop = true;
			this.listBox.AllowItemMoving = false;
			this.listBox.BackColor = Color.White;
			this.listBox.BorderStyle = BorderStyle.FixedSingle;
			this.listBox.CheckOnClick = false;
			this.listBox.Dock = DockStyle.Fill;
			this.listBox.BasicGroupHeaderHeight = 18;
			this.listBox.BasicItemHeight = 20;
			this.listBox.ListBoxType = null;
			this.listBox.Location = new Point(0, 0);
			this.listBox.Name = "listBox";
			this.listBox.ScrollY = 0;
			this.listBox.SelectedIndex = -1;
			this.listBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.listBox.ShowCheckBoxes = false;
			this.listBox.Size = new Size(284, 262);
			this.listBox.TabIndex = 1;
			this.listBox.DoubleClick += new EventHandler(this.listBox_DoubleClick);
			// 
			// CodeAutoCompleteForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.listBox);
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CodeAutoCompleteForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "CodeAutoCompleteForm";
			this.ResumeLayout(false);
		}
	}
}

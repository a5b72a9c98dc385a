/*
 * Replaces the editor's selection with a plain string as an undoable edit. The constructor records
 * both selection ends and the edited content, so Execute, Undo and Redo work from that record, not
 * from the live selection. Execute keeps the selected span, deletes it, inserts the string at the
 * lower end and moves the caret past it. Undo reverses those steps, and Redo runs Execute again.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command for inserting text.
	/// </summary>
	public class InsertTextCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields

		private FormattedText		targetText;
		private string				insertedText;
		private int					savedSelectionFrom;
		private int					savedSelectionTo;
		private FormattedText		savedText;

		#endregion
		#region Properties

		private IFormattedTextEditor Target
		{
			get { return (IFormattedTextEditor)Parameter; }
		}

		///<inheritdoc/>
		public FormattedText TargetText
		{
			get { return targetText; }
		}

		/// <summary>
		/// Text to insert.
		/// </summary>
		public string InsertedText
		{
			get { return insertedText; }
			set { insertedText = value; }
		}

		/// <summary>
		/// Saved selection start.
		/// </summary>
		public int SavedSelectionFrom
		{
			get { return savedSelectionFrom; }
		}

		/// <summary>
		/// Saved selection end.
		/// </summary>
		public int SavedSelectionTo
		{
			get { return savedSelectionTo; }
		}

		/// <summary>
		/// Saved selection start.
		/// </summary>
		public int SavedSelectionStart
		{
			// From and To can come in either order, as with a selection dragged backwards: From 8
			// and To 3 give start 3 and length 5.
			get { return Math.Min(savedSelectionFrom, savedSelectionTo); }
		}

		/// <summary>
		/// Saved selection length.
		/// </summary>
		public int SavedSelectionLength
		{
			get { return Math.Abs(savedSelectionTo - savedSelectionFrom); }
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public InsertTextCommand(IFormattedTextEditor target, string insertedText)
			: base(target)
		{
			this.insertedText = insertedText;

			savedSelectionFrom = Target.SelectionFrom;
			savedSelectionTo = Target.SelectionTo;
			targetText = Target.EditedContent;
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
		public override Command Execute()
		{
			// The span is copied before it is deleted because Undo puts exactly this text back.
			savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
			targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
			targetText.InsertText(insertedText, SavedSelectionStart);

			// Collapses the selection to just after the new text: start 3 plus a 4-character
			// string puts the caret at 7.
			Target.Selection.Set(SavedSelectionStart + insertedText.Length);
			
			return this;
		}

		/// <inheritdoc/>
		public override void Undo()
		{
			targetText.DeleteText(SavedSelectionStart, insertedText.Length);
			targetText.InsertText(savedText, SavedSelectionStart);

			// Uses the raw From and To values, so a backwards selection comes back in its first
			// direction.
			Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			// Execute copies the selected span again on each Redo.
			Execute();
		}

		#endregion
	}
}

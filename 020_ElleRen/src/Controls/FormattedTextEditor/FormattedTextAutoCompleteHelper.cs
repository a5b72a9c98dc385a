using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Controls.FormattedTextEditor {
	/// <summary>
	/// Provides methods for registering and using the link AutoComplete feature.
	/// </summary>
	public class FormattedTextAutoCompleteHelper {
		/// <summary>
		/// Used to register AutoComplete for Link Objects.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="project">The project.</param>
		public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, Project project) {
			if (target.AutoCompleteSources != null) {
				// Detaching before attaching keeps the handler from firing twice when a target is
				// registered again.
				target.TextBox.KeyPress -= target_KeyPress;
				// Any earlier element source is replaced, so lookups use the project passed in
				// last.
				target.AutoCompleteSources.Remove(target.AutoCompleteSources.FirstOrDefault(x => x is ElementLinkAutoCompleteSource));
				target.AutoCompleteSources.Add(new ElementLinkAutoCompleteSource(project));
				target.TextBox.KeyPress += target_KeyPress;
				target.TextBox.ContentChanged += TextBox_ContentChanged;
			}
		}

		/// <summary>
		/// Handles the ContentChanged event of the TextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="TextChangeEventArgs"/> instance containing the event data.</param>
		private static void TextBox_ContentChanged(object sender, TextChangeEventArgs e) {
			// The registered target is found by walking up the text box's parents.
			IFormattedTextAutoCompleteTarget target = (sender as GarreTix.Controls.FormattedTextBox.FormattedTextBox).FindParent<IFormattedTextAutoCompleteTarget>();
			if (target != null && target.LinkAutoComplete) {
				ProcessAutoComplete(target, target.TextBox, target.Project, target.AutoCompleteStartIndex, e);
			}
		}

		/// <summary>
		/// Used to register AutoComplete for Element Flow Event Objects.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="activeElement">The active element.</param>
		public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, ModelElement activeElement) {
			if (target.AutoCompleteSources != null && activeElement is UmlUseCase) {
				target.KeyPress -= target_KeyPress;
				// Only use cases get flow-event suggestions; an earlier flow-event source is
				// replaced by one for this use case.
				target.AutoCompleteSources.Remove(target.AutoCompleteSources.FirstOrDefault(x => x is UseCaseFlowEventLinkAutoCompleteSource));
				target.AutoCompleteSources.Add(new UseCaseFlowEventLinkAutoCompleteSource(activeElement as UmlUseCase));
				target.KeyPress += target_KeyPress;
			}
		}

		/// <summary>
		/// Handles the KeyPress event of the target control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
		private static void target_KeyPress(object sender, KeyPressEventArgs e) {
			IFormattedTextAutoCompleteTarget target = (sender as GarreTix.Controls.FormattedTextBox.FormattedTextBox).FindParent<IFormattedTextAutoCompleteTarget>();
			if (target != null && target.Project != null && target.LinkAutoComplete) {
				GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox = target.TextBox;
				if (e.KeyChar == '@') {
					// The caret index at the keypress is recorded as the place of the '@'; later
					// edits and the inserted link are measured from it.
					int start = textBox.SelectionStart;
					target.AutoCompleteStartIndex = start;
					Point location = textBox.GetCursorScreenLocation();
					AutoCompleteForm.ShowAutoComplete(target, location, "", 50);
				}
			}
		}

		/// <summary>
		/// Processes the auto complete.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="textBox">The text box.</param>
		/// <param name="project">The project.</param>
		/// <param name="autoCompleteStartIndex">Start index of the auto complete.</param>
		/// <param name="e">The <see cref="TextChangeEventArgs"/> instance containing the event data.</param>
		private static void ProcessAutoComplete(IAutoCompleteTarget target, GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox, Project project, int autoCompleteStartIndex, TextChangeEventArgs e) {
			// Runs only while the suggestion list is showing.
			if (project != null && target.AutoCompleteDisplayed) {
				string text = "";
				char firstChar = '\0';
				int length = textBox.SelectionFrom + e.Length - autoCompleteStartIndex;
				if (autoCompleteStartIndex >= 0 || length < 0) {
					firstChar = textBox.Content.Substring(autoCompleteStartIndex, 1).Text.ToCharArray().FirstOrDefault();
				}
				// If the character at the start index is no longer '@', for example because it was
				// deleted, the list closes.
				if (firstChar != '@') {
					target.AutoCompleteForm.Hide();
					return;
				} else {
					// The query is the text after the '@' up to the edited position.
					text = textBox.Content.Substring(autoCompleteStartIndex + 1, length).Text;
				}
				Point location = textBox.GetCursorScreenLocation();
				AutoCompleteForm.ShowAutoComplete(target, location, text, 50);
			}
		}

		/// <summary>
		/// Inserts the link in the text box and sets the content object as teh link object.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="linkableObject">The linkable object.</param>
		public static void InsertLink(IFormattedTextAutoCompleteTarget target, ILinkableObject linkableObject) {
			if (linkableObject != null) {
				GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox = target.TextBox;
				// Everything from the '@' to the caret is replaced: with '@' at 10 and the caret
				// at 14, the four characters '@abc' become the link name.
				int length = textBox.SelectionFrom - target.AutoCompleteStartIndex;
				textBox.SelectionStart = target.AutoCompleteStartIndex;
				textBox.SelectionLength = length;
				textBox.InsertMarkedText(linkableObject.GetName(LinkableObjectNameFormat.Default), new ObjectLink(linkableObject, null));
			}
		}
	}
}

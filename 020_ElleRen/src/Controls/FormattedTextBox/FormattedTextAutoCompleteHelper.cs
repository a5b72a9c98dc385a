/*
 * Adds link autocomplete, triggered by typing '@', to a formatted text box whose parent implements
 * IFormattedTextAutoCompleteTarget. Registration adds a data source and hooks static KeyPress and
 * ContentChanged handlers. On '@', KeyPress stores the caret index and opens the list with an
 * empty filter. Each content change then re-reads the text after that index as the filter, or
 * hides the list once the '@' is gone. InsertLink replaces the '@' and the typed filter with the
 * chosen object's name as a link. UseCaseFlowEventLinkAutoCompleteSource ranks a use case's flow
 * events, and their sub-events, against the filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Common.Gui.Utils;
using ElleRen.Controls.AdvancedAutoComplete;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.TextRendering;

namespace ElleRen.Controls.FormattedTextBox
{
    public class FormattedTextAutoCompleteHelper
    {
        /// <summary>
        /// Any existing ElementLinkAutoCompleteSource is removed before one is added for the given
        /// project. Each handler is unsubscribed before it is subscribed, so registering the same
        /// target again leaves one source and one handler of each kind. Nothing happens when
        /// AutoCompleteSources is null.
        /// </summary>
        public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, Project project)
        {
            if (target.AutoCompleteSources != null)
            {
                target.TextBox.KeyPress -= target_KeyPress;

                target.AutoCompleteSources.Remove(
                  target.AutoCompleteSources.FirstOrDefault(x => x is ElementLinkAutoCompleteSource));
                target.AutoCompleteSources.Add(new ElementLinkAutoCompleteSource(project));

                target.TextBox.KeyPress += target_KeyPress;

                target.TextBox.ContentChanged -= TextBox_ContentChanged;
                target.TextBox.ContentChanged += TextBox_ContentChanged;
            }
        }

        static void TextBox_ContentChanged(object sender, TextChangeEventArgs e)
        {
            var textBox = sender as FormattedTextBox;

            // The handlers are static and shared by all targets, so the target is looked up from
            // the sending text box with ControlUtils.FindParent on every call.
            IFormattedTextAutoCompleteTarget target = ControlUtils.FindParent<IFormattedTextAutoCompleteTarget>(textBox);

            if (target != null && target.LinkAutoComplete)
            {
                ProcessAutoComplete(target, target.TextBox, target.Project, target.AutoCompleteStartIndex, e);
            }
        }

        public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, ModelElement activeElement)
        {
            if (target.AutoCompleteSources != null)
            {
                // Only a UmlUseCase active element registers a flow-event source; for any other
                // element the sources are left unchanged.
                if (activeElement is UmlUseCase)
                {
                    target.KeyPress -= target_KeyPress;

                    target.AutoCompleteSources.Remove(
                        target.AutoCompleteSources.FirstOrDefault(x => x is UseCaseFlowEventLinkAutoCompleteSource));
                    target.AutoCompleteSources.Add(new UseCaseFlowEventLinkAutoCompleteSource((UmlUseCase)activeElement));

                    target.KeyPress += target_KeyPress;
                }
            }
        }

        static void target_KeyPress(object sender, KeyPressEventArgs e)
        {
            var textBox = sender as FormattedTextBox;

            var target = ControlUtils.FindParent<IFormattedTextAutoCompleteTarget>(textBox);

            if (target != null && target.Project != null && target.LinkAutoComplete)
            {
                var formattedTextBox = target.TextBox;

                // The caret position at the '@' key press is stored as the start index;
                // ProcessAutoComplete later expects to find the '@' at exactly that index.
                if (e.KeyChar == '@')
                {
                    var selectionStart = formattedTextBox.SelectionStart;
                    target.AutoCompleteStartIndex = selectionStart;
                    Point screenLocation = formattedTextBox.GetCursorScreenLocation();
                    AutoCompleteForm.ShowAutoComplete(target, screenLocation, "", 50);
                }
            }
        }

        static void ProcessAutoComplete(IAutoCompleteTarget target, FormattedTextBox textBox, Project project, int autoCompleteStartIndex, TextChangeEventArgs e)
        {
            // Refiltering happens only while the autocomplete list is shown and a project is set.
            if (project != null && target.AutoCompleteDisplayed)
            {
                var text = "";
                var newChar = '\0';
                // This is the number of characters typed after the start index: start 10,
                // SelectionFrom 12 and e.Length 1 give 3, so the filter is the three characters
                // from index 11.
                int distance = textBox.SelectionFrom - autoCompleteStartIndex + e.Length;

                if (autoCompleteStartIndex >= 0 || distance < 0)
                {
                    newChar = textBox.Content.Substring(autoCompleteStartIndex, 1).Text.ToCharArray().FirstOrDefault();
                }

                // Once the character at the start index is no longer '@', for example after it was
                // deleted, the list is hidden instead of refiltered.
                if (newChar != '@')
                {
                    target.AutoCompleteForm.Hide();
                    return;
                }

                text = textBox.Content.Substring(autoCompleteStartIndex + 1, distance).Text;

                Point screenLocation = textBox.GetCursorScreenLocation();
                AutoCompleteForm.ShowAutoComplete(target, screenLocation, text, 50);
            }
        }

        public static void InsertLink(IFormattedTextAutoCompleteTarget target, ILinkableObject linkableObject)
        {
            if (linkableObject != null)
            {
                var formattedTextBox = target.TextBox;

                // The selection runs from the '@' to the caret, so the link text replaces both the
                // '@' and the typed filter: start 10 and SelectionFrom 14 select four characters.
                int selectionLength = formattedTextBox.SelectionFrom - target.AutoCompleteStartIndex;
                formattedTextBox.SelectionStart = target.AutoCompleteStartIndex;
                formattedTextBox.SelectionLength = selectionLength;                

                formattedTextBox.InsertMarkedText(linkableObject.GetName(LinkableObjectNameFormat.Default), new ObjectLink(linkableObject, null));
            }
        }
    }

    public class UseCaseFlowEventLinkAutoCompleteSource : AutoCompleteDataSource
    {
        private UmlUseCase useCase;
        /// <summary>
        /// Cap on the matches taken from each list of flow events; the recursion applies it again
        /// to every sub-event list.
        /// </summary>
        int limit = 100;

        public UseCaseFlowEventLinkAutoCompleteSource(UmlUseCase useCase)
        {
            this.useCase = useCase;
        }

        public override List<AutoCompleteItem> GetItems(string text)
        {
            var items = new List<AutoCompleteItem>();

            // Matches come from the top-level flow events and, recursively, from all of their
            // sub-events.
            items.AddRange(EvaluateFlowEvents(useCase.FlowEvents, text));

            return items;
        }

        IEnumerable<AutoCompleteItem> EvaluateFlowEvents(IEnumerable<UmlUseCaseFlowEvent> flowEvents, string text)
        {
            var items = new List<AutoCompleteItem>();

            // An event matches when its non-empty description or non-blank CustomID contains the
            // text, ignoring case; an empty text matches every such event because IndexOf returns
            // 0 for an empty string.
            var data = flowEvents
                .Where(x => ((x.Description.Length > 0 && x.Description.Text.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1) || (!string.IsNullOrWhiteSpace(x.CustomID) && x.CustomID.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1)))
                .Take(limit);

            foreach (var fe in data)
            {
                var itemText = fe.Description.Substring(0, 100).Text;
                // The label is the CustomID, a space and the description part returned by
                // Substring(0, 100); Data keeps the flow event for the selected item.
                var item = new AutoCompleteItem(fe.CustomID + " " + itemText, "Use Case Flow Event") { Data = fe };

                // Priority ranks closeness to the filter: exact CustomID 100, exact description
                // text 90, description prefix 80, any other contains match 70.
                if (fe.CustomID != null && fe.CustomID.Equals(text, StringComparison.InvariantCultureIgnoreCase))
                {
                    item.Priority = 100;
                }
                else if (itemText.Equals(text, StringComparison.InvariantCultureIgnoreCase))
                {
                    item.Priority = 90;
                }
                else if (itemText.StartsWith(text, StringComparison.InvariantCultureIgnoreCase))
                {
                    item.Priority = 80;
                }
                else
                {
                    item.Priority = 70;
                }

                items.Add(item);
            }

            // Sub-events are searched under every event, whether or not the parent event itself
            // matched.
            foreach (var fe in flowEvents)
            {
                items.AddRange(EvaluateFlowEvents(fe.SubEvents, text));
            }

            return items;
        }
    }
}

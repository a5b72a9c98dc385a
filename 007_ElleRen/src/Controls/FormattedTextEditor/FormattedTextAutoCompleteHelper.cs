using GarreTix.Common.Gui.Utils;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Controls.FormattedTextEditor
{
    /// <summary>
    /// Helper class that deals with
    /// - Preparing a formatted text box for element link auto-completion.
    /// - Opening and populating a link auto complete form when required.
    /// - Closing a link auto complete form when required.
    /// </summary>
    public class FormattedTextAutoCompleteHelper
    {
        public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, Project project)
        {
            if (target.AutoCompleteSources != null)
            {
                //This method checks to see if the element link data source already exists and removes it if so
                //before adding a new one. This ensures that we always have the right element link
                //source without having to know whether this method has been called already or not.
                target.TextBox.KeyPress -= target_KeyPress;
                // Handlers are detached before being attached so repeated registration never fires
                // them twice on one keystroke or change.
                target.TextBox.ContentChanged -= TextBox_ContentChanged;


                // Remove then add keeps exactly one element link source per target; if none
                // exists, FirstOrDefault yields null and nothing is removed.
                target.AutoCompleteSources.Remove(target.AutoCompleteSources.FirstOrDefault(x => x is ElementLinkAutoCompleteSource));
                target.AutoCompleteSources.Add(new ElementLinkAutoCompleteSource(project));

                target.TextBox.KeyPress += target_KeyPress;
                target.TextBox.ContentChanged += TextBox_ContentChanged;
            }
        }

        static void TextBox_ContentChanged(object sender, GarreTix.Common.TextRendering.TextChangeEventArgs e)
        {
            IFormattedTextAutoCompleteTarget target = (sender as GarreTix.Controls.FormattedTextBox.FormattedTextBox).FindParent<IFormattedTextAutoCompleteTarget>();
            if (target != null)
            {
                if (target.LinkAutoComplete)
                    ProcessAutoComplete(target, target.TextBox, target.Project, target.AutoCompleteStartIndex, e);
            }
        }

        /// <summary>
        /// Only use cases get a flow event source; for any other element this leaves the sources
        /// and handlers unchanged.
        /// </summary>
        public static void RegisterAutoComplete(IFormattedTextAutoCompleteTarget target, ModelElement activeElement)
        {
            if (target.AutoCompleteSources != null)
            {
                if (activeElement is UmlUseCase)
                {
                    target.KeyPress -= target_KeyPress;

                    target.AutoCompleteSources.Remove(target.AutoCompleteSources.FirstOrDefault(x => x is UseCaseFlowEventLinkAutoCompleteSource));
                    target.AutoCompleteSources.Add(new UseCaseFlowEventLinkAutoCompleteSource((UmlUseCase)activeElement));

                    target.KeyPress += target_KeyPress;
                }
            }
        }

        static void target_KeyPress(object sender, KeyPressEventArgs e)
        {
            GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox = sender as GarreTix.Controls.FormattedTextBox.FormattedTextBox;
            // The key press can come from the editor wrapper rather than the text box itself, so
            // its inner text box is used instead.
            if (!(sender is GarreTix.Controls.FormattedTextBox.FormattedTextBox))
            {
                textBox = (sender as FormattedTextEditor)?.TextBox;
            }


            IFormattedTextAutoCompleteTarget target = textBox.FindParent<IFormattedTextAutoCompleteTarget>();
            if (target != null && target.Project != null)
            {
                if (target.LinkAutoComplete)
                {
                    GarreTix.Controls.FormattedTextBox.FormattedTextBox formattedTextBox = target.TextBox;
                    if (e.KeyChar == '@')
                    {
                        int selectionStart = formattedTextBox.SelectionStart;
                        // The start index is the caret position before the "@" is added, so it
                        // points at the "@" once it is typed.
                        target.AutoCompleteStartIndex = selectionStart;
                        Point p = formattedTextBox.GetCursorScreenLocation();
                        //This needs to execute after the @ sign has been entered
                        AutoCompleteForm.ShowAutoComplete(target, p, "", 50);
                    }
                }
            }
        }

        static void ProcessAutoComplete(IAutoCompleteTarget target, GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox, Project project, int autoCompleteStartIndex, TextChangeEventArgs e)
        {
            if (project != null)
            {
                if (target.AutoCompleteDisplayed)
                {
                    string text = "";

                    char c = '\0';
                    //Get the character to the left of the caret position, taking into account the length of text entered
                    int autoCompleteEndIndex = textBox.SelectionFrom + e.Length - autoCompleteStartIndex;
                    //This weird logic is here because when the text is deleted the selection start is different
                    if(autoCompleteStartIndex >= 0 || autoCompleteEndIndex < 0)
                        c = textBox.Content.Substring(autoCompleteStartIndex, 1).Text.ToCharArray().FirstOrDefault();

                    // If the "@" has been deleted or the caret has moved off it, the suggestion
                    // list is closed and no search runs.
                    if (c != '@')
                    {
                        //If the first character isn't an at sign, cancel auto complete
                        target.AutoCompleteForm.Hide();
                        return;
                    }
                    else
                    {
                        //Get all the characters from the first @ sign to the caret
                        text = textBox.Content.Substring(autoCompleteStartIndex + 1, autoCompleteEndIndex).Text;
                    }

                    Point p = textBox.GetCursorScreenLocation();
                    // Called on every change so the suggestion list follows the caret and
                    // refilters as the query grows or shrinks.
                    AutoCompleteForm.ShowAutoComplete(target, p, text, 50);
                }
            }
        }

        public static void InsertLink(IFormattedTextAutoCompleteTarget target, ILinkableObject linkableObject)
        {
            if (linkableObject != null)
            {
                GarreTix.Controls.FormattedTextBox.FormattedTextBox textBox = target.TextBox;
                // Selects from the "@" up to the caret so the "@" and the typed query are replaced
                // by the link text.
                int length = textBox.SelectionFrom - target.AutoCompleteStartIndex;
                textBox.SelectionStart = target.AutoCompleteStartIndex;
                textBox.SelectionLength = length;
                textBox.InsertMarkedText(linkableObject.GetName(LinkableObjectNameFormat.Default), new ObjectLink(linkableObject, null));
            }
        }
    }
}

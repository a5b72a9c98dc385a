/*
 * Opens a paragraph format dialog for the selected paragraph and applies the change as a command
 * run by the text editor. Nothing happens when no paragraph, or one without a definition, is
 * selected.
 */
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Edit paragraph format.
    /// </summary>
    public class ParagraphFormatAction : ApplicationAction
    {
        /// <summary>
        /// When true, the dialog opens on its tab editor.
        /// </summary>
        private bool editTabs;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParagraphFormatAction(CommandContext context, bool editTabs): base(context)
        {
            this.editTabs = editTabs;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            var textEditor = Context.TextEditor;
            var content = textEditor.Content;
            var selectedParagraph = textEditor.GetSelectedParagraph();

            if (selectedParagraph != null && selectedParagraph.Definition != null)
            {
                var paragraphDefinition = selectedParagraph.Definition;
                // The dialog gets the whole content and the selection start and length, not only
                // the paragraph definition.
                ParagraphForm form = new ParagraphForm(content, paragraphDefinition, textEditor.SelectionStart,
                    textEditor.SelectionLength);
                if (editTabs)
                {
                    form.SwitchToTabEditor();
                }
                if (form.ShowDialog(textEditor.ParentForm) == DialogResult.OK)
                {
                    // Changes go through ExecuteCommand with the dialog's ResultCommand rather
                    // than being written to the definition here.
                    textEditor.ExecuteCommand(form.ResultCommand);
                }
            }
        }
    }
}

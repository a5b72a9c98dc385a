/*
 * Inserts a link to a project object into the text editor through a modal link dialog.
 * TryEditSelectedLink first prefills the dialog from a single link found in the selection, and the
 * link is inserted only when the dialog returns OK with an object chosen.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Controls.FormattedTextEditor.Dialogs;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Insert a hyperlink into the document.
    /// </summary>
    public class InsertLinkAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertLinkAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // The context element's model element is passed when an element is in context,
            // otherwise null.
            var linkForm = new LinkForm(Context.Project, true, Context.Element == null ? null : Context.Element.ModelElement);
            // The returned flag is ignored here; the dialog opens either way.
            TryEditSelectedLink(linkForm);

            if (linkForm.ShowDialog(Context.TextEditor.ParentForm) == DialogResult.OK && linkForm.SelectedObject != null)
            {
                Context.TextEditor.InsertMarkedText(linkForm.LinkCaption, new ObjectLink(linkForm.SelectedObject, linkForm.LinkCaption));
            }
        }

        private bool TryEditSelectedLink(LinkForm form)
        {
            FormattedText selectedText = Context.TextEditor.GetSelectedText();

            // Prefill only happens for a non-empty selection lying within one paragraph.
            if (selectedText != null && selectedText.Length > 0 && selectedText.Paragraphs.Count == 1)
            {
                var allLinkParts = selectedText.Paragraphs[0].Parts.Where(x => x.InlineObject is ObjectLink).ToList();

                // A selection with no link or with several links leaves the form as constructed.
                if (allLinkParts.Count == 1)
                {
                    var objectLink = allLinkParts.First().InlineObject as ObjectLink;

                    form.SelectedObject = objectLink.LinkedObject;
                    // When the link has no stored caption, the visible text of its part is used
                    // instead.
                    form.LinkCaption = objectLink.Caption ?? allLinkParts.First().Text;

                    return true;
                }
            }

            return false;
        }
    }
}

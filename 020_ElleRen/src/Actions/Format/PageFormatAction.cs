/*
 * Edits the default page of a section through a modal page dialog. On OK it makes sure a section
 * exists, picks the section of the current page or else the first one, assigns the dialog result
 * as its default page and invalidates cached positions and parts.
 */
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Page format action.
    /// </summary>
    public class PageFormatAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PageFormatAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            var editor = Context.TextEditor;
            var text = editor.Content;
            // The dialog is seeded from the first section's default page, or a new DefinitionPage
            // when there are no sections, even though the result may go to another section.
            var form = new PageForm(text.Definition.Sections.Count > 0 ? text.Definition.Sections[0].DefaultPage : new DefinitionPage());

            if (form.ShowDialog(Context.TextEditor.ParentForm) == DialogResult.OK)
            {
                // Adding a Default section here guarantees that Sections[0] exists for the
                // fallback below.
                if (text.Definition.Sections.Count == 0)
                {
                    var section = new Section(text, "Default");
                    section.DefaultPage = new DefinitionPage();
                    text.Definition.Sections.Add(section);
                }

                Section currentSection = null;
                var currentPage = Context.TextEditor.GetCurrentPage();

                // Any link of this chain may be null; a gap falls back to the first section.
                if (currentPage != null && currentPage.Page != null && currentPage.Page.Section != null)
                {
                    currentSection = Context.TextEditor.GetCurrentPage().Page.Section;
                }
                else
                {
                    currentSection = text.Definition.Sections[0];
                }

                currentSection.DefaultPage = form.Result;
                text.InvalidateAllPositions();
                Context.TextEditor.InvalidateAllParts();
            }
        }
    }
}

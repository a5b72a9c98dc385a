/*
 * Turns bullets on or off for the selected paragraph: a paragraph already of bulleted type leaves
 * its list, and any other type becomes a bullet list of the type given at construction.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Toggle bullets.
    /// </summary>
    public class ToggleBulletsAction : ApplicationAction
    {
        private readonly BulletType bulletType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ToggleBulletsAction(CommandContext context, BulletType bulletType) : base(context)
        {
            this.bulletType = bulletType;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            FormattedParagraph editParagraph = Context.TextEditor.GetSelectedParagraph();

            // With no selected paragraph, nothing changes.
            if (editParagraph != null)
            {
                if (editParagraph.Definition.ParagraphType == ParagraphType.Bulleted)
                {
                    // The bulleted state is cleared with CancelNumberedList, the same call that
                    // ends numbered lists.
                    Context.TextEditor.CancelNumberedList();
                }
                else
                {
                    // Start a new bullet list as the block type.
                    Context.TextEditor.SetBulletList(bulletType);
                }
            }
        }
    }
}

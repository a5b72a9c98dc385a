/*
 * Turns numbering on or off for the selected paragraph: a paragraph already of numbered type
 * leaves its list, and any other type becomes a numbered list of the type given at construction.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DocumentGeneration;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Toggle numbering.
    /// </summary>
    public class ToggleNumberingAction : ApplicationAction
    {
        private readonly NumberingType numberingType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ToggleNumberingAction(CommandContext context, NumberingType numberingType) : base(context)
        {
            this.numberingType = numberingType;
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
                // Only the type of the selected paragraph decides which branch runs; the stored
                // numbering type is used only when turning numbering on.
                if (editParagraph.Definition.ParagraphType == ParagraphType.Numbered)
                {
                    Context.TextEditor.CancelNumberedList();
                }
                else
                {
                    Context.TextEditor.SetNumberedList(numberingType);
                }
            }
        }
    }
}

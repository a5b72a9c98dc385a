/*
 * Sets the paragraph type fixed at construction through the text editor each time the action runs,
 * with no dialog and no check of the current type.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Set paragraph type.
    /// </summary>
    public class SetParagraphTypeAction : ApplicationAction
    {
        /// <summary>
        /// Readonly, so one instance always applies the same paragraph type.
        /// </summary>
        private readonly ParagraphType paragraphType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SetParagraphTypeAction(CommandContext context, ParagraphType paragraphType)
            : base(context)
        {
            this.paragraphType = paragraphType;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Context.TextEditor.SetParagraphType(paragraphType);
        }
    }
}

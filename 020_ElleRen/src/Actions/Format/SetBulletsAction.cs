/*
 * Sets a bullet list of the type fixed at construction through the text editor each time it runs;
 * it never cancels an existing list.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Set bullets.
    /// </summary>
    public class SetBulletsAction : ApplicationAction
    {
        /// <summary>
        /// Readonly, so one instance always applies the same bullet type.
        /// </summary>
        private readonly BulletType bulletType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SetBulletsAction(CommandContext context, BulletType bulletType)
            : base(context)
        {
            this.bulletType = bulletType;
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            Context.TextEditor.SetBulletList(bulletType);
        }
    }
}

/*
 * Replaces the project's style set with a newly created default one and redraws the active window;
 * with no open project it does nothing.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Actions.StyleSets
{
    public class DefaultStyleSetAction : ApplicationAction
    {
        public DefaultStyleSetAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Project == null)
                return;

            Context.Project.StyleSet = StyleSet.CreateDefaultStyleSet();
            // The repaint makes the view show the replaced style set.
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}

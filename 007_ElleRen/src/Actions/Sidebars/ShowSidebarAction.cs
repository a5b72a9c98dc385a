/*
 * Toggles a named sidebar panel on the main form; if the context, processor or main form is null,
 * the null-conditional chain makes the action do nothing.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Sidebars
{
    public class ShowSidebarAction : ApplicationAction
    {
        string sidebarName;

        public ShowSidebarAction(CommandContext context, string sidebarName) : base(context)
        {
            this.sidebarName = sidebarName;
        }

        protected override void PerformAction()
        {
            Context?.Processor?.MainApplicationForm?.ShowOrHideSideBarPanel(sidebarName);
        }
    }
}

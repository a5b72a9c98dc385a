/*
 * Asks the main application form to show its start page; unlike the bar actions, it does not check
 * that form for null.
 */
namespace ElleRen.Actions.Window
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    public class StartPageAction : ApplicationAction
    {
        public StartPageAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            this.Context.Processor.MainApplicationForm.ShowStartPage();
        }
    }
}

/*
 * Switches the project to the style set named at construction, looked up in the shared registry,
 * then refreshes the style panel and redraws the active window.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Projecting.Styles;

    public class SetStyleSetAction : ApplicationAction
    {
        private string styleSetName;

        public SetStyleSetAction(CommandContext context, string styleSetName)
            : base(context)
        {
            this.styleSetName = styleSetName;
        }

        protected override void PerformAction()
        {
            var form = this.Context.Processor.MainApplicationForm as MainForm;
            // Without a MainForm the project's style set stays unchanged.
            if (form != null)
            {
                this.Context.Project.StyleSet = AllStyleSets.Instance.GetStyleSet(this.styleSetName);
                form.UpdateStylePanel();
                form.InvalidateActiveWindow(false);
            }
        }
    }
}

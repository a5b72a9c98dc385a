/*
 * Stores a pen width in the settings of the handwriting tool behind the toolbar button held as the
 * processor's context object. The settings are looked up by the tool instance and the button's
 * name, so each button keeps its own value.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
    public class SetHandwritingToolPenWidthAction : ApplicationAction
    {
        private int penWidth;
        public SetHandwritingToolPenWidthAction(CommandContext context, int penWidth)
            : base(context)
        {
            this.penWidth = penWidth;
        }

        protected override void PerformAction()
        {

            SetDefaultDirection(penWidth);
        }

        /// <summary>
        /// Does nothing if the context object is not a button carrying a ToolDefinition, or if its
        /// setting is not a HandwritingToolSetting.
        /// </summary>
        private void SetDefaultDirection(int penWidth)
        {
            Button? button = Context.Processor.ContextObject as Button;
            var tool = button?.Tool as ToolDefinition;
            if (tool != null)
            {
                var setting = ToolSettingManager.Default.GetSettingsFor<Tool>(tool.Tool(Context.Processor.Canvas),
                    button.Name);
                if(setting is HandwritingToolSetting ps)
                {
                    ps.PenWidth = penWidth;
                }
            }
            
        }
    }
}

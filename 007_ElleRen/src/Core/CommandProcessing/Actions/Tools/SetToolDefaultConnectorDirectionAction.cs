/*
 * Sets the default connector path direction of the tool behind the toolbar button held as the
 * processor's context object. The settings are looked up per tool instance and button name, so
 * buttons sharing a tool can keep separate directions.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
    public class SetToolDefaultConnectorDirectionAction : ApplicationAction
    {
        private PathDirectionType pathDirection;
        public SetToolDefaultConnectorDirectionAction(CommandContext context, PathDirectionType pathDirection)
            : base(context)
        {
            this.pathDirection = pathDirection;
        }

        protected override void PerformAction()
        {

            SetDefaultDirection(pathDirection);
        }

        /// <summary>
        /// Skips silently when the context object is not a button with a ToolDefinition, or when
        /// its setting is not a PathToolSetting.
        /// </summary>
        private void SetDefaultDirection(PathDirectionType defaultDirection)
        {
			var button = Context.Processor.ContextObject as Button;
            var tool = button?.Tool as ToolDefinition;
            if (tool != null)
            {
                var setting = ToolSettingManager.Default.GetSettingsFor<Tool>(tool.Tool(Context.Processor.Canvas), button.Name);
                if(setting is PathToolSetting ps)
                {
                    ps.Direction = defaultDirection;
                }
            }
        }
    }
}

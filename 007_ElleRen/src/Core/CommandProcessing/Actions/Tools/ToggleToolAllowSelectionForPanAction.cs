/*
 * Toggles whether the pan tool behind the toolbar button the command came from also allows
 * selection. The tool is built for the current canvas from the button's ToolDefinition, and its
 * settings are fetched with the button's name.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
  public class ToggleToolAllowSelectionForPanAction : ApplicationAction
  {
    public ToggleToolAllowSelectionForPanAction(CommandContext context)
      : base(context)
    {
    }

    protected override void PerformAction()
    {
      Button button = Context.Processor.ContextObject as Button;
      ToolDefinition toolDefinition = button?.Tool as ToolDefinition;
      if (toolDefinition != null)
      {
        ToolSetting setting = ToolSettingManager.Default.GetSettingsFor<Tool>(toolDefinition.Tool.Invoke(Context.Processor.Canvas), button.Name);
        PanToolSetting panToolSetting = setting as PanToolSetting;
        // Each run flips the flag, so two runs restore the original value; settings of another
        // kind are left alone.
        if (panToolSetting != null)
          panToolSetting.AllowSelection = !panToolSetting.AllowSelection;
      }
    }
  }
}

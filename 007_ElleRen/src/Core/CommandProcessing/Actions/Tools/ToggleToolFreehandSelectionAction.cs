/*
 * Toggles freehand selection for the selection tool behind the toolbar button the command came
 * from. The tool is built for the current canvas from the button's ToolDefinition, and its
 * settings are fetched with the button's name.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
  public class ToggleToolFreehandSelectionAction : ApplicationAction
  {
    public ToggleToolFreehandSelectionAction(CommandContext context)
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
        SelectionToolSetting selectionToolSetting = setting as SelectionToolSetting;
        // Each run flips the flag, so two runs restore the original value; settings of another
        // kind are left alone.
        if (selectionToolSetting != null)
          selectionToolSetting.IsFreehand = !selectionToolSetting.IsFreehand;
      }
    }
  }
}

/*
 * Sets the selection type of the selection tool behind the toolbar button the command came from.
 * The button's ToolDefinition builds a tool for the current canvas, and the settings manager
 * returns its settings, looked up with the button's name as well. Only selection-tool settings get
 * the SelectionType given at construction.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
  public class SetToolSelectionAction : ApplicationAction
  {
    private SelectionType selectionType;

    public SetToolSelectionAction(CommandContext context, SelectionType selectionType)
      : base(context)
    {
      this.selectionType = selectionType;
    }

    protected override void PerformAction()
    {
      SetDefaultDirection(selectionType);
    }

    private void SetDefaultDirection(SelectionType selectionType)
    {
      // Any link in the chain that is missing or of another type (button, tool definition,
      // settings) leaves everything unchanged.
      Button button = Context.Processor.ContextObject as Button;
      ToolDefinition toolDefinition = button?.Tool as ToolDefinition;
      if (toolDefinition != null)
      {
        ToolSetting setting = ToolSettingManager.Default.GetSettingsFor<Tool>(toolDefinition.Tool.Invoke(Context.Processor.Canvas), button.Name);
        SelectionToolSetting selectionToolSetting = setting as SelectionToolSetting;
        if (selectionToolSetting != null)
          selectionToolSetting.SelectionType = selectionType;
      }
    }
  }
}

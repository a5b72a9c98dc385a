/*
 * Sets which fields the selection tool picks, for the toolbar button the command came from. The
 * button's ToolDefinition builds a tool for the current canvas, and the tool settings manager
 * returns that tool's settings, with the button's name also passed to the lookup. When those are
 * selection-tool settings, their SelectFields takes the value given to the constructor.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
  public class SetToolSelectFieldsAction : ApplicationAction
  {
    /// <summary>
    /// Fixed at construction and applied again on each Perform.
    /// </summary>
    private FieldSelectionType fieldSelectionType;

    public SetToolSelectFieldsAction(CommandContext context, FieldSelectionType fieldSelectionType)
      : base(context)
    {
      this.fieldSelectionType = fieldSelectionType;
    }

    protected override void PerformAction()
    {
      SetDefaultDirection(fieldSelectionType);
    }

    private void SetDefaultDirection(FieldSelectionType fieldSelectionType)
    {
      // Nothing changes when the context object is not a toolbar button, its tool is not a
      // ToolDefinition, or the settings are of another kind.
      Button button = Context.Processor.ContextObject as Button;
      ToolDefinition toolDefinition = button?.Tool as ToolDefinition;
      if (toolDefinition != null)
      {
        ToolSetting setting = ToolSettingManager.Default.GetSettingsFor<Tool>(toolDefinition.Tool.Invoke(Context.Processor.Canvas), button.Name);
        SelectionToolSetting selectionToolSetting = setting as SelectionToolSetting;
        if (selectionToolSetting != null)
          selectionToolSetting.SelectFields = fieldSelectionType;
      }
    }
  }
}

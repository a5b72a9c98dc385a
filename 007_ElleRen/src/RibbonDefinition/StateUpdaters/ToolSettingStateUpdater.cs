/*
 * Applies a caller-supplied test to the setting stored for the tool behind the expander-toolbar
 * button in context. Unlike the style updaters, it listens only to the events passed in.
 */
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using System;
using Button = GarreTix.Controls.ExpanderToolbar.Button;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	internal class ToolSettingStateUpdater : UIActionStateUpdater<ToolSetting, bool>
	{
		public ToolSettingStateUpdater(Func<ToolSetting, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
			: base(checkFunc, additionalEvents)
		{
		}

		public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
		{
			ApplicationCommandProcessor commandProcessor = context;

			// Yields false when the context object is not a toolbar button or its tool is not a
			// ToolDefinition.
			Button? toolButton = commandProcessor.ContextObject as Button;

			if (toolButton == null)
				return false;

			ToolDefinition? tool = toolButton.Tool as ToolDefinition;

			if (tool == null)
				return false;

			Tool currentTool = tool.Tool(commandProcessor.Canvas);

			// The setting is looked up by the tool created for the current canvas together with
			// the button's name.
			ToolSetting? toolSetting = ToolSettingManager.Default.GetSettingsFor(currentTool, toolButton.Name);

			return this.CheckFunc(toolSetting!);
		}
	}
}

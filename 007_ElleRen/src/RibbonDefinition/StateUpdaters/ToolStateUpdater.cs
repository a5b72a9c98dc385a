/*
 * Applies a caller-supplied test to the tool that the toolbar button in context creates for the
 * current canvas; it listens only to the events passed in.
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
	internal class ToolStateUpdater : UIActionStateUpdater<Tool, bool>
	{
		public ToolStateUpdater(Func<Tool, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
			: base(checkFunc, additionalEvents)
		{
		}

		public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
		{
			ApplicationCommandProcessor commandProcessor = context;

			Button? toolButton = commandProcessor.ContextObject as Button;

			// False when the context object is no toolbar button or holds no ToolDefinition.
			if (toolButton == null)
				return false;

			ToolDefinition? tool = toolButton.Tool as ToolDefinition;

			if (tool == null)
				return false;

			// tool.Tool is called on every state query, each time with the current canvas.
			Tool currentTool = tool.Tool(commandProcessor.Canvas);
			return this.CheckFunc(currentTool);
		}
	}
}

/*
 * Wraps a macro action for the editor. It builds one ArgumentItem for each argument the command
 * defines and keeps a rectangle for hit testing.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.Macro
{
	public class MacroActionItem
	{
		private MacroAction action;
		private Rectangle bounds;
		private List<ArgumentItem> arguments = new List<ArgumentItem>();

		public MacroAction Action
		{
			get { return action; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}

		public List<ArgumentItem> Arguments
		{
			get { return arguments; }
		}


		public MacroActionItem(MacroAction action)
		{
			this.action = action;

			// The loop runs over the command's definitions, not the stored values, so every
			// definition gets a slot. For example, three definitions with one stored value give
			// three items, and the last two have null arguments.
			for (int i = 0; i < action.Command.Arguments.Count; i++)
			{
				CommandArgument argumentData = action.Arguments.Count > i ? action.Arguments[i] : null;
				ArgumentDefinition definition = action.Command.Arguments[i];
				AddArgument(new ArgumentItem(definition, argumentData));
			}
		}

		private void AddArgument(ArgumentItem argumentItem)
		{
			argumentItem.Owner = this;
			arguments.Add(argumentItem);
		}

		public bool Contains(Point location)
		{
			return bounds.Contains(location);
		}
	}
}

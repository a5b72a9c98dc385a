/*
 * Holds one argument slot of a macro action in the editor. It pairs the slot's definition with its
 * current value and the rectangle used for hit testing. The owning item sets Owner when the slot
 * is added, and UpdateArgument depends on it.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.Macro
{
	public class ArgumentItem
	{
		private MacroActionItem owner;
		private CommandArgument argument;
		private Rectangle bounds;
		private ArgumentDefinition definition;

		public MacroActionItem Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		public CommandArgument Argument
		{
			get { return argument; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}

		public ArgumentDefinition Definition
		{
			get { return definition; }
		}


		public ArgumentItem(ArgumentDefinition definition, CommandArgument argument)
		{
			this.definition = definition;
			this.argument = argument;
		}

		public bool Contains(Point location)
		{
			return bounds.Contains(location);
		}

		public bool UpdateArgument(object newArgumentData)
		{
			// The slot's position in the owner's list is used as the index into the action's
			// argument list. A value of -1 means the slot is not in that list, so nothing changes
			// and the method returns false.
			int index = owner.Arguments.IndexOf(this);
			if (index != -1)
			{
				CommandArgument replaceArgument = new CommandArgument(newArgumentData);
				owner.Action.Arguments[index] = replaceArgument;
				argument = replaceArgument;
				return true;
			}
			return false;
		}
	}
}

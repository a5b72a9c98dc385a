/*
 * Draws a named group: Execute opens the group with Name, passes each child command to the writer
 * in list order, then closes it, so the children nest inside the group.
 */
using System.Collections.Generic;
using RenneTo;

namespace ElleRen.Svg.Commands
{
	public class GroupCommand : ISvgDrawingCommand
	{
		public string Name { get; set; }

		private List<ISvgDrawingCommand> commands = new List<ISvgDrawingCommand>();
		public List<ISvgDrawingCommand> Commands
		{
			get
			{
				return commands;
			}
		}


		public void Execute(SvgWriter writer)
		{
			writer.WriteGroup(this.Name);

			foreach (ISvgDrawingCommand c in commands)
			{
				writer.Write(c);
			}

			writer.WriteEndGroup();
		}
	}
}

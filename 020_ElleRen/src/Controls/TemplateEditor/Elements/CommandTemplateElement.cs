/*
 * A template element for a single named command. It paints itself as a light-blue gradient box
 * with the command name in bold, and produces source text that wraps the name in the template
 * markers. Draw reads Bounds, so Bounds must be set before painting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using GarreTix.Common.Drawing;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	public class CommandTemplateElement : TemplateElement
	{
		private string commandName;

		public string CommandName
		{
			get { return commandName; }
			set { commandName = value; }
		}

		public CommandTemplateElement(string commandName)
		{
			this.commandName = commandName;
		}

		public override void Draw(Graphics g, GraphicsContext context)
		{
			using (Brush b = new LinearGradientBrush(Bounds,
						   Color.White, Color.LightBlue,
						   LinearGradientMode.Vertical))
			{
				g.FillRectangle(b, Bounds);
				g.DrawRectangle(Pens.LightBlue, Bounds);				
					
				DrawSelections(g, context);
			
				Rectangle textBounds = DrawingUtils.InflateRectangle(Bounds, -4);
				g.DrawString(commandName, new Font(context.Font, FontStyle.Bold), Brushes.Black, textBounds, context.centerLeftFormat);
			}
		}

		public override TemplateElement Clone()
		{
			// Only the name is passed to the copy.
			return new CommandTemplateElement(commandName);
		}

		public override string GetSourceCode()
		{
			StringBuilder b = new StringBuilder();
			// For a command name X, the result is the opening marker, then X, then the closing
			// marker, with no other separators.
			b.Append("<%==SIM:");
			b.Append(commandName);
			b.Append("==%>");
			return b.ToString();
		}
	}
}

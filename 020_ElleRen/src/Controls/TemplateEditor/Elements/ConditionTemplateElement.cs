/*
 * A template element for a conditional block: a header with a command and an optional condition,
 * plus an ordered list of child elements. It lays these children out, paints them and hit-tests
 * them inside an inset box. CalculateLayout must run before Draw or GetElement, because both read
 * the Bounds it sets on this element and on its children. AddElement, InsertElement and
 * RemoveElement keep each child's Parent pointing at this container, which the editor uses to find
 * a selected element's sibling list. GetSourceCode emits an opening tag, then the children's
 * source in order, then an end tag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using GarreTix.Common.Drawing;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	public class ConditionTemplateElement : TemplateElement, IContainerTemplateElement
	{
		private string name;
		private string command;
		private string condition;

		/// <summary>
		/// Children in display and source order.
		/// </summary>
		private List<TemplateElement> elements = new List<TemplateElement>();

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Command
		{
			private get { return command; }
			set { command = value; }
		}

		public string Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public List<TemplateElement> Elements
		{
			get { return elements; }
			set { elements = value; }
		}

		public ConditionTemplateElement()
		{
		}

		public ConditionTemplateElement(string name)
		{			
			this.name = name;

			// "A:B" gives command A and condition B. "A" gives command A with no condition. Three
			// or more parts, such as "A:B:C", set neither. A null name throws here.
			string[] split = name.Split(':');
			if (split.Length == 2)
			{
				command = split[0];
				condition = split[1];
			}
			else if (split.Length == 1)
			{
				command = split[0];
			}
		}

		public ConditionTemplateElement(string name, List<TemplateElement> elements)
			: this(name)
		{
			// The copied list can change without affecting the caller's list, although both lists
			// hold the same element objects.
			this.elements = new List<TemplateElement>(elements);
		}

		public override void Draw(Graphics g, GraphicsContext context)
		{
			using (Brush b = new LinearGradientBrush(Bounds,
						   Color.White, Color.LightGreen,
						   LinearGradientMode.Vertical))
			{
				g.FillRectangle(b, Bounds);
				g.DrawRectangle(Pens.DarkGreen, Bounds);

				DrawSelections(g, context);

				Font labelFont = new Font(context.Font, FontStyle.Bold);
				Rectangle labelBounds = new Rectangle(Bounds.X + 2, Bounds.Y + 2, Bounds.Width - 4, 15);

				// The condition text starts 10 pixels after the measured width of the command
				// label, on the same 15-pixel header line.
				float labelWidth = g.MeasureString(command, labelFont).Width;
				g.DrawString(command, labelFont, Brushes.DarkGreen, labelBounds, context.centerLeftFormat);
				g.DrawString(condition, labelFont, Brushes.Black, 
					new RectangleF(labelBounds.X + labelWidth + 10, labelBounds.Y, labelBounds.Width - labelWidth - 10, labelBounds.Height),
					context.centerLeftFormat);

				// The child box is inset 10 pixels at the sides, starts 20 pixels below the top
				// and ends 5 above the bottom, which matches the x and y offsets that
				// CalculateLayout gives the children.
				Rectangle containerBounds = new Rectangle(Bounds.X + 10, Bounds.Y + 20, Bounds.Width - 20, Bounds.Height - 25);
				g.FillRectangle(Brushes.White, containerBounds);
				g.DrawRectangle(Pens.Black, containerBounds);

				foreach (TemplateElement element in elements)
				{
					element.Draw(g, context);
				}
			}
		}

		public override TemplateElement GetElement(Point location)
		{
			foreach (TemplateElement element in elements)
			{
				// Only the vertical position is tested. The top and bottom 2 pixels of each child
				// count as this container, and a hit on a child is resolved recursively through
				// that child.
				if ((element.Bounds.Y + 2) < location.Y)
				{
					if ((element.Bounds.Bottom - 2) > location.Y)
					{
						return element.GetElement(location);
					}
				}
			}

			return this;
		}

		public override void CalculateLayout(int x, int y, int maxWidth, GraphicsContext context)
		{
			int height = 0;
			int elementY = y + 20;

			foreach (TemplateElement element in elements)
			{
				// Example: at y = 100 with children 20 and 30 high, the children go at y 120 and
				// 140, and this element becomes 80 high (30 plus 50).
				element.CalculateLayout(x + 10, elementY, maxWidth - 15, context);

				elementY += element.Bounds.Height;
				height += element.Bounds.Height;
			}

			Bounds = new Rectangle(x, y, maxWidth, 30 + height);
		}

		public override TemplateElement Clone()
		{
			return new ConditionTemplateElement(name, elements);
		}

		public void AddElement(TemplateElement element)
		{
			element.Parent = this;
			elements.Add(element);
		}

		public void RemoveElement(TemplateElement element)
		{
			element.Parent = null;
			elements.Remove(element);
		}

		public void ClearElements()
		{
			foreach (TemplateElement element in elements)
			{
				element.Parent = null;
			}

			elements.Clear();
		}

		public void InsertElement(int index, TemplateElement element)
		{
			element.Parent = this;
			elements.Insert(index, element);
		}

		public override string GetSourceCode()
		{
			StringBuilder b = new StringBuilder();
			b.Append("<%==SIM:");
			b.Append(command);
			b.Append(":");
			b.Append(condition);
			b.Append("==%>");

			foreach (TemplateElement element in elements)
			{
				b.Append(element.GetSourceCode());
			}

			b.Append("<%==SIM:EndIf==%>");

			return b.ToString();
		}
	}
}

/*
 * A template element for a loop block that holds an ordered list of child elements. It draws them
 * in a framed box with a header, lays them out as an indented vertical stack, and emits their
 * source between start and end markers. The command and iterator come either from a name of the
 * form command:iterator or from GetForEachTemplateElement. CalculateLayout has to run before Draw
 * or GetElement, because both read the Bounds it assigns to this element and its children. The
 * add, insert, remove and clear methods set each child's Parent to match its membership in the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Controls.TemplateEditor.Elements
{
    public class CycleTemplateElement : TemplateElement, IContainerTemplateElement
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        private string command;

        public string Command
        {
            private get { return command; }
            set { command = value; }
        }

        private string iterator;

        public string Iterator
        {
            get { return iterator; }
            set { iterator = value; }
        }
        private List<TemplateElement> elements = new List<TemplateElement>();

        public List<TemplateElement> Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        public CycleTemplateElement()
        {
        }
        /// <summary>
        /// Splits the name on colons, and only exactly two parts set command and iterator.
        /// "ForEach:items" gives command ForEach and iterator items, while a name with no colon
        /// leaves both null. A null name throws NullReferenceException.
        /// </summary>
        public CycleTemplateElement(string name)
        {
            this.name = name;
            var cmd = name.Split(':');
            if (cmd.Length == 2) {
                this.command = cmd[0];
                this.iterator = cmd[1];
            }
        }

        /// <summary>
        /// Builds a loop whose name equals the iterator and sets its command directly, without
        /// going through name parsing.
        /// </summary>
        public static CycleTemplateElement GetForEachTemplateElement(string iterator) {
            return new CycleTemplateElement()
            {
                name = iterator,
                iterator = iterator,
                command = "ForEach"
            };
        }

        public CycleTemplateElement(string name, List<TemplateElement> elements)
            : this(name)
        {
            // Copies the incoming list, so later changes to that list do not reach this element,
            // though both lists hold the same child objects.
            this.elements = new List<TemplateElement>(elements);
        }

        public override void Draw(Graphics g, GraphicsContext context)
        {
            using (Brush brush = new LinearGradientBrush(this.Bounds, Color.White, Color.Pink, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, this.Bounds);
            }
            g.DrawRectangle(Pens.DarkRed, this.Bounds);
            DrawSelections(g, context);
            Font font = new Font(context.Font, FontStyle.Bold);
            var bounds = new Rectangle(this.Bounds.X + 2, this.Bounds.Y + 2, this.Bounds.Width - 4, 15);

            // The iterator text starts 10 pixels after the measured width of the command text on
            // the same header line.
            var w = g.MeasureString(this.command, font).Width;
            g.DrawString(this.command, font, Brushes.DarkRed, bounds, context.centerLeftFormat);
            g.DrawString(this.iterator, font, Brushes.Black, new RectangleF (bounds.X + w + 10, bounds.Y, bounds.Width - w - 10, bounds.Height), context.centerLeftFormat);
            var elementsBounds = new Rectangle(Bounds.X + 10, Bounds.Y + 20, Bounds.Width - 20, Bounds.Height - 25);
            g.FillRectangle(Brushes.White, elementsBounds);
            g.DrawRectangle(Pens.Black, elementsBounds);
            foreach (var element in elements) {
                element.Draw(g, context);
            }
        }

        public override TemplateElement Clone()
        {
            // Command and iterator are set again after construction because the name may not
            // parse, as with elements built by GetForEachTemplateElement.
            return new CycleTemplateElement(this.name, this.elements)
            {
                iterator = this.iterator,
                command = this.command
            };
        }

        
        public override void CalculateLayout(int x, int y, int maxWidth, GraphicsContext context)
        {
            int h = 0;
            // Children stack below a 20-pixel header, indented 10 pixels. Children 40 and 25
            // pixels tall give this element a height of 30 + 65 = 95.
            int cy = y + 20;
            foreach (var element in elements)
            {
                element.CalculateLayout(x + 10, cy, maxWidth - 15, context);
                cy += element.Bounds.Height;
                h += element.Bounds.Height;
            }
            base.Bounds = new Rectangle(x, y, maxWidth, 30 + h);
        }


        public override TemplateElement GetElement(Point location)
        {
            foreach (var element in elements)
            {
                // Only the vertical position is tested. A point inside a child's height, minus
                // 2-pixel bands at its top and bottom, goes to that child; any other point
                // resolves to this loop.
                if (element.Bounds.Y + 2 < location.Y)
                {
                    if (element.Bounds.Bottom - 2 > location.Y)
                    {
                        return element.GetElement(location);
                    }
                }
            }
            return this;
        }
            

        public void AddElement(TemplateElement element) {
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
            foreach (var element in elements) {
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
            StringBuilder sb = new StringBuilder();
            // With command ForEach and iterator items, the output is <%==SIM:ForEach:items==%>,
            // then each child's source in order, then the fixed closing marker.
            sb.Append("<%==SIM:");
            sb.Append(this.command);
            sb.Append(":");
            sb.Append(this.iterator);
            sb.Append("==%>");
            foreach (var element in elements) {
                sb.Append(element.GetSourceCode());
            }
            sb.Append("<%==SIM:EndFor==%>");
            return sb.ToString();
        }
    }
}

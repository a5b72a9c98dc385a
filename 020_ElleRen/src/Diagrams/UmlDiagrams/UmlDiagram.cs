/*
 * Gives UML diagrams a default name from their project, lays out entity items in wrapping rows,
 * and finds the leftmost lifeline. All three work by reading or moving the items that the layered
 * Diagram base collects from its layers.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.DiagramItems.UmlLinks;
using ElleRen.GraphicsEngine;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Diagrams.UmlDiagrams.Compartments;
using ElleRen.DiagramItems.UmlBasic;
using ElleRen.Projecting;

namespace ElleRen.Diagrams.UmlDiagrams
{
    [System.Serializable()]
    public abstract class UmlDiagram : Diagram
    {
        /// <summary>
        /// The base constructor runs first, so the id, the model and the Default layer already
        /// exist when the project picks the name.
        /// </summary>
        public UmlDiagram(Model model) : base(model)
        {
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        public UmlDiagram(Model model, string id) : base(model, id)
        {
            this.Name = model.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Only UmlEntity items move. Each row starts at x 10 with 100-pixel gaps and wraps once x
        /// passes 1000. For example, four 200-wide items sit at 10, 310, 610 and 910, and the next
        /// row starts 100 below that row's tallest item.
        /// </summary>
        public override void AutoArrange()
        {
            ReadOnlyCollection<ConcreteDiagramItem> items = this.AllItems;

            Point top = new Point(10, 10);
            int maxheight = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].DiagramItem is UmlEntity)
                {
                    items[i].Bounds = new RectangleF(top, items[i].Bounds.Size);
                    if (items[i].Bounds.Height > maxheight) { maxheight = (int)items[i].Bounds.Height; }
                    top.X += (int)items[i].Bounds.Width + 100;
                    if (top.X > 1000)
                    {
                        top.X = 10;
                        top.Y += maxheight + 100;
                        maxheight = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lifeline with the smallest Bounds.X, keeping the earlier one on ties, or
        /// null when the diagram has none.
        /// </summary>
        public ConcreteUmlLifeline GetFirstLifeline()
        {
            ConcreteUmlLifeline lifeline = null;
            float minLocation = float.MaxValue;
            ReadOnlyCollection<ConcreteDiagramItem> items = this.AllItems;
            foreach (ConcreteDiagramItem item in items)
            {
                if (item is ConcreteUmlLifeline)
                {
                    if (minLocation > item.Bounds.X)
                    {
                        lifeline = (ConcreteUmlLifeline)item;
                        minLocation = lifeline.Bounds.X;
                    }
                }

            }
            return lifeline;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// The stereotype compartments of an element: for each applied stereotype whose profile class
    /// has attributes, a compartment headed «stereotype» that lists each attribute with the
    /// element's tagged value of that name ("attribute = value").
    /// </summary>
    public class StereotypeProcessor
    {
        private readonly ConcreteDiagramElement element;

        public StereotypeProcessor(ConcreteDiagramElement element)
        {
            this.element = element;
        }

        /// <summary>The lines of each compartment, its «stereotype» heading first.</summary>
        public List<List<string>> GetCompartments()
        {
            var result = new List<List<string>>();
            IModelElement model = element.ModelElement;
            if (model == null)
                return result;
            foreach (Stereotype stereotype in model.Stereotypes.Where(x => x?.Element != null && x.Element.Attributes.Count > 0))
            {
                var lines = new List<string> { "«" + stereotype.Name + "»" };
                lines.AddRange(stereotype.Element.Attributes.Select(x => x.Name + " = " + ((model as ModelElement)?.GetTaggedValueText(x.Name) ?? "")));
                result.Add(lines);
            }
            return result;
        }

        /// <summary>
        /// Moves y below the compartments stacked from y in the bounds' width, a separator above
        /// each; width grows to the widest line.
        /// </summary>
        public void CalculateCompartmentLayout(DiagramDrawer drawer, RectangleF bounds, ref float y, ref float width)
        {
            ItemStyle style = element.Style;
            foreach (List<string> compartment in GetCompartments())
            {
                y += style.GetBorderWidth() + style.Padding.Vertical;
                foreach (string line in compartment)
                {
                    SizeF size = drawer.MeasureString(style.TextStyle, line, bounds.Width);
                    y += size.Height;
                    width = Math.Max(width, size.Width);
                }
            }
        }
    }
}

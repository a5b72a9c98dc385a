/*
 * Draws a CdAiProcessor element as a rectangle with its Model text in a 20-unit strip at the top
 * and its Prompt text in the area below. The prompt area is the only field: it is both the default
 * field and the result of every hit test. No element-specific details are saved or loaded.
 */
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    public class ConcreteCdAiProcessor : ConcreteEntity<CdAiProcessor>
    {
        public ConcreteCdAiProcessor() { }
        public ConcreteCdAiProcessor(CdAiProcessor item) : base(item) { }
        public ConcreteCdAiProcessor(CdAiProcessor item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// New elements default to 180 by 80.
        /// </summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 180, 80);
        public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }
        public override void SaveDetails(ProjectXml.SimXmlWriter xw) { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF r = this.Bounds;
            DrawRectangle(drawer, param, r, 20, false);
            DrawOtherText(drawer, param, ModelElement.Model, new RectangleF(r.X, r.Y, r.Width, 20));
            // Inset by 5 on the left, right and bottom below the title strip; with default bounds
            // at the origin this gives (5, 20, 170, 55). GetPromptField computes the same
            // rectangle, so the two must change together.
            RectangleF promptBounds = new RectangleF(r.X + 5, r.Y + 20, r.Width - 10, r.Height - 25);
            DrawOtherText(drawer, param, ModelElement.Prompt, promptBounds);
        }

        public DiagramNavigableField GetPromptField()
        {
            RectangleF promptBounds = new RectangleF(this.Bounds.X + 5, this.Bounds.Y + 20, this.Bounds.Width - 10, this.Bounds.Height - 25);
            // The field bounds are rounded to whole units and the field uses the element's text
            // font.
            return new DiagramNavigableField(this, null, "Prompt", ModelElement.Prompt, Rectangle.Round(promptBounds), this.Style.TextStyle.Font);
        }

        public override DiagramNavigableField GetDefaultField() => GetPromptField();

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            return CalculateStandardCenterLayout(drawer);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location) => GetPromptField();
    }
}

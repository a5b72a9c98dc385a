/*
 * Draws a CdFunction model item on a calculation diagram as a horizontal hexagon, with the item's
 * Definition text shown in the name area. The definition is also the only navigable field: the
 * default field and every hit test return it, placed over the same NameBounds where the text is
 * drawn. Each layout pass first runs Calculate on the model element, then uses the standard
 * centred layout. No item-specific XML is read or written.
 */
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    public class ConcreteCdFunction : ConcreteEntity<CdFunction>
    {
        #region Constructor, Overide Functions

        public ConcreteCdFunction()
            : base()
        {
        }

        public ConcreteCdFunction(CdFunction item)
            : base(item)
        {
        }

        public ConcreteCdFunction(CdFunction item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // A new function defaults to 150 by 60 units at the origin.
            return new RectangleF(0f, 0f, 150f, 60f);
        }

        public override void LoadItemDetails(
            SimXmlReader reader,
            System.Xml.Linq.XElement elem)
        {
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }
        #endregion

        #region Drawing

        protected override void DrawElement(
            DiagramDrawer drawer,
            DrawingParameters param)
        {
            var rc = Bounds;
            Shapes.DrawHorizontalHexagon(drawer, param, Style, rc);
            // The Definition text, not a name, goes in the name bounds, drawn in the name text
            // style.
            DrawOtherTextInNameStyle(drawer, param, ModelElement.Definition, NameBounds, null);
        }

        public DiagramNavigableField GetDefinitionField()
        {
            // NameBounds is rounded to whole units so the field covers the area where the
            // definition text is drawn.
            return new DiagramNavigableField(this, null, "Definition",
                ModelElement.Definition, Rectangle.Round(NameBounds),
                Style.TextStyle.Font);
        }

        public override DiagramNavigableField GetDefaultField()
        {
            return GetDefinitionField();
        }
        #endregion

        #region Layout Functions

        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // Calculate runs on every layout pass, before the centred layout is computed.
            ModelElement.Calculate();
            return CalculateStandardCenterLayout(drawer);
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // The location is ignored, so a hit anywhere in the element returns the definition
            // field.
            return GetDefinitionField();
        }
        #endregion
    }
}

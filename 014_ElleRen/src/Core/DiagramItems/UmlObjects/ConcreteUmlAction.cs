/*
 * Draws a UML action as a rounded rectangle with corner radius 10. Its stereotypes, name and
 * tagged values are placed by the standard center layout. The layout is recalculated before
 * drawing only when it is invalidated or the layout hash has changed. Text is drawn inside a clip
 * set to the screen-space bounds inflated by 2, and the clip is reset afterwards. The name is
 * edited through a multi-line text field placed over NameBounds, and no extra details are saved or
 * loaded.
 */
using System;
using System.Reflection.Emit;
using ElleRen.Core.Projecting.Styles;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlAction : ConcreteEntity<UmlAction>
    {
        protected ConcreteUmlAction()
        {
        }

        public ConcreteUmlAction(UmlAction element) 
            : base(element)
        {

        }

        public ConcreteUmlAction(UmlAction element, RectangleF bounds) 
            : base(element, bounds)
        {
        }

        /// <summary>
        /// The default size is 100 by 50.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 50);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                // Selection and hover outlines use the same radius of 10 as the shape path, so
                // they follow its rounded corners.
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
            }

            if (param.IsHover)
            {
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);
            }

            GraphicsPath outlinePath = DrawingUtils.GetRoundRectPath(bounds, 10);

            drawer.DrawPathShadow(Style, outlinePath, bounds);

            drawer.DrawPathBackground(Style, outlinePath, bounds);
            drawer.DrawPathBorder(Style, outlinePath, bounds);

            // The clip rectangle is converted to screen coordinates and grown by 2 on each side
            // before the text is drawn.
            drawer.Graphics.SetClip(
                    DrawingUtils.InflateRectangle(
                        drawer.RectangleToScreen(
                            new RectangleF(Bounds.X, Bounds.Y,
                                Bounds.Width, Bounds.Height)
                                ), 2)
                                );
            DrawStereotypes(drawer, param);

            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);

            // Resetting the clip keeps later drawing on the same Graphics from being limited to
            // this shape.
            drawer.Graphics.ResetClip();
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

        /// <summary>
        /// The name editor is a multi-line field at the rounded NameBounds, using the name style's
        /// font.
        /// </summary>
        public override DiagramNavigableField GetNameField()
        {
            return DiagramNavigableField.GetMultiLineTextField(
                        this,
                        null,
                        "Name",
                        base.Name,
                        Rectangle.Round(this.NameBounds),
                        Style.NameStyle.Font,
                        true);
        }
    }
}

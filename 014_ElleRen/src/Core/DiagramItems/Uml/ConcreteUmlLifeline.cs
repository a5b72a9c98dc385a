/*
 * Draws a sequence-diagram lifeline for a UmlLifeline. Layout puts a header 60 high at the top of
 * the bounds, and that header is also the name area. Drawing paints the header with the displayed
 * name, then a dashed line from the header's bottom to the bottom of the bounds. DrawElement reads
 * the objectRect that CalculateLayoutInternal sets, so layout has to run first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A lifeline: a header box 60 high with "name : Classifier", and a dashed
    /// line from the header down to the bottom of the bounds.
    /// </summary>
    [Serializable]
    public class ConcreteUmlLifeline : ConcreteUmlBaseLifeline<UmlLifeline>
    {
        protected ConcreteUmlLifeline()
        {
        }

        public ConcreteUmlLifeline(UmlLifeline lifeline) : base(lifeline)
        {
        }

        public ConcreteUmlLifeline(UmlLifeline lifeline, RectangleF bounds) : base(lifeline, bounds)
        {
        }

        public override string GetDisplayedName()
        {
            var lifeline = (UmlLifeline)ModelElement;
            // For example, Name "a" with ClassifierName "Order" gives "a : Order", and an empty
            // ClassifierName gives just "a".
            return string.IsNullOrEmpty(lifeline.ClassifierName) ? Name : Name + " : " + lifeline.ClassifierName;
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The header keeps a height of 60 whatever the text, and only the bounds' width
            // follows the element, so all height beyond 60 belongs to the dashed line.
            objectRect = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, 60);
            NameBounds = objectRect;
            return new LayoutCalculationInfo();
        }

        /// <summary>
        /// Shadow, background and border come before the text, so the name is painted on top of the
        /// box.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            drawer.DrawRectangleShadow(style, objectRect);
            drawer.DrawRectangleBackground(style, objectRect);
            drawer.DrawRectangleBorder(style, objectRect);
            drawer.DrawString(GetDisplayedName(), style.NameStyle, objectRect, DiagramDrawer.CenterAlignmentFormat);
            using (var pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = DashStyle.Custom;
                // The dash pattern is 10 on, 10 off, passed through FixDashPattern together with
                // the border width.
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 10, 10 });
                float lineX = GetLifeLineX();
                // Lengthening the bounds downward lengthens only this dashed line, because the
                // header stays fixed at 60.
                drawer.DrawLine(pen, lineX, objectRect.Bottom, lineX, Bounds.Bottom);
            }
        }

        /// <summary>
        /// No lifeline details are written here, and SetDetailsFromXElement below reads none back.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}

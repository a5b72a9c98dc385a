/*
 * Draws a UML signal receipt as a rectangle with a notch cut into its left side, half the height
 * deep. It renders the outline from GetOutlinePath and then draws stereotypes, name and tagged
 * values in the area right of the notch.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.Projecting.Headers;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramRendering;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.NodeRepository;
using ElleRen.ProjectXml.Linq;
using ElleRen.Core.Helpers;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlSignalReceipt : ConcreteEntity<UmlSignalReceipt>
	{
        protected ConcreteUmlSignalReceipt()
            : base()
        { }

        public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt)
            : base(umlSignalReceipt)
        { }

        public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt, RectangleF bounds)
            : base(umlSignalReceipt, bounds)
        { }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 50);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is recomputed only when flagged invalid or when the layout hash differs from
            // the cached one; otherwise the earlier text placement is reused.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            GraphicsPath gp = GetOutlinePath();

            if (param.IsSelected)
            {
                drawer.DrawPath(drawer.SelectionPen, gp);
            }

            if (param.IsHover)
            {
                drawer.DrawPath(drawer.HoverPen, gp);
            }

            // Shadow, background and border are painted in this order so each layer covers the one
            // before.
            drawer.DrawPathShadow(Style, gp, bounds);
            drawer.DrawPathBackground(Style, gp, bounds);
            drawer.DrawPathBorder(Style, gp, bounds);

            // Text is clipped to the bounds in screen coordinates, widened by 2, so it cannot
            // spill outside the shape. ResetClip then keeps the clip off later drawing.
            drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(
                new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);

            drawer.Graphics.ResetClip();
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // The text area starts Height/2 in from the left, past the notch; for bounds (0, 0,
            // 100, 50) it spans X 25 to 100.
            CalculateStandardCenterLayout(drawer, RectangleF.FromLTRB(Bounds.X + Bounds.Height / 2, Bounds.Y, Bounds.Right, Bounds.Bottom));
        }

        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(ProjectXml.SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Traces the top, right and bottom edges, then goes from the bottom-left corner in to
        /// (Left + Height/2, mid-height) and back to the top-left. For bounds (0, 0, 100, 50) the
        /// notch point is (25, 25).
        /// </summary>
        public override GraphicsPath GetOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
            path.AddLine(Bounds.Right, Bounds.Y, Bounds.Right, Bounds.Bottom);
            path.AddLine(Bounds.Right, Bounds.Bottom, Bounds.Left, Bounds.Bottom);
            path.AddLine(Bounds.Left, Bounds.Bottom, Bounds.Left + Bounds.Height / 2, Bounds.Y + Bounds.Height / 2);
            path.AddLine(Bounds.Left + Bounds.Height / 2, Bounds.Y + Bounds.Height / 2, Bounds.Left, Bounds.Y);

            path.CloseFigure();

            return path;
        }
	}
}

/*
 * Draws a text box diagram element from its UITextBox model and lets the GUI simulation react to
 * it. Drawing builds one rounded path from the bounds and paints shadow, background and border on
 * it. It then adds, in this order, an optional cursor glyph, the caption or password dots, a
 * show-password icon and a gray overlay when disabled. In simulation only a mouse press does
 * anything: it runs the default action, which asks the context to show a text box over the
 * element's bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteTextBox : ConcreteUIObject, IGuiSimulableElement
    {
        public bool SupportAutoHoverStyle
        {
            get
            {
                return true;
            }
        }
        protected ConcreteTextBox()
        {
        }
        public ConcreteTextBox(UITextBox obj)
            : base(obj)
        {
        }
        public ConcreteTextBox(UITextBox obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }
        public override RectangleF GetDefaultBounds()
        {
            // New text boxes start 150 by 20 units at the origin.
            return new RectangleF(0, 0, 150, 20);
        }
        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            UITextBox tb = (UITextBox)ModelElement;

            RectangleF bounds = Bounds;
            // Text area inside the padding; the cursor glyph narrows it further.
            RectangleF innerBounds = bounds.DeflateRectangle(style.Padding);
            // Corner radius is the style modifier plus 2, floored at zero; for example, a modifier
            // of -5 gives -3, which clamps to 0 for square corners.
            float roundAmount = Math.Max(style.RoundingModifier + 2, 0);

            GraphicsPath path = bounds.GetRoundRectPath(roundAmount);
            drawer.DrawPathShadow(style, path, bounds);
            drawer.DrawPathBackground(style, path, bounds);
            drawer.DrawPathBorder(style, path, bounds);

            if (tb.ShowTextCursor)
            {
                Pen borderPen = style.Border.BorderPen;
                // Draws an I-beam: a vertical stroke at x+6 with short bars from x+4 to x+8 at top
                // and bottom, all in the border pen. The text area then moves right by 8 so the
                // caption starts after it.
                drawer.DrawLine(borderPen, innerBounds.X + 6, innerBounds.Y + 4, innerBounds.X + 6, innerBounds.Bottom - 3);
                drawer.DrawLine(borderPen, innerBounds.X + 4, innerBounds.Y + 4, innerBounds.X + 8, innerBounds.Y + 4);
                drawer.DrawLine(borderPen, innerBounds.X + 4, innerBounds.Bottom - 3, innerBounds.X + 8, innerBounds.Bottom - 3);
                innerBounds.X += 8;
                innerBounds.Width -= 8;
            }

            if (tb.ShowPasswordDots)
            {
                // Draws one bullet per character of Name, so the mask is as long as the caption.
                drawer.DrawString(new string('•', this.Name.Length), style.NameStyle, innerBounds);
            }
            else
            {
                DrawNameCaption(drawer, param, Name, innerBounds);
            }

            if (tb.ShowDisplayPasswordButton)
            {
                // The icon square sits at the right edge with sides equal to the bounds height,
                // inset by padding; with 150 by 20 bounds at the origin it spans x 130 to 150
                // before the inset.
                RectangleF passwordRect = new RectangleF(bounds.Right - bounds.Height, bounds.Y, bounds.Height, bounds.Height).DeflateRectangle(style.Padding);
                GraphicsPath passwordPath = ShapeLibrary.GetShowPasswordIcon(passwordRect);
                drawer.DrawPathBorder(style, passwordPath, passwordRect);
            }

            if (tb.Disabled)
            {
                // This is painted last, so the half-transparent gray (alpha 128) dims everything
                // drawn above.
                drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), path);
            }            
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }
        #region IGuiSimulableElement Members

        public void MouseDown(Simulation.SimulationContext context, System.Drawing.PointF location, GuiSimulationMouseButton button)
        {
            // Any mouse button triggers the default action.
            DoDefaultAction(context);
        }

        public void MouseMove(Simulation.SimulationContext context, System.Drawing.PointF location, GuiSimulationMouseButton button)
        {
        }

        public void MouseUp(Simulation.SimulationContext context, System.Drawing.PointF location, GuiSimulationMouseButton button)
        {
        }

        public void KeyDown(Simulation.SimulationContext context, Keys keys)
        {
        }

        public void KeyUp(Simulation.SimulationContext context, Keys keys)
        {
        }

        public void DoubleClick(Simulation.SimulationContext context, System.Drawing.PointF location, GuiSimulationMouseButton button)
        {
        }

        public void DoDefaultAction(Simulation.SimulationContext context)
        {
            context.ShowTextBox(this, Bounds);
        }
        #endregion
    }
}

/*
 * Draws a UML activity as a rounded-rectangle container with stereotypes and its name. When fields
 * are displayed it also shows the precondition, the postcondition and one row per parameter.
 * CalculateLayout starts at the Y returned by the standard top layout and stacks these rows
 * downward inside the padded bounds, keeping one rectangle per parameter in parametersBounds.
 * DrawElement takes the parameter list before any layout runs. DrawParameters pairs that list with
 * parametersBounds by index, up to the shorter of the two. GetLayoutHash adds the number of
 * parameter rows to the base hash that DrawElement compares against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using ElleRen.Core.Projecting.Styles;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Geometry;
using ElleRen.Core.Projecting;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlActivity : ConcreteEntity<UmlActivity>
    {
        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }
        protected ConcreteUmlActivity()
        {
        }

        public ConcreteUmlActivity(UmlActivity umlActivity) 
            : base(umlActivity)
        {

        }

        public ConcreteUmlActivity(UmlActivity umlActivity, RectangleF bounds)
            : base(umlActivity, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 50);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            UmlActivity activity = ModelElement;

            // The parameter list stays null when fields are hidden, and DrawParameters then draws
            // nothing.
            List<UmlActivityParameterNode> parameters = null;
            if (AreFieldsDisplayed)
            {
                parameters = activity.Parameters.ToList();
            }

            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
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

            // The clip rectangle is in screen coordinates and grown by 2 around the bounds. It is
            // reset after the conditions and parameters are drawn.
            drawer.Graphics.SetClip(
                    DrawingUtils.InflateRectangle(
                        drawer.RectangleToScreen(
                            new RectangleF(Bounds.X, Bounds.Y,
                                Bounds.Width, Bounds.Height)
                                ), 2)
                                );
            DrawStereotypes(drawer, param);

            DrawName(drawer, param);
            if (AreFieldsDisplayed)
            {
                DrawConditions(drawer, param);
            }

            if (AreFieldsDisplayed)
            {
                DrawParameters(drawer, param, parameters);
            }
            drawer.Graphics.ResetClip();
        }

        private void DrawParameters(DiagramDrawer drawer, DrawingParameters param, List<UmlActivityParameterNode> parameters)
        {
            // parametersBounds is null until the first layout has run.
            if (parameters == null || parametersBounds == null)
            {
                return;
            }
            // The count is limited to the shorter list in case the parameters and their measured
            // rows differ. Example: 3 parameters and 2 rows draw 2.
            for (int i = 0; i < Math.Min(parameters.Count, parametersBounds.Count); i++)
            {
                RectangleF parameterBounds = parametersBounds[i];
                drawer.DrawString(parameters[i].GetParameterString(), Style.TextStyle, parameterBounds);
            }
        }

        /// <summary>
        /// The same prefix goes into the measured text and the drawn text, so the measured height
        /// matches what is drawn.
        /// </summary>
        private static readonly string preconditionName = "«precondition» ";
        private static readonly string postconditionName = "«postcondition» ";

        RectangleF preconditionBounds;
        RectangleF postconditionBounds;
        List<RectangleF> parametersBounds;

        protected override int GetLayoutHash()
        {
            int layoutHash = base.GetLayoutHash();
            if (parametersBounds != null)
            {
                layoutHash += parametersBounds.Count.GetHashCode();
            }
            return layoutHash;
        }

        private void DrawConditions(DiagramDrawer drawer, DrawingParameters param)
        {
            UmlActivity activity = ModelElement;
            // Null or whitespace-only conditions are skipped here and in the layout, so their
            // rectangles are only used when they have text.
            if (!string.IsNullOrWhiteSpace(activity.Precondition))
            {
                drawer.DrawString(ConcreteUmlActivity.preconditionName + activity.Precondition, Style.TextStyle, preconditionBounds);
            }
            if (!string.IsNullOrWhiteSpace(activity.Postcondition))
            {
                drawer.DrawString(ConcreteUmlActivity.postconditionName + activity.Postcondition, Style.TextStyle, postconditionBounds);
            }
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // realY is the Y position just below the stereotypes and name placed by the standard
            // top layout.
            float realY = CalculateStandardTopLayout(drawer);

            UmlActivity activity = ModelElement;
            // Rows span the width of the bounds minus Style.Padding, and each row's height is
            // measured at that width.
            RectangleF innerBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);
            if (!string.IsNullOrWhiteSpace(activity.Precondition))
            {
                // Rows stack by adding each measured height to realY. Example: start 40 and a
                // precondition height of 14 put the postcondition at 54.
                float height = drawer.MeasureOtherString(Style,
                    ConcreteUmlActivity.preconditionName + activity.Precondition, innerBounds.Width).Height;
                preconditionBounds = new RectangleF(innerBounds.X, realY, innerBounds.Width, height);
                realY += preconditionBounds.Height;
            }
            if (!string.IsNullOrWhiteSpace(activity.Postcondition))
            {
                float height = drawer.MeasureOtherString(Style, 
                    ConcreteUmlActivity.postconditionName + activity.Postcondition, innerBounds.Width).Height;
                postconditionBounds = new RectangleF(innerBounds.X, realY, innerBounds.Width, height);
                realY += postconditionBounds.Height;
            }
            // A new list is built on each layout, with one row per parameter even when fields are
            // hidden.
            parametersBounds = new List<RectangleF>();
            foreach (var parameter in activity.Parameters)
            {
                string name = parameter.GetParameterString();
                var size = drawer.MeasureOtherString(Style, name, innerBounds.Width);
                parametersBounds.Add(new RectangleF(innerBounds.X, realY, innerBounds.Width, size.Height));
                realY += size.Height;
            }
        }

        protected override void SaveDetails(SimXmlWriter sxw)
        {
            
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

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

        public override System.Drawing.Drawing2D.GraphicsPath GetOutlinePath()
        {
            // Uses the same radius of 10 as the drawn shape, so the outline matches the visible
            // border.
            return DrawingUtils.GetRoundRectPath(bounds, 10);
        }
    }
}

/*
 * Draws a UML fragment: an outlined box whose top-left corner holds a tab with a slanted corner,
 * showing the interaction operator in the strong text font and the fragment name after it. When
 * the operator is "sd", compared without case, the first associated diagram is drawn inside the
 * box below the tab. Saving and loading write and read no extra details.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlFragment : ConcreteEntity<UmlFragment>
    {
        #region constructors

        protected ConcreteUmlFragment() { }

        public ConcreteUmlFragment(UmlFragment umlFragment) : base(umlFragment) { }

        public ConcreteUmlFragment(UmlFragment umlFragment, RectangleF bounds)
            : base(umlFragment, bounds) { }

        #endregion

        #region draw

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
           
            if (param.IsSelected)
            {
                drawer.DrawRectangle(
                    drawer.SelectionPen, Bounds);
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(
                    drawer.HoverPen, Bounds);
            }
            // The tab is 20 high and at most 150 wide, but 20 narrower than the box when that is
            // less: a box 100 wide gets an 80-wide tab.
            var operatorBounds = new RectangleF(Bounds.Left, Bounds.Top,
            Math.Min(150,Bounds.Width-20), 20);
            // The path runs along the tab's bottom, cuts the lower right corner with a slant 10
            // wide up to mid-height, then goes up the right side and back along the top; the left
            // side is covered by the box border.
            var operatorPath = new GraphicsPath();
            operatorPath.AddLine(operatorBounds.Left, operatorBounds.Bottom, operatorBounds.Right-10, operatorBounds.Bottom);
            operatorPath.AddLine(operatorBounds.Right-10, operatorBounds.Bottom,
                operatorBounds.Right, operatorBounds.Top + operatorBounds.Height / 2.0f);
            operatorPath.AddLine(operatorBounds.Right, operatorBounds.Top + operatorBounds.Height / 2.0f,
                operatorBounds.Right, operatorBounds.Top);
            operatorPath.AddLine(operatorBounds.Right, operatorBounds.Top, operatorBounds.Left, operatorBounds.Top);
            drawer.DrawPathBackground(Style, operatorPath, bounds);
            drawer.DrawPathBorder(Style, operatorPath, bounds);
            var fragment = ModelElement;
            drawer.DrawString(fragment.InteractionOperator, Style.StrongTextStyle.Font, Style.TextStyle.Brush, 
                Rectangle.Round(operatorBounds), new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near
                });
            // The name is drawn in the tab rectangle shifted right by the measured operator width,
            // so it follows the operator text.
            var sizeOfOperator = drawer.Graphics.MeasureString(fragment.InteractionOperator, Style.StrongTextStyle.Font).Width;
            drawer.DrawString(fragment.Name, Style.TextFont, Style.TextStyle.Brush,
                Rectangle.Round(DrawingUtils.OffsetRectangle(operatorBounds, new PointF(sizeOfOperator,0))), new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near
                });
                    drawer.DrawRectangle(
                Style.BorderPen, Bounds);

            // The null check keeps Equals from being called on a missing operator.
            if(fragment.InteractionOperator != null && fragment.InteractionOperator.Equals("sd", StringComparison.CurrentCultureIgnoreCase))
            {
                if(fragment.AssociatedDiagrams.Count >0)
                {
                    // The embedded diagram gets the box inset by 5 at the sides, 25 at the top to
                    // clear the 20-high tab, and 5 at the bottom (height minus 30).
                    drawer.DrawAssignedDiagram(fragment.AssociatedDiagrams[0], new RectangleF(bounds.X + 5, bounds.Y + 25, bounds.Width - 10, bounds.Height  - 30));
                }
            }
        }

        #region load/store

        public override void SaveDetails(SimXmlWriter xw)
        {
            
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            
        }

        #endregion

        #endregion

    }
}

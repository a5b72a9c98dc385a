using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

using GarreTix;
using ElleRen.DiagramControl;

using GarreTix.Common.Drawing;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>
    /// Title bar mockup: a rounded panel with an optional three-line menu stack at the left or
    /// right and a name caption beside it.
    /// </summary>
    [Serializable]
    public class ConcreteAppTitlePanel : ConcreteUIObject
    {
        /// <summary>
        /// Never assigned in the shown code, so it stays empty; the nesting area then starts at the
        /// panel's top and covers the full height.
        /// </summary>
        RectangleF titleBounds;

        protected ConcreteAppTitlePanel()
        {
        }

        public ConcreteAppTitlePanel(UIAppTitlePanel obj)
            : base(obj)
        {
        }
        public ConcreteAppTitlePanel(UIAppTitlePanel obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // Default size of a new title panel: 250 wide by 40 high.
            return new RectangleF(0, 0, 250, 40);
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Establish the style to draw with, including the alternate style for sub items on the
            // title panel (ex. menu buttons)
            var style = param.GetStyle(this.Style);
            var uiElement = (UIAppTitlePanel)ModelElement;

            var drawRect = Bounds;

            var roundingModifier = Math.Max(0f, style.RoundingModifier);
            var mainPath = DrawingUtils.GetRoundRectPath(drawRect, roundingModifier);
            drawer.DrawPathShadow(style, mainPath, drawRect);
            drawer.DrawPathBackground(style, mainPath, drawRect);
            drawer.DrawPathBorder(style, mainPath, drawRect);

            // Draw the menu stack if a menu button was set to a visible location
            if (uiElement.MenuButton != UIMenuButtonStyle.None)
            {
                // Height left after vertical padding; all menu stack sizes scale from it. Example:
                // height 40 with padding 10 gives 30, so lines are 22.5 wide, 4.5 thick and 9
                // apart.
                var stackLinePadding = drawRect.Height - style.Padding.Vertical;
                var stackLineWidth = (stackLinePadding / 4) * 3;

                // Add extra bottom line padding as a percentage of the whole line width
                var stackLineHeight = (stackLineWidth / 5) * 2;

                // Determine the starting X location of the menu stack, ie. Is it on the left or right of the control
                var stackX = uiElement.MenuButton == UIMenuButtonStyle.Left
                    ? drawRect.X + style.Padding.Left
                    : drawRect.Right - style.Padding.Right - stackLineWidth;

                // Create the alternate style for inner line drawing
                var altStyle = style.GetAlternateStyle();

                // Draw the three lines in the stack
                var lineRect = new RectangleF(
                    stackX + (stackLinePadding / 8),
                    drawRect.Y + (stackLinePadding / 8),
                    stackLineWidth,
                    stackLineWidth / 5);

                // Each line is 1/5 of its width thick and steps down 2/5 of the width, leaving a
                // gap as thick as a line.
                for (int i = 0; i < 3; i++)
                {
                    var linePath = DrawingUtils.GetRoundRectPath(lineRect, roundingModifier);
                    drawer.DrawPathShadow(altStyle, linePath, lineRect);
                    drawer.DrawPathBackground(altStyle, linePath, lineRect);
                    drawer.DrawPathBorder(altStyle, linePath, lineRect);

                    lineRect.Y += stackLineHeight;
                }
            }

            // Draw the title within the title bounds (ie. not over the menu button if occupying the same area)
            DrawNameCaption(drawer, param, Name, NameBounds);

            // Draw disabled overlay if disabled
            if (uiElement.Disabled)
            {
                // Filled after the caption so the half-transparent grey also dims the title text
                // and menu lines.
                drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), mainPath);
            }
        }

        /// <summary>
        /// The name always gets the region to the right of a menu-sized gap, whether the button is
        /// Left, Right or Hidden.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            var info = base.CalculateLayoutInternal(drawer);

            // Copy the bounds from the concrete element to represent the title bounds
            var innerSpace = Bounds;

            // Lets us know where the end of the menu button will be
            var stackLinePadding = innerSpace.Height - this.Style.Padding.Vertical;

            // Adjust to the region not occupied by the menu stack (assumes Left by default)
            innerSpace.X += stackLinePadding;
            // A padding larger than the height makes this shift negative, which moves the name
            // bounds left and widens them.
            innerSpace.Width -= stackLinePadding;

            NameBounds = innerSpace;

            return info;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override bool IsInContainerMainAreaInternal(PointF location)
        {
            // Any point outside titleBounds counts as the container's main area.
            return !titleBounds.Contains(location);
        }

        public override RectangleF GetContainerNestingArea()
        {
            var bounds = Bounds;

            // The nesting area lies below the title
            return new RectangleF(bounds.X, titleBounds.Bottom, bounds.Width, bounds.Height - titleBounds.Height);
        }
    }

}

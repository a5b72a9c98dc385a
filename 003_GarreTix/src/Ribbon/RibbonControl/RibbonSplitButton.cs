/*
 * A ribbon drop-down button split into a main part and a drop-down part, each highlighted on its
 * own. MouseMove records in HoverPart which part the pointer is over. Draw combines HoverPart with
 * IsMouseDown and the context's hover item to choose pressed or hover renderings. MouseUp raises
 * Click only when the button is released over the main part, and Clone copies through the copy
 * constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Svg;

namespace GarreTix.Ribbon.RibbonControl
{
    public class RibbonSplitButton : RibbonDropDownButton
    {
        protected RibbonSplitButton()
            : base()
        {
        }

        public RibbonSplitButton(string text)
            : base(text)
        {
        }

        public RibbonSplitButton(string text, AnyImage image, AnyImage simpleImage)
            : base(text, image, simpleImage)
        {
        }

        public RibbonSplitButton(RibbonSplitButton ribbonSplitButton)
            : base(ribbonSplitButton)
        {
        }

        public override void Draw(PaintEventArgs e, PaintContext context)
        {
            Graphics g = e.Graphics;
            // A copy is taken so the content rectangle can be shifted for the pressed look without
            // moving ButtonBounds.
            RectangleF b = ButtonBounds;

            // The checked background is drawn first so the hover and pressed layers paint over it.
            if (IsChecked)
            {
                RibbonBar.Renderer.DrawCheckedButton(g, ButtonBounds);
            }

            // The pressed look is used only while the mouse is down and the pointer is still over
            // this item; if it is down but has moved away, the hover branch below is used.
            if (IsMouseDown && context.HoverItem == this)
            {
                RibbonBar.Renderer.DrawLightHoverButton(g, Bounds);
                if (HoverPart == RibbonSplitButtonPart.Button)
                {
                    // LargeIcon stacks the two parts top and bottom; any other display type places
                    // them left and right.
                    if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
                    {
                        RibbonBar.Renderer.DrawPressedTopButton(g, ButtonBounds);
                    }
                    else
                    {
                        RibbonBar.Renderer.DrawPressedLeftButton(g, ButtonBounds);
                    }
                    // Only the main part's content shifts one pixel right and down, giving a
                    // pushed-in effect.
                    b.Offset(1, 1);
                }
                else if (HoverPart == RibbonSplitButtonPart.DropDownButton)
                {
                    if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
                    {
                        RibbonBar.Renderer.DrawPressedBottomButton(g, DropDownButtonBounds);
                    }
                    else
                    {
                        RibbonBar.Renderer.DrawPressedRightButton(g, DropDownButtonBounds);
                    }
                }
            }
            else if (context.HoverItem == this || IsMouseDown)
            {
                RibbonBar.Renderer.DrawLightHoverButton(g, Bounds);
                if (HoverPart == RibbonSplitButtonPart.Button)
                {
                    if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
                    {
                        RibbonBar.Renderer.DrawHoverTopButton(g, ButtonBounds);
                    }
                    else
                    {
                        RibbonBar.Renderer.DrawHoverLeftButton(g, ButtonBounds);
                    }
                }
                else if (HoverPart == RibbonSplitButtonPart.DropDownButton)
                {
                    if (CurrentDisplayType == ButtonDisplayType.LargeIcon)
                    {
                        RibbonBar.Renderer.DrawHoverBottomButton(g, DropDownButtonBounds);
                    }
                    else
                    {
                        RibbonBar.Renderer.DrawHoverRightButton(g, DropDownButtonBounds);
                    }
                }
            }

            DrawButtonContent(g, b);
        }

        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);
            // Any point outside ButtonBounds counts as the drop-down part, including points
            // outside the item entirely.
            if (ButtonBounds.Contains(e.Location))
            {
                HoverPart = RibbonSplitButtonPart.Button;
            }
            else
            {
                HoverPart = RibbonSplitButtonPart.DropDownButton;
            }
        }

        public override void MouseUp(MouseEventArgs e)
        {
            if (IsMouseDown)
            {
                IsMouseDown = false;
                // Releasing over the drop-down part only clears the pressed state and raises no
                // Click.
                if (ButtonBounds.Contains(e.Location))
                {
                    OnClick(new EventArgs());
                }
            }
        }

        protected override void DoDefaultAction()
        {
            // The default action goes to the main part through PerformClick, not to the drop-down.
            PerformClick();
        }

        public override RibbonItem Clone()
        {
            return new RibbonSplitButton(this);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using System.ComponentModel;

using GarreTix.Common.Drawing;
using ElleRen.Svg;

namespace GarreTix.Controls.Buttons
{
    /// <summary>
    /// Allows the display of an image in the "off" state on draw to the UI, displays the image
    /// </summary>
    public class ImageButton : UserControl
    {
        /// <summary>
        /// An image button that draws at NormalOpacity, at HoverOpacity while the pointer is over
        /// it, and smaller while pressed inside it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A bitmap rendered from image and reused across paints. This control owns it and disposes
        /// it.
        /// </summary>
        private Image renderedImage;
        private int renderedForDpi;
        private AnyImage image;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnyImage Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                // The old bitmap is dropped so that the next paint renders the new image.
                renderedImage?.Dispose();
                renderedImage = null;
            }
        }

        /// <summary>
        /// Opacity for drawing when not hovered. It is passed unchanged to DrawAlphaImage.
        /// </summary>
        private float normalOpacity = 0.5f;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float NormalOpacity
        {
            get
            {
                return normalOpacity;
            }
            set
            {
                normalOpacity = value;
            }
        }

        private float hoverOpacity = 1.0f;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float HoverOpacity
        {
            get
            {
                return hoverOpacity;
            }
            set
            {
                hoverOpacity = value;
            }
        }

        public ImageButton()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            // Prevents automatic scaling of this control's size.
            this.AutoScaleMode = AutoScaleMode.None;
        }

        private bool isHover;

        /// <summary>
        /// True only while a button is held and the pointer is inside the client area. It selects
        /// the smaller image bounds.
        /// </summary>
        private bool isClickedOver;

        private bool isClicked;
        public bool IsClicked
        {
            get
            {
                return this.isClicked;
            }
        }

        /// <summary>
        /// Ensure that the delegate is rendering in the correct mode, add event handling elsewhere
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.isClicked = true;
            this.isClickedOver = true;

            // Update forces the repaint now instead of waiting for the next paint cycle.
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Only paint image in clicked state when hovering over
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool oldIsClickedOver = this.isClickedOver;
            // With no button held, the button is never drawn pressed. With a button held, the
            // pressed look follows whether the pointer is inside.
            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                this.isClickedOver = false;
            }
            else
            {
                this.isClickedOver = this.ClientRectangle.Contains(e.Location);
            }
            // Repaints only when the pressed look changes, which avoids a repaint on every mouse
            // move.
            if (oldIsClickedOver != this.isClickedOver)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Ensure that the delegate is redrawing in the "on" position, add event handling elsewhere
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isHover = true;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Ensure that the delegate is redrawing in the "off" position, add event handling elsewhere
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isHover = false;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Ensure that the delegate is rendering in the correct mode, add event handling elsewhere
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.isClickedOver = this.ClientRectangle.Contains(e.Location);
            // Releasing the button always clears both pressed flags.
            this.isClicked = false;
            this.isClickedOver = false;

            this.Invalidate();
            this.Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image != null)
            {
                Graphics g = e.Graphics;
                // Better rendering at high DPI
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // A pressed button is inset by 6 instead of 2, so the image shrinks while held.
                Rectangle imageBounds = this.isClickedOver ? DrawingUtils.InflateRectangle(this.ClientRectangle, -6) : DrawingUtils.InflateRectangle(this.ClientRectangle, -2);
                // The image size is fitted into the inset bounds and centred.
                imageBounds = DrawingUtils.GetBoundsWithinBounds(image.GetSize(), imageBounds, true, ContentAlignment.MiddleCenter);

                // The bitmap is rebuilt only when DeviceDpi changes or the cache was cleared. A
                // new size alone reuses the existing bitmap.
                if (renderedForDpi != this.DeviceDpi || renderedImage == null)
                {
                    renderedForDpi = this.DeviceDpi;
                    renderedImage = image.GetBitmap(imageBounds.Size, 96);
                }

                // We need to modify the opacity of the drawing here.
                if (this.isHover)
                {
                    // The same bitmap is used for both states. Only the opacity differs.
                    DrawingUtils.DrawAlphaImage(g, renderedImage, imageBounds, this.hoverOpacity);
                }
                else
                {
                    DrawingUtils.DrawAlphaImage(g, renderedImage, imageBounds, this.normalOpacity);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Repaints at once so the image is refitted to the new client area.
            this.Invalidate();
            this.Update();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cached bitmap is released whether or not disposing is true.
            renderedImage?.Dispose();
            renderedImage = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
        }
        #endregion
    }
}

/*
 * A collapsible panel control that paints a clickable, zoom-scaled title bar across its top and
 * hosts one inner container below it. OnCreateControl creates and adds the container if none
 * exists yet, and OnResize keeps it one pixel inside the border. A left click in the title strip
 * toggles the panel. Collapsing saves the current height and shrinks the panel to the title height
 * plus one pixel; expanding restores the saved height. The custom control collection accepts only
 * ExpandablePanelContainer children, so content belongs in InnerContainer. Mouse movement over the
 * title sets a hover flag that switches the title colors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;
using System.ComponentModel;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.ExpandablePanel
{
    public class ExpandablePanel : Control
    {
        #region Members

        ExpandablePanelContainer innerContainer;
        /// <summary>
        /// Unscaled title height. All layout and hit tests go through ZoomedTitleHeight instead.
        /// </summary>
        int titleHeight = 25;
        /// <summary>
        /// Height to restore on expand. It starts at 0, so a panel that begins collapsed needs it
        /// set before it is expanded.
        /// </summary>
        int originalHeight;
        bool isExpanded = true;
        bool isHover;

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from designer serialization. The container is created at runtime in
        /// OnCreateControl instead of being generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExpandablePanelContainer InnerContainer
        {
            get { return innerContainer; }
            set { innerContainer = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }
        public int ZoomedTitleHeight
        {
            get { return ApplicationRenderer.Scale(titleHeight, this); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }
        /// <summary>
        /// Serialized with IsExpanded so that a panel saved collapsed still knows its full height.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int OriginalHeight
        {
            get { return originalHeight; }
            set { originalHeight = value; }
        }

        #endregion

        #region Constructors

        public ExpandablePanel()
            : base()
        {
            // The panel is custom-painted and double-buffered so that repainting the title on
            // hover does not flicker.
            SetStyle(ControlStyles.UserPaint |
                   ControlStyles.AllPaintingInWmPaint |
                   ControlStyles.DoubleBuffer, true);

            BackColor = Color.White;
        }

        #endregion

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (innerContainer == null)
            {
                innerContainer = new ExpandablePanelContainer();
                Controls.Add(innerContainer);
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Example: Width 200, Height 150 and zoomed title 25 give container bounds
            // (1,25,198,123), which leaves a 1-pixel border on the left, right and bottom.
            if (innerContainer != null) 
                innerContainer.Bounds = new Rectangle(1, ZoomedTitleHeight, Width - 2, Height - ZoomedTitleHeight - 2);

            // While collapsed, any resize is pulled back to the title strip, so layout or
            // anchoring cannot reopen the panel.
            if (!isExpanded)
                Height = ZoomedTitleHeight + 1;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Each added child is made visible.
            e.Control.Visible = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            DrawTitle(g);

            // The border is drawn after the title so it frames it. Width-1 and Height-1 keep the
            // right and bottom edges of the pen inside the client area.
            g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor), new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// Draws the title of this panel
        /// </summary>
        /// <param name="g">Graphics object</param>
        private void DrawTitle(Graphics g)
        {
            // The title strip spans the full width at the zoomed height, the same strip used for
            // hit tests.
            Rectangle r = new(0, 0, Width, ZoomedTitleHeight);

            if (isHover)
            {
                using (SolidBrush b = new(ApplicationRenderer.BasicStyle.HoverPanelTitleColor1))
                {
                    using (SolidBrush b2 = new(ApplicationRenderer.BasicStyle.HoverPanelTitleForeColor))
                    {
                        g.FillRectangle(b, r);
                        g.DrawString(Text, new Font(Font, FontStyle.Bold), b2, r, new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    }
                }
            }
            else
            {
                using (SolidBrush b = new(ApplicationRenderer.BasicStyle.PanelTitleColor1))
                {
                    using (SolidBrush b2 = new(ApplicationRenderer.BasicStyle.PanelTitleForeColor))
                    {
                        g.FillRectangle(b, r);
                        g.DrawString(Text, new Font(Font, FontStyle.Bold), b2, r, new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Only left clicks inside the title strip toggle the panel. Clicks below it do
                // nothing here.
                if (e.Y < ZoomedTitleHeight)
                    CollapseOrExpand();
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Moving within the title sets hover and invalidates, so the title repaints in the
            // hover colors.
            if (e.Y < ZoomedTitleHeight)
            {
                isHover = true;
                Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving the control always clears hover, restoring the normal title colors.
            isHover = false;
            Invalidate();
        }

        /// <summary>
        /// Either collapses or expands this panel
        /// </summary>
        private void CollapseOrExpand()
        {
            if (isExpanded)
                Collapse();
            else
                Expand();
        }

        /// <summary>
        /// Expands this panel
        /// </summary>
        private void Expand()
        {
            isExpanded = true;
            // isExpanded is set before Height. The resize that follows then lays out the container
            // instead of snapping back to the collapsed height.
            Height = originalHeight;
        }

        /// <summary>
        /// Collapses this panel
        /// </summary>
        private void Collapse()
        {
            // The height is saved only while expanded, so collapsing twice does not overwrite the
            // full height with the title height.
            if (isExpanded)
                originalHeight = Height;
            Height = ZoomedTitleHeight + 1;
            isExpanded = false;
        }

        /// <summary>
        /// Replaces the default collection so that every child added to Controls goes through the
        /// type check below.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new ControlCollection(this);
        }

        #region ControlCollection

        /// <summary>
        /// Restricts the panel's children to ExpandablePanelContainer instances.
        /// </summary>
        public class ControlCollection : Control.ControlCollection
        {
            ExpandablePanel owner;

            public ControlCollection(Control owner)
                : base(owner)
            {
                if (owner == null)
                    throw new ArgumentNullException("owner", "Tried to create a ExpandablePanel.ControlCollection with a null owner.");

                // The owner must be an ExpandablePanel. Null throws ArgumentNullException and any
                // other control type throws ArgumentException.
                this.owner = owner as ExpandablePanel;
                if (this.owner == null)
                    throw new ArgumentException("Tried to create a ExpandablePanel.ControlCollection with a non-ExpandablePanel owner.", "owner");
            }

            public override void Add(Control value)
            {
                if (value == null)
                    throw new ArgumentNullException("value", "Tried to add a null value to the ExpandablePanel.ControlCollection.");

                // Any other control type throws, so a button added directly to the panel fails. It
                // must go into InnerContainer.Controls instead.
                ExpandablePanelContainer child = value as ExpandablePanelContainer;
                if (child == null)
                    throw new ArgumentException("Tried to add a wrong control to the ExpandablePanel.ControlCollection.", "value");

                base.Add(child);
            }
            public override void Remove(Control value)
            {
                base.Remove(value);
            }
            public override void Clear()
            {
                base.Clear();
            }
        }

        #endregion

        #region Disposal and designer code

        protected override void Dispose(bool disposing)
        {
            // On disposal, the component container (if created) and every child control are
            // disposed along with the panel.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                foreach (Control c in Controls)
                    c.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

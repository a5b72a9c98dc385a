/*
 * Provides a Windows Forms control with a clickable title bar that collapses the control to just
 * that bar and expands it back to its saved height. Its only accepted child is an
 * ExpandablePanelContainer, created in OnCreateControl when none was assigned through
 * InnerContainer. OnResize keeps that container laid out below the title, inside a one-pixel
 * border. Mouse events set a hover flag that switches the title fill colour. Left clicks in the
 * title band toggle between Collapse and Expand, which share isExpanded and originalHeight with
 * OnResize.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElleRen.Controls.ExpandablePanel
{
    /// <summary>
    /// Summary description for ExpandablePanel.
    /// </summary>
    [Designer(typeof(ExpandablePanelDesigner))]
    public class ExpandablePanel : System.Windows.Forms.Control
    {
        /// <summary>
        /// Height in pixels of the title band; hit tests, painting, container layout and the
        /// collapsed height all depend on it.
        /// </summary>
        private int titleHeight = 25;
        private bool isExpanded = true;
        /// <summary>
        /// Height saved by Collapse while the panel is expanded, and restored by Expand.
        /// </summary>
        private int originalHeight;

        /// <summary>
        /// Set when the pointer moves inside the title band, cleared in OnMouseLeave; DrawTitle
        /// picks the fill colour from it.
        /// </summary>
        private bool isHover;

        private ExpandablePanelContainer innerContainer;

        public ExpandablePanelContainer InnerContainer
        {
            get { return innerContainer; }
            set { innerContainer = value; }
        }

        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }

        public int OriginalHeight
        {
            get { return originalHeight; }
            set { originalHeight = value; }
        }

        private System.ComponentModel.IContainer components;

        public ExpandablePanel()
        {
            // User painting with double buffering, so OnPaint draws the title and border itself.
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer,
                true
                );

            BackColor = System.Drawing.Color.White;
        }

        protected override void OnCreateControl()
        {
 	         base.OnCreateControl();

             // The container is created only when none was assigned through InnerContainer; adding
             // it goes through the custom ControlCollection, which accepts this type.
             if (innerContainer == null)
             {
                 innerContainer = new ExpandablePanelContainer();

                 this.Controls.Add(innerContainer);
             }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (innerContainer != null)
            {
                // The container gets a one-pixel border on the left, right and bottom and starts
                // below the title: with TitleHeight 25 and a 200 by 100 panel its bounds are (1,
                // 25, 198, 73).
                innerContainer.Bounds = new Rectangle(1,
                    titleHeight, this.Width - 2, this.Height - titleHeight - 2);
            }

            // While collapsed, any resize is forced back to the title height plus one pixel for
            // the bottom border line.
            if (isExpanded == false)
            {
                Height = titleHeight + 1;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Children are made visible as soon as they are added, whatever Visible they had
            // before.
            e.Control.Visible = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            DrawTitle(g);

            // The border is drawn after the title so it lies on top; Width - 1 and Height - 1 keep
            // the right and bottom edges inside the client area.
            g.DrawRectangle(System.Drawing.Pens.Gray,
                new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// Draws the title bar.
        /// </summary>
        /// <param name="g"></param>
        private void DrawTitle(Graphics g)
        {
            Rectangle titleRectangle = new Rectangle(0, 0, this.Width, titleHeight);

            // Hovering fills the title white, otherwise light gray; both branches draw the bold,
            // centred caption the same way.
            if (isHover)
            {
                using (Brush brush =
                    new SolidBrush(Color.White))
                {
                    g.FillRectangle(brush, titleRectangle);
                }

                g.DrawString(Text, new Font(this.Font, FontStyle.Bold),
                    new SolidBrush(Color.Black), titleRectangle,
                    new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        });
            }
            else
            {
                using (Brush brush =
                    new SolidBrush(Color.LightGray))
                {
                    g.FillRectangle(brush, titleRectangle);
                }

                g.DrawString(Text, new Font(this.Font, FontStyle.Bold),
                    new SolidBrush(Color.Black), titleRectangle,
                    new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        });
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only left clicks whose Y lies in the title band toggle the panel; clicks lower down
            // go to the container area.
            if (e.Button == MouseButtons.Left
                && e.Y < titleHeight)
            {
                CollapseOrExpand();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Each move inside the title band sets the hover flag and repaints.
            if (e.Y < titleHeight)
            {
                isHover = true;

                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            isHover = false;

            Invalidate();
        }

        private void CollapseOrExpand()
        {
            if (isExpanded == true)
            {
                Collapse();
            }
            else
            {
                Expand();
            }
        }

        private void Expand()
        {
            isExpanded = true;

            Height = originalHeight;
        }

        private void Collapse()
        {
            // The current height is saved only when expanded, so a second Collapse does not
            // overwrite the saved height with the collapsed one.
            if (isExpanded == true)
            {
                originalHeight = Height;
            }

            // With TitleHeight 25 the panel becomes 26 pixels tall, so the border's bottom line at
            // y 25 sits just under the title.
            Height = titleHeight + 1;

            isExpanded = false;
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            // Replaces the standard collection so that Add rejects anything but an
            // ExpandablePanelContainer.
            return new ControlCollection(this);
        }

        public class ControlCollection
            : System.Windows.Forms.Control.ControlCollection
        {
            private ExpandablePanel owner;

            public ControlCollection(Control owner) : base(owner)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException("owner",
                        "Tried to create a ExpandablePanel.ControlCollection with a null owner.");
                }

                // The owner must be an ExpandablePanel; any other control type throws
                // ArgumentException after base construction has run.
                this.owner = owner as ExpandablePanel;

                if (this.owner == null)
                {
                    throw new ArgumentException("Tried to create a ExpandablePanel.ControlCollection with a non-ExpandablePanel owner.",
                        "owner");
                }
            }

            public override void Add(Control value)
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value",
                        "Tried to add a null value to the ExpandablePanel.ControlCollection.");
                }

                // Check if it's a good type of item.

                ExpandablePanelContainer container
                    = value as ExpandablePanelContainer;

                // Any other control type is rejected, so adding an ordinary control to the panel,
                // whether in code or in the designer, throws here.
                if (container == null)
                {
                    throw new ArgumentException(
                        "Tried to add a wrong control to the ExpandablePanel.ControlCollection.",
                        "value");
                }

                base.Add(container);
            }

            public override void Remove(Control value)
            {
                base.Remove(value);
            }

            public override void Clear()
            {
                foreach (Control c in this)
                {
                }

                base.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Every child, including the inner container, is disposed before base disposal.
                foreach (Control control in Controls)
                {
                    control.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

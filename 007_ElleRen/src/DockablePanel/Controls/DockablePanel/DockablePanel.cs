/*
 * A user control whose heights and wrapper hook it into the docking layout. When it gains focus
 * while shorter than MinimalHeight, it asks its DockingWrappedPanel to switch to full mode and
 * then has the parent container redo its layout. Focus changes in either direction also make the
 * parent repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DockablePanel.Controls.DockablePanel
{
    public class DockablePanel : UserControl
    {
        #region MEMBER VARIABLES
        /// <summary>
        /// MinimalHeight and OptimalHeight both start at 100 and are not range-checked, so any
        /// value, including a negative one, is accepted.
        /// </summary>
        private int minimalHeight = 100;
        private int optimalHeight = 100;
        private int? maximalHeight = null;
        private IContainer components = null;
        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MinimalHeight
        {
            get { return minimalHeight; }
            set { minimalHeight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int OptimalHeight
        {
            get { return optimalHeight; }
            set { optimalHeight = value; }
        }

        /// <summary>
        /// Null by default; virtual so a subclass can supply its own maximum.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int? MaximalHeight
        {
            get { return maximalHeight; }
            set { maximalHeight = value; }
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer writes no code for it and it stays
        /// null until set at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockingWrappedPanel Wrapper { get; set; }

        public DockablePanel()
        {
            InitializeComponent();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Parent is invalidated on both enter and leave so it repaints whenever focus moves
            // into or out of this panel.
            if(Parent != null)
                Parent.Invalidate();

            // Both conditions are needed: a panel with no wrapper is left alone. SwitchToFull runs
            // before UpdateLayout so that the layout pass already sees the full-mode panel.
            if (Height < MinimalHeight && Wrapper != null)
            {
                Wrapper.SwitchToFull();
                Wrapper.ParentContainer.UpdateLayout();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Parent != null)
                Parent.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Automatic scaling is turned off and double buffering is turned on; the default size is
        /// 235 by 150.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Name = "DockablePanel";
            Size = new Size(235, 150);
            ResumeLayout(false);
        }
    }
}

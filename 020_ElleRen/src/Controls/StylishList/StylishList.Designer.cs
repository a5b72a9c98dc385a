using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleRen.Core;
using ElleRen.Core.Utils;

namespace ElleRen.Controls.StylishList
{
    partial class StylishList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.verticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.verticalScrollBar.LargeChange = 20;
            this.verticalScrollBar.Location = new System.Drawing.Point(312, 0);
            this.verticalScrollBar.Name = "verticalScrollBar";
            this.verticalScrollBar.Size = new System.Drawing.Size(17, 318);
            this.verticalScrollBar.SmallChange = 15;
            this.verticalScrollBar.TabIndex = 0;
            this.verticalScrollBar.Visible = false;
            this.verticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScrollBar_Scroll);
            this.verticalScrollBar.ValueChanged += new System.EventHandler(this.verticalScrollBar_ValueChanged);
            // 
            // StylishList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.verticalScrollBar);
            this.DoubleBuffered = true;
            this.Name = "StylishList";
            this.Size = new System.Drawing.Size(329, 318);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StylishList_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StylishList_MouseDown);
            this.MouseLeave += new System.EventHandler(this.StylishList_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StylishList_MouseMove);
            this.Resize += new System.EventHandler(this.StylishList_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private VScrollBar verticalScrollBar;
    }
}

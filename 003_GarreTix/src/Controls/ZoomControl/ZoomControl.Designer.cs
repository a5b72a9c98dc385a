using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarreTix.Controls.ZoomControl
{
    partial class ZoomControl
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
            this.zoomComboPanel = new System.Windows.Forms.Panel();
            this.zoomComboBox = new System.Windows.Forms.ComboBox();
            this.zoomOutButton = new GarreTix.Controls.ZoomControl.ZoomButton();
            this.zoomSlider = new GarreTix.Controls.ZoomControl.ZoomSlider();
            this.zoomInButton = new GarreTix.Controls.ZoomControl.ZoomButton();
            this.zoomComboPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // zoomComboPanel
            // 
            this.zoomComboPanel.Controls.Add(this.zoomComboBox);
            this.zoomComboPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.zoomComboPanel.Location = new System.Drawing.Point(304, 0);
            this.zoomComboPanel.Name = "zoomComboPanel";
            this.zoomComboPanel.Size = new System.Drawing.Size(55, 22);
            this.zoomComboPanel.TabIndex = 4;
            // 
            // zoomComboBox
            // 
            this.zoomComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomComboBox.FormattingEnabled = true;
            this.zoomComboBox.Items.AddRange(new object[] {
            "10 %",
            "25 %",
            "50 %",
            "75 %",
            "90 %",
            "100 %",
            "150 %",
            "200 %",
            "300 %",
            "400 %",
            "500 %",
            "600 %"});
            this.zoomComboBox.Location = new System.Drawing.Point(0, 0);
            this.zoomComboBox.Name = "zoomComboBox";
            this.zoomComboBox.Size = new System.Drawing.Size(55, 21);
            this.zoomComboBox.TabIndex = 0;
            this.zoomComboBox.TabStop = false;
            this.zoomComboBox.Text = "100 %";
            this.zoomComboBox.SelectedIndexChanged += new System.EventHandler(this.zoomComboBox_SelectedIndexChanged);
            this.zoomComboBox.TextUpdate += new System.EventHandler(this.zoomComboBox_TextUpdate);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.zoomOutButton.Location = new System.Drawing.Point(0, 0);
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(22, 22);
            this.zoomOutButton.TabIndex = 6;
            this.zoomOutButton.Type = GarreTix.Controls.ZoomControl.ZoomButtonType.ZoomOut;
            this.zoomOutButton.Zoom += new GarreTix.Controls.ZoomControl.ZoomButtonClickedEventHandler(this.zoomOutButton_Zoom);
            // 
            // zoomSlider
            // 
            this.zoomSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomSlider.Location = new System.Drawing.Point(22, 0);
            this.zoomSlider.MaximumZoom = 6F;
            this.zoomSlider.MinimumZoom = 0.05F;
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.Size = new System.Drawing.Size(260, 22);
            this.zoomSlider.TabIndex = 3;
            this.zoomSlider.TabStop = false;
            this.zoomSlider.Zoom = 1F;
            this.zoomSlider.Zoomed += new GarreTix.Controls.ZoomControl.ZoomedEventHandler(this.zoomSlider_Zoomed);
            // 
            // zoomInButton
            // 
            this.zoomInButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.zoomInButton.Location = new System.Drawing.Point(282, 0);
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(22, 22);
            this.zoomInButton.TabIndex = 5;
            this.zoomInButton.Type = GarreTix.Controls.ZoomControl.ZoomButtonType.ZoomIn;
            this.zoomInButton.Zoom += new GarreTix.Controls.ZoomControl.ZoomButtonClickedEventHandler(this.zoomInButton_Zoom);
            // 
            // ZoomControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.zoomSlider);
            this.Controls.Add(this.zoomInButton);
            this.Controls.Add(this.zoomOutButton);
            this.Controls.Add(this.zoomComboPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ZoomControl";
            this.Size = new System.Drawing.Size(359, 22);
            this.zoomComboPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZoomSlider zoomSlider;
        private Panel zoomComboPanel;
        private ComboBox zoomComboBox;
        private ZoomButton zoomInButton;
        private ZoomButton zoomOutButton;
    }
}
